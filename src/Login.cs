using UnityEngine;

/// <summary>
/// The login window: shows the chosen server and, on its enter button, logs on to the game
/// server while its effect plays. The effect stops when the log-on fails.
/// </summary>
public class Login : MonoBehaviour
{
	/// <summary>The effect played while logging on.</summary>
	public GameObject mTeXiao;
	/// <summary>The server chosen on the server list; null for the default one.</summary>
	public ServerData mServerData;

	public void Init(ServerData data)
	{
		mServerData = data;
		CloseTeXiao();
	}

	/// <summary>Stops the log-on effect.</summary>
	public void CloseTeXiao()
	{
		if (mTeXiao != null)
		{
			mTeXiao.SetActive(false);
		}
	}

	/// <summary>The enter button.</summary>
	void OnEnterClick(GameObject button)
	{
		Global.OpenCloseSound();
		if (mTeXiao != null)
		{
			mTeXiao.SetActive(true);
		}
		Global.mUIReceive.GetComponent<UIMsgReceive>()._LoginController.Connect();
	}
}
