using System.Collections.Generic;
using System.Security;
using UnityEngine;

/// <summary>
/// The tip above the shortcut bar announcing a newly opened function. Names wait in buffer and
/// are shown one at a time; pressing the tip shows the next. While any is waiting the
/// shortcut bar's new-function effect counts as playing. Each function is also handed to the
/// sliding notices (mNoticePanel), which leaving the game clears with the tips.
/// </summary>
public class NewFunctionTip : MonoBehaviour
{
	/// <summary>The functions still to announce; the first is the one shown.</summary>
	public List<string> buffer = new List<string>();

	/// <summary>The tip and its text.</summary>
	public GameObject mTip;
	public UILabel mTipLab;
	/// <summary>The sliding new-function notices.</summary>
	public NewFunctionPanel mNoticePanel;

	/// <summary>The notices' names of the functions the server announces by another name.</summary>
	private static readonly Dictionary<string, string> sNoticeNames = new Dictionary<string, string>
	{
		{ "技能系统", "技能" },
		{ "翅膀系统", "翅膀" },
		{ "装备强化", "锻造" },
		{ "元神系统", "元神" },
		{ "坐骑系统", "坐骑" },
		{ "勋章系统", "勋章" },
	};

	/// <summary>Queues a function to announce.</summary>
	public void AddTip(string functionName)
	{
		buffer.Add(functionName);
		ShowFirst();
		if (mNoticePanel != null)
		{
			mNoticePanel.AddNotice(NoticeXml(functionName));
		}
	}

	/// <summary>Takes every tip away (the player leaves the game).</summary>
	public void OutTip()
	{
		buffer.Clear();
		ShowFirst();
		if (mNoticePanel != null)
		{
			mNoticePanel.control.ClearAll();
		}
	}

	/// <summary>
	/// The notice of a function as NewFunctionNotice reads it:
	/// NewFunction &gt; Function &gt; lable[text] (the caption) and name (which picks the icon).
	/// </summary>
	private static string NoticeXml(string functionName)
	{
		string name;
		if (!sNoticeNames.TryGetValue(functionName, out name))
		{
			name = functionName;
		}
		return "<NewFunction><Function><lable text=\"" + SecurityElement.Escape("新功能开启：" + functionName)
			+ "\"/><name>" + SecurityElement.Escape(name) + "</name></Function></NewFunction>";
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
