using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The character creation window: the name label, the job buttons (jobs 100, 101, 102 in
/// order) and gender buttons (200 male, 201 female), the create button, and back to the
/// select window when the account has characters.
/// </summary>
public class CreateCharacter : MonoBehaviour
{
	public UILabel mNameLabel;
	public List<GameObject> mJobButtons = new List<GameObject>();
	public List<GameObject> mGenderButtons = new List<GameObject>();
	public int mJob = 100;
	public int mGender = 200;

	void OnSelectJob(GameObject button)
	{
		int index = mJobButtons.IndexOf(button);
		if (index >= 0)
		{
			mJob = 100 + index;
		}
	}

	void OnSelectGender(GameObject button)
	{
		int index = mGenderButtons.IndexOf(button);
		if (index >= 0)
		{
			mGender = 200 + index;
		}
	}

	void OnCreateClick(GameObject button)
	{
		string name = mNameLabel == null ? string.Empty : mNameLabel.text.Trim();
		if (name.Length == 0)
		{
			Global.Alert("请输入角色名！");
			return;
		}
		Global.OpenCloseSound();
		Global.mInterClient.CreateCharacter(name, mJob, mGender);
	}

	void OnBackClick(GameObject button)
	{
		if (Global.mInterClient.mCharList.Count == 0)
		{
			return;
		}
		InterSource.Msgparam msg = new InterSource.Msgparam();
		msg.msgType = UIMsgType.SELECTCHARACTERPANEL;
		Global.mUIReceive.GetComponent<UIMsgReceive>().uiToui(msg);
	}

	/// <summary>The character was made: the list is asked for again and the new one chosen.</summary>
	public void SuccessCreate(string name)
	{
		LoginController login = Global.mUIReceive.GetComponent<UIMsgReceive>()._LoginController;
		login.mSelectedCharName = name;
		login.ListCharacter();
	}

	public void FailCreate(int result)
	{
		Global.Alert("创建角色失败（" + result + "），请换个名字再试！");
	}
}
