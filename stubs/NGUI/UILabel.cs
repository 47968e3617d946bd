// Replacement of NGUI's UILabel: a widget showing text in a bitmap font, with its text settings.
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Keeps the text and its settings. With Overflow.ResizeFreely the label takes the size of its
/// text, as NGUI does; there is no glyph data here, so a character is taken to be fontSize wide
/// (half of it for ASCII), plus spacingX between characters, and a line fontSize high. Color
/// and style tags such as [ff0000] or [-] take no room.
/// </summary>
public class UILabel : UIWidget
{
	public enum Overflow
	{
		ShrinkContent,
		ClampContent,
		ResizeFreely,
		ResizeHeight,
	}

	public enum Effect
	{
		None,
		Shadow,
		Outline,
		Outline8,
	}

	public NGUIText.Alignment alignment = NGUIText.Alignment.Automatic;
	public bool applyGradient;
	public Effect effectStyle = Effect.None;
	public bool useFloatSpacing;

	string mText = "";
	UIFont mFont;
	int mFontSize = 16;
	Overflow mOverflow = Overflow.ShrinkContent;
	int mSpacingX;
	int mMaxLineCount;

	static readonly Regex mTags = new Regex(@"\[(?:[0-9a-fA-F]{6}(?:[0-9a-fA-F]{2})?|-|/?[bius]|/?sub|/?sup|/?url(?:=[^\]]*)?)\]");

	/// <summary>The text; null is kept as an empty string.</summary>
	public string text
	{
		get { return mText; }
		set
		{
			mText = value ?? "";
			FitText();
		}
	}

	public UIFont bitmapFont
	{
		get { return mFont; }
		set
		{
			mFont = value;
			FitText();
		}
	}

	/// <summary>The same as bitmapFont.</summary>
	public UIFont font
	{
		get { return bitmapFont; }
		set { bitmapFont = value; }
	}

	public int fontSize
	{
		get { return mFontSize; }
		set
		{
			mFontSize = value;
			FitText();
		}
	}

	public Overflow overflowMethod
	{
		get { return mOverflow; }
		set
		{
			mOverflow = value;
			FitText();
		}
	}

	public int spacingX
	{
		get { return mSpacingX; }
		set
		{
			mSpacingX = value;
			FitText();
		}
	}

	/// <summary>The most lines shown; 0 means no limit.</summary>
	public int maxLineCount
	{
		get { return mMaxLineCount; }
		set
		{
			mMaxLineCount = value;
			FitText();
		}
	}

	void FitText()
	{
		if (mOverflow != Overflow.ResizeFreely) return;
		string[] lines = mTags.Replace(mText, "").Split('\n');
		int count = lines.Length;
		if (mMaxLineCount > 0 && count > mMaxLineCount) count = mMaxLineCount;
		float widest = 0f;
		for (int i = 0; i < count; i++)
		{
			float x = 0f;
			foreach (char c in lines[i]) x += (c < 128 ? mFontSize * 0.5f : mFontSize) + mSpacingX;
			if (lines[i].Length > 0) x -= mSpacingX;
			if (x > widest) widest = x;
		}
		SetSize(Mathf.Max(Mathf.CeilToInt(widest), 1), Mathf.Max(count * mFontSize, 1));
	}
}
