using UnityEngine;

/// <summary>
/// The team panel. UIMsgReceive calls setInfoData when the team's member list arrives and
/// setStaData when the members' state arrives, each also once on opening; both read what the
/// client was last told.
/// </summary>
public class Team : MonoBehaviour
{
	/// <summary>The team as shown.</summary>
	public object mTeamInfo;
	/// <summary>The members' states as shown.</summary>
	public object mTeamSta;

	public void setInfoData()
	{
		mTeamInfo = Global.mInterClient.mTeamInfo;
	}

	public void setStaData()
	{
		mTeamSta = Global.mInterClient.mTeamSta;
	}
}
