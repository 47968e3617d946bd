using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// The NPC dialog used for the sprite NPCs: its text comes as &lt;window&gt; markup. The icons it
/// asks for arrive later, each reported to doItemLoad by its url.
/// </summary>
public class NewDialogControllerSpecial : MonoBehaviour
{
	public UILabel mContentLab;

	/// <summary>The dialog markup, and its text without the markup.</summary>
	public string mWindowMsg = string.Empty;
	public string mWindowText = string.Empty;
	/// <summary>Urls of the icons that have loaded.</summary>
	public List<string> mLoadedIcons = new List<string>();

	private static readonly Regex mTags = new Regex("<[^>]*>");

	/// <summary>Shows the dialog for the given markup.</summary>
	public void StartLoad(string windowMsg)
	{
		mWindowMsg = windowMsg ?? string.Empty;
		mWindowText = mTags.Replace(mWindowMsg, string.Empty).Trim();
		mLoadedIcons.Clear();
		if (mContentLab != null)
		{
			mContentLab.text = mWindowText;
		}
	}

	/// <summary>An icon of the dialog has loaded.</summary>
	public void doItemLoad(string url)
	{
		if (!mLoadedIcons.Contains(url))
		{
			mLoadedIcons.Add(url);
		}
	}
}
