/*
 * Moves mTarget toward a local offset with iTween from Start. Without mLoopMoveBack it ping-pongs
 * linearly every 0.5 seconds. With mLoopMoveBack it makes a one-way 0.8 second move, snaps back to
 * the local origin and starts again.
 */
using UnityEngine;

public class TaskTipsController : MonoBehaviour
{
    public GameObject mTarget;
    public float mOffsetX;
    public float mOffsetY;
    public float mOffsetZ;
    public bool mLoopMoveBack;

    void Start()
    {
        if (mTarget != null)
        {
             if(mLoopMoveBack)
             {
                 SetTargetMove(new Vector3(mOffsetX, mOffsetY, mOffsetZ));
             }
             else
             {
                 iTween.MoveTo(mTarget, iTween.Hash(
                         "position",new Vector3(mOffsetX, mOffsetY, mOffsetZ),
                        "time",0.5f,
                        "EaseType", iTween.EaseType.linear,
                        "loopType",iTween.LoopType.pingPong,
                        "islocal",true));
            }
    
        }
    }

    void Update()
    {

    }

    public void SetTargetMove(Vector3 position)
    {
        if (mTarget != null)
        {
            LoopMove(position);
        }
    }

    public void LoopMove(Vector3 position)
    {
        // Stopping first keeps earlier tweens on mTarget from running alongside the new one.
        iTween.Stop(mTarget);
        iTween.MoveTo(mTarget, iTween.Hash(
                    "position", position,
                   "time", 0.8f,
                   "EaseType", iTween.EaseType.linear,
                   "islocal", true,
                   "oncomplete", "MoveOver",
                   "oncompleteparams", position,
                   "oncompletetarget", gameObject));
    }

    void MoveOver(Vector3 position)
    {
        // Called through oncomplete on this object. Resetting to zero before restarting makes
        // every pass run from the origin to the same offset.
        mTarget.transform.localPosition = Vector3.zero;
        LoopMove(position);
    }
}
