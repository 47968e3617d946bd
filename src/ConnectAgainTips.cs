/*
 * When started, shows a loading background texture and stretches the black backdrop to fill the
 * area between the UI receiver's four anchors.
 */
using UnityEngine;
using InterMsg;

public class ConnectAgainTips : MonoBehaviour
{
    public UITexture mLoadBg;
    public GameObject BlackBG;

    public UIMsgReceive _uiMsgRec;
    
	// Use this for initialization
	void Start ()
    {
        mLoadBg.mainTexture = Global.TextAssetToTexture("Login/Loading_bj2");

        _uiMsgRec = Global.mUIReceive.GetComponent<UIMsgReceive>();
        // Width is right anchor x minus left anchor x, height is top y minus down y; for example,
        // anchors at x = 640 and x = -640 give a width of 1280.
        BlackBG.transform.localScale = new Vector3(_uiMsgRec.rightAnchor.transform.localPosition.x - _uiMsgRec.leftAnchor.transform.localPosition.x,
            _uiMsgRec.TopAnchor.transform.localPosition.y - _uiMsgRec.DownAnchor.transform.localPosition.y, 1);
    }
}
