using UnityEngine;

/// <summary>
/// The frame drawn behind every full-screen window. A window sets the frame's centre, size and
/// inner background rectangle, then calls ShowBG; PanelOut calls HideBG when the window closes.
/// Windows are parented to this object, so only the frame's own pieces are shown or hidden here.
/// </summary>
public class BGController : MonoBehaviour
{
	/// <summary>Centre of the outer frame.</summary>
	public float center_x;
	public float center_y;
	/// <summary>Size of the outer frame.</summary>
	public int width;
	public int height;
	/// <summary>Distance from the frame's top edge to the inner background (1000 when there is none).</summary>
	public int innerToTop;
	/// <summary>Top-left corner and size of the inner background.</summary>
	public float innerBGLeftX;
	public float innerBGTopY;
	public int innerBGWidth;
	public int innerBGHeight;

	/// <summary>Outer frame sprite.</summary>
	public UISprite mFrameBG;
	/// <summary>Inner background sprite.</summary>
	public UISprite mInnerBG;
	/// <summary>Frame parts switched by ShowBG's three flags.</summary>
	public GameObject mTitleBG;
	public GameObject mLeftBG;
	public GameObject mRightBG;

	/// <summary>True between ShowBG and HideBG.</summary>
	public bool mShown;
	/// <summary>The flags and style of the last ShowBG.</summary>
	public bool mShowTitle;
	public bool mShowLeft;
	public bool mShowRight;
	public int mStyle;
	/// <summary>Extra distance the inner background is moved down by (SetInnerBG).</summary>
	public float mInnerBGOffset;
	/// <summary>Sprite name of the inner background (ChangeInnerBG).</summary>
	public string mInnerBGName = string.Empty;

	/// <summary>
	/// Moves the inner background down by offset from innerBGTopY, shrinking it by the same
	/// amount. Kept until HideBG.
	/// </summary>
	public void SetInnerBG(float offset)
	{
		mInnerBGOffset = offset;
		if (mShown)
		{
			Layout();
		}
	}

	/// <summary>
	/// Shows the frame with the current centre, size and inner rectangle. The three flags show
	/// the title, left and right parts; style picks the frame's look (kept in mStyle).
	/// </summary>
	public void ShowBG(bool showTitle, bool showLeft, bool showRight, int style)
	{
		mShowTitle = showTitle;
		mShowLeft = showLeft;
		mShowRight = showRight;
		mStyle = style;
		mShown = true;
		Layout();
	}

	/// <summary>Names the sprite the inner background shows.</summary>
	public void ChangeInnerBG(string spriteName)
	{
		mInnerBGName = spriteName;
		if (mInnerBG != null)
		{
			mInnerBG.spriteName = spriteName;
		}
	}

	/// <summary>Hides every part of the frame and forgets the inner background offset.</summary>
	public void HideBG()
	{
		mShown = false;
		mInnerBGOffset = 0f;
		SetPart(mFrameBG == null ? null : mFrameBG.gameObject, false);
		SetPart(mInnerBG == null ? null : mInnerBG.gameObject, false);
		SetPart(mTitleBG, false);
		SetPart(mLeftBG, false);
		SetPart(mRightBG, false);
	}

	/// <summary>Places and sizes the frame's parts and shows those that are wanted.</summary>
	private void Layout()
	{
		if (mFrameBG != null)
		{
			mFrameBG.transform.localPosition = new Vector3(center_x, center_y, mFrameBG.transform.localPosition.z);
			mFrameBG.width = width;
			mFrameBG.height = height;
			mFrameBG.gameObject.SetActive(true);
		}
		if (mInnerBG != null)
		{
			// The inner rectangle is given by its top-left corner; the sprite is placed by its centre.
			int innerHeight = innerBGHeight - (int)mInnerBGOffset;
			mInnerBG.width = innerBGWidth;
			mInnerBG.height = innerHeight;
			mInnerBG.transform.localPosition = new Vector3(innerBGLeftX + innerBGWidth / 2f,
				innerBGTopY - mInnerBGOffset - innerHeight / 2f, mInnerBG.transform.localPosition.z);
			mInnerBG.gameObject.SetActive(innerBGWidth > 0 && innerHeight > 0);
		}
		SetPart(mTitleBG, mShowTitle);
		SetPart(mLeftBG, mShowLeft);
		SetPart(mRightBG, mShowRight);
	}

	private static void SetPart(GameObject part, bool show)
	{
		if (part != null)
		{
			part.SetActive(show);
		}
	}
}
