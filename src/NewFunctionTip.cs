using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The tip above the shortcut bar announcing a newly opened function. Names wait in buffer and
/// are shown one at a time; pressing the tip shows the next. While any is waiting the
/// shortcut bar's new-function effect counts as playing.
/// </summary>
public class NewFunctionTip : MonoBehaviour
{
	/// <summary>The functions still to announce; the first is the one shown.</summary>
	public List<string> buffer = new List<string>();

	/// <summary>The tip and its text.</summary>
	public GameObject mTip;
	public UILabel mTipLab;

	/// <summary>Queues a function to announce.</summary>
	public void AddTip(string functionName)
	{
		buffer.Add(functionName);
		ShowFirst();
	}

	/// <summary>Takes every tip away (the player leaves the game).</summary>
	public void OutTip()
	{
		buffer.Clear();
		ShowFirst();
	}

	void OnClick()
	{
		if (buffer.Count > 0)
		{
			buffer.RemoveAt(0);
		}
		ShowFirst();
	}

	private void ShowFirst()
	{
		bool show = buffer.Count > 0;
		ShortcutBarController.ShowNewFunctionEffect = show;
		if (mTipLab != null)
		{
			mTipLab.text = show ? "新功能开启：" + buffer[0] : string.Empty;
		}
		if (mTip != null)
		{
			mTip.SetActive(show);
		}
	}
}
