using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// The NPC dialog. StartInsertData takes the dialog text that XmlDataParse built for the NPC the
/// player talks to (markup such as &lt;taskroot&gt;), shows it with the NPC's name and slides the
/// dialog in. The object is kept in the scene and only shown or hidden.
/// </summary>
public class DialogController : MonoBehaviour
{
	public UILabel mNameLab;
	public UILabel mContentLab;
	/// <summary>The task reward picture, shown once it has loaded.</summary>
	public GameObject mRewardImg;

	/// <summary>How far below its place the dialog starts, and how long it slides.</summary>
	public float mSlideDistance = 300f;
	public float mSlideTime = 0.3f;

	/// <summary>The dialog markup, and its text without the markup.</summary>
	public string mDialogHtml = string.Empty;
	public string mDialogText = string.Empty;
	/// <summary>Name of the NPC talked to.</summary>
	public string mNpcName = string.Empty;
	/// <summary>True once the reward picture is shown.</summary>
	public bool mRewardShown;

	private static readonly Regex mTags = new Regex("<[^>]*>");
	private Vector3 mShowPos;
	private bool mHasShowPos;

	/// <summary>Shows the dialog for the given markup and slides it in.</summary>
	public void StartInsertData(string html)
	{
		mDialogHtml = html ?? string.Empty;
		mRewardShown = false;
		if (mRewardImg != null)
		{
			mRewardImg.SetActive(false);
		}
		UpdateDialogUI();

		if (!mHasShowPos)
		{
			mShowPos = transform.localPosition;
			mHasShowPos = true;
		}
		iTween.Stop(gameObject);
		transform.localPosition = mShowPos + new Vector3(0f, -mSlideDistance, 0f);
		iTween.MoveTo(gameObject, iTween.Hash("position", mShowPos, "islocal", true, "time", mSlideTime, "easetype", iTween.EaseType.easeOutQuart));
	}

	/// <summary>Redraws the dialog from the markup it holds.</summary>
	public void UpdateDialogUI()
	{
		mDialogText = mTags.Replace(mDialogHtml, string.Empty).Trim();
		GameObject game = GameObject.Find("Game");
		if (game != null && game.GetComponent<XmlDataParse>() != null)
		{
			mNpcName = game.GetComponent<XmlDataParse>().mTalkNPCName;
		}
		if (mNameLab != null)
		{
			mNameLab.text = mNpcName;
		}
		if (mContentLab != null)
		{
			mContentLab.text = mDialogText;
		}
	}

	/// <summary>Stops the slide and puts the dialog in its place.</summary>
	public void StopItween()
	{
		iTween.Stop(gameObject);
		if (mHasShowPos)
		{
			transform.localPosition = mShowPos;
		}
	}

	/// <summary>Empties the dialog.</summary>
	public void CleanData()
	{
		mDialogHtml = string.Empty;
		mDialogText = string.Empty;
		mNpcName = string.Empty;
		mRewardShown = false;
		if (mNameLab != null)
		{
			mNameLab.text = string.Empty;
		}
		if (mContentLab != null)
		{
			mContentLab.text = string.Empty;
		}
		if (mRewardImg != null)
		{
			mRewardImg.SetActive(false);
		}
	}

	/// <summary>The reward picture has loaded: shows it.</summary>
	public void ShowRewardImg()
	{
		mRewardShown = true;
		if (mRewardImg != null)
		{
			mRewardImg.SetActive(true);
		}
	}
}
