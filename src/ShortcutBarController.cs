using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The shortcut bar of the in-game HUD: its button pages, the functions the player has opened,
/// and the announcement of a newly opened one.
/// </summary>
public class ShortcutBarController : MonoBehaviour
{
	/// <summary>True while a new-function announcement is playing; NPC dialogs wait for it.</summary>
	public static bool ShowNewFunctionEffect;

	/// <summary>The new-function announcement.</summary>
	public NewFunctionTip NewFunctionTip;

	/// <summary>The bar's button pages; ShowPanel shows one of them.</summary>
	public GameObject[] mPanels;
	/// <summary>The page shown.</summary>
	public int mPanelState;

	/// <summary>The functions opened since the player entered the game.</summary>
	public List<string> mOpenFunctions = new List<string>();

	/// <summary>Resets the bar when the player enters the game.</summary>
	public void InitFunction()
	{
		mOpenFunctions.Clear();
		ShowNewFunctionEffect = false;
		if (NewFunctionTip != null)
		{
			NewFunctionTip.OutTip();
		}
		ShowPanel(0);
	}

	/// <summary>Shows the page with this number and hides the others.</summary>
	public void ShowPanel(int num)
	{
		mPanelState = num;
		if (mPanels == null)
		{
			return;
		}
		for (int i = 0; i < mPanels.Length; i++)
		{
			if (mPanels[i] != null)
			{
				mPanels[i].SetActive(i == num);
			}
		}
	}

	/// <summary>A function's conditions are met: it opens and is announced once.</summary>
	public void ConfirmNewFunction(string functionName)
	{
		if (mOpenFunctions.Contains(functionName))
		{
			return;
		}
		mOpenFunctions.Add(functionName);
		ShowNewFunctionEffect = true;
		if (NewFunctionTip != null)
		{
			NewFunctionTip.AddTip(functionName);
		}
	}
}
