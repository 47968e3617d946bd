/*
 * Sets up the login background once at start by loading its texture, sizing the collider to the
 * span between the UI receiver's four anchors, and placing the particle render queue just after
 * this panel's.
 */
using UnityEngine;
public class LoginBgEffect : MonoBehaviour
{

    public UITexture BGUITexture;
    public ParticleRenderQ mRenderQ;
    private UIMsgReceive _uiMsgRec;
	// Use this for initialization
	void Start () {

        //取得資料層
        _uiMsgRec = Global.mUIReceive.GetComponent<UIMsgReceive>();
        //背景顯示
        BGUITexture.mainTexture = Global.TextAssetToTexture("Login/LoginLoading");
        //背景範圍
		gameObject.GetComponent<BoxCollider>().size = new Vector3(
			_uiMsgRec.rightAnchor.transform.localPosition.x - _uiMsgRec.leftAnchor.transform.localPosition.x,                 
			_uiMsgRec.TopAnchor.transform.localPosition.y - _uiMsgRec.DownAnchor.transform.localPosition.y,
			0);


        // The queue is the panel's starting queue plus one, so a starting queue of 3000 gives the
        // particles 3000 + 1 = 3001.
        mRenderQ.SetRenderQ(gameObject.GetComponent<UIPanel>().startingRenderQueue+1, false);
	}
	
}
