using UnityEngine;

/// <summary>
/// 人物属性: the character window. It shows the main character and follows the changes of its
/// equipment slots (negative positions), its strengthening and its spirit.
/// </summary>
public class Attribute : MonoBehaviour
{
	public UIMsgReceive _UiMsgReceive;
	public ItemTipPanel mItemTipPanel;

	/// <summary>The animation loader of the window's role view; closing releases its animations.</summary>
	public InterSource.NetLoaderAnimation mLoader;

	public UILabel mNameLab;
	public UILabel mLevelLab;
	public UILabel mSpiritLab;

	public string mName = string.Empty;
	public string mLevel = string.Empty;
	/// <summary>The spirit data the server sent last.</summary>
	public string mSpiritData = string.Empty;
	/// <summary>The equipment slot that changed last.</summary>
	public int mChangedPos;
	/// <summary>The last role icon the window was told is downloaded.</summary>
	public string mLastIconUrl;

	/// <summary>Shows the main character's name and level.</summary>
	public void loadData()
	{
		mName = Global.mInterClient.mMainCharacter.mName;
		mLevel = Global.mInterClient.mMainCharacter.mLevel.ToString();
		if (mNameLab != null)
		{
			mNameLab.text = mName;
		}
		if (mLevelLab != null)
		{
			mLevelLab.text = mLevel;
		}
	}

	/// <summary>The character's strengthening changed: shows it again.</summary>
	public void Intensify()
	{
		loadData();
	}

	public void ChangeItem(int pos)
	{
		mChangedPos = pos;
	}

	public void SpiritSetData(string msg)
	{
		mSpiritData = msg;
		if (mSpiritLab != null)
		{
			mSpiritLab.text = msg;
		}
	}

	public void Update_RoleIcon(string url)
	{
		mLastIconUrl = url;
	}
}
