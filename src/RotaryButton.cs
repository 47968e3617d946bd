using UnityEngine;

/// <summary>
/// One button of the rotary (the skill and item wheel): what it holds, its icon and its cooldown.
/// </summary>
public class RotaryButton : MonoBehaviour
{
	/// <summary>Id of the skill or item type held; 0 when the button is empty.</summary>
	public int ButtonID;
	/// <summary>Kind of thing held (skill or item), as the game numbers it.</summary>
	public int ButtonType;
	/// <summary>Bag position of the item held.</summary>
	public int ItemPos;
	public int IconID;
	/// <summary>Count shown on the button; -1 shows none.</summary>
	public int Count = -1;
	/// <summary>Whether the button is enabled (its skill is active).</summary>
	public bool mActive = true;

	public UITexture mIcon;
	public UILabel mCountLab;
	/// <summary>Covers the button while it cools down.</summary>
	public UISprite mCDMask;

	/// <summary>Cooldown length and time left, in seconds.</summary>
	public float mCDTime;
	public float mCDLeft;

	/// <summary>Puts a skill or item on the button; grey makes it look disabled.</summary>
	public void SetButton(int id, int type, int pos, int iconID, int count, bool grey)
	{
		ButtonID = id;
		ButtonType = type;
		ItemPos = pos;
		IconID = iconID;
		Count = count;
		mActive = !grey;
		mCDLeft = 0f;
		if (mCountLab != null)
		{
			mCountLab.text = count >= 0 ? count.ToString() : string.Empty;
		}
		if (mIcon != null)
		{
			mIcon.alpha = grey ? 0.5f : 1f;
		}
		UpdateIcon();
	}

	/// <summary>Starts a cooldown of the given seconds.</summary>
	public void BeginCD(float seconds)
	{
		mCDTime = seconds;
		mCDLeft = seconds;
		ShowCD();
	}

	/// <summary>Url of the icon of what the button holds.</summary>
	public string IconUrl()
	{
		return "data/i/" + ToolsID2String.tran(IconID) + ".png";
	}

	/// <summary>Sets the icon when its data is at hand; otherwise the loader reports it later.</summary>
	public void UpdateIcon()
	{
		if (mIcon == null)
		{
			return;
		}
		if (ButtonID == 0)
		{
			mIcon.mainTexture = null;
			return;
		}
		byte[] data = Global.netload.LoadData(IconUrl(), (int)UpdateMsgType.M_Rotary_Icon);
		if (data != null)
		{
			mIcon.mainTexture = Global.byte2texture(data);
		}
	}

	void Update()
	{
		if (mCDLeft > 0f)
		{
			mCDLeft -= Time.deltaTime;
			if (mCDLeft < 0f)
			{
				mCDLeft = 0f;
			}
			ShowCD();
		}
	}

	private void ShowCD()
	{
		if (mCDMask != null)
		{
			mCDMask.alpha = mCDTime > 0f ? mCDLeft / mCDTime : 0f;
			mCDMask.gameObject.SetActive(mCDLeft > 0f);
		}
	}
}
