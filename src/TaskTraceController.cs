using UnityEngine;

public class TaskTraceController : MonoBehaviour
{
    public GameObject mIndicate;
	// Use this for initialization
	void Start () {
        // Ping-pongs the indicator to local (0, 78, 0) and back, half a cycle every 0.5 seconds.
        iTween.MoveTo(mIndicate, iTween.Hash(
                        "position",new Vector3(0f, 78, 0),
                       "time", 0.5f,
                       "EaseType", iTween.EaseType.linear,
                       "loopType",iTween.LoopType.pingPong,
                       "islocal", true));
	}
	
	// Update is called once per frame
	void Update () {
        
	}

}
