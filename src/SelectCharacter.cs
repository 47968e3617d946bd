using System.Collections.Generic;
using UnityEngine;
using InterMsg;

/// <summary>
/// The character select window: one row per character of the account (its first label shows
/// name and level), a mark on the chosen row, and the start, delete and create buttons. The
/// rows follow the client's character list, so a deleted character disappears.
/// </summary>
public class SelectCharacter : MonoBehaviour
{
	public List<GameObject> mRoles = new List<GameObject>();
	/// <summary>Put on the chosen row.</summary>
	public GameObject mSelectMark;

	private int mSelected;
	private LoginController mLogin;

	void Awake()
	{
		mLogin = Global.mUIReceive.GetComponent<UIMsgReceive>()._LoginController;
	}

	void Start()
	{
		List<InterGhost> chars = Characters();
		for (int i = 0; i < chars.Count; i++)
		{
			if (chars[i].mID == mLogin.mSelectedCharID || (mLogin.mSelectedCharName.Length > 0 && chars[i].mName == mLogin.mSelectedCharName))
			{
				mSelected = i;
			}
		}
		ShowList();
	}

	void Update()
	{
		ShowList();
	}

	List<InterGhost> Characters()
	{
		lock (Global.mInterClient.mCharList)
		{
			return new List<InterGhost>(Global.mInterClient.mCharList);
		}
	}

	void ShowList()
	{
		List<InterGhost> chars = Characters();
		if (mSelected >= chars.Count)
		{
			mSelected = chars.Count - 1;
		}
		if (mSelected < 0)
		{
			mSelected = 0;
		}
		for (int i = 0; i < mRoles.Count; i++)
		{
			bool used = i < chars.Count;
			mRoles[i].SetActive(used);
			UILabel label = mRoles[i].GetComponentInChildren<UILabel>(true);
			if (label != null)
			{
				label.text = used ? chars[i].mName + " Lv." + chars[i].mLevel : string.Empty;
			}
		}
		if (mSelectMark != null && mSelected < mRoles.Count)
		{
			mSelectMark.SetActive(chars.Count > 0);
			mSelectMark.transform.localPosition = mRoles[mSelected].transform.localPosition;
		}
	}

	InterGhost Selected()
	{
		List<InterGhost> chars = Characters();
		return mSelected < chars.Count ? chars[mSelected] : null;
	}

	/// <summary>A row was clicked.</summary>
	void OnSelectRole(GameObject row)
	{
		int index = mRoles.IndexOf(row);
		if (index >= 0 && index < Characters().Count)
		{
			mSelected = index;
		}
	}

	void OnStartClick(GameObject button)
	{
		InterGhost chosen = Selected();
		if (chosen == null)
		{
			return;
		}
		Global.OpenCloseSound();
		mLogin.mSelectedCharID = chosen.mID;
		mLogin.StartGame();
	}

	void OnDeleteClick(GameObject button)
	{
		InterGhost chosen = Selected();
		if (chosen != null)
		{
			Global.mInterClient.DeleteCharacter(chosen.mID);
		}
	}

	void OnCreateClick(GameObject button)
	{
		InterSource.Msgparam msg = new InterSource.Msgparam();
		msg.msgType = UIMsgType.CREATECHARACTERPANEL;
		Global.mUIReceive.GetComponent<UIMsgReceive>().uiToui(msg);
	}

	/// <summary>The server deleted the character: the list is asked for again.</summary>
	public void SuccessDelete()
	{
		mLogin.mSelectedCharID = 0;
		mLogin.ListCharacter();
	}

	public void FailedDelete()
	{
		Global.Alert("删除角色失败，请稍后再试！");
	}
}
