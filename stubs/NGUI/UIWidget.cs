// Replacement of NGUI's UIWidget: the base of every drawn UI element, keeping its color, size, depth and pivot.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	/// <summary>The point of the widget that its transform's position stands for.</summary>
	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
	}

	/// <summary>Which side drives the other when the size changes: Free keeps both, BasedOnWidth derives
	/// the height from the width and aspectRatio, BasedOnHeight the width from the height.</summary>
	public enum AspectRatioSource
	{
		Free,
		BasedOnWidth,
		BasedOnHeight,
	}

	public AspectRatioSource keepAspectRatio = AspectRatioSource.Free;
	/// <summary>Width divided by height; kept up to date while keepAspectRatio is Free.</summary>
	public float aspectRatio = 1f;

	protected Color mColor = Color.white;
	protected Pivot mPivot = Pivot.Center;
	protected int mWidth = 100;
	protected int mHeight = 100;
	protected int mDepth;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public float alpha
	{
		get { return mColor.a; }
		set { mColor.a = value; }
	}

	public Pivot pivot
	{
		get { return mPivot; }
		set { mPivot = value; }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	/// <summary>Width in pixels. Ignored while the height drives the width (BasedOnHeight).</summary>
	public int width
	{
		get { return mWidth; }
		set
		{
			if (mWidth != value && keepAspectRatio != AspectRatioSource.BasedOnHeight)
				SetSize(value, mHeight);
		}
	}

	/// <summary>Height in pixels. Ignored while the width drives the height (BasedOnWidth).</summary>
	public int height
	{
		get { return mHeight; }
		set
		{
			if (mHeight != value && keepAspectRatio != AspectRatioSource.BasedOnWidth)
				SetSize(mWidth, value);
		}
	}

	protected void SetSize(int w, int h)
	{
		mWidth = w;
		mHeight = h;
		if (keepAspectRatio == AspectRatioSource.BasedOnWidth)
			mHeight = Mathf.RoundToInt(mWidth / aspectRatio);
		else if (keepAspectRatio == AspectRatioSource.BasedOnHeight)
			mWidth = Mathf.RoundToInt(mHeight * aspectRatio);
		else if (mHeight != 0)
			aspectRatio = mWidth / (float)mHeight;
	}

	/// <summary>Puts the widget on whole pixels at a scale of one; widgets that know their picture
	/// also take its size.</summary>
	public virtual void MakePixelPerfect()
	{
		Vector3 pos = transform.localPosition;
		transform.localPosition = new Vector3((float)System.Math.Round(pos.x), (float)System.Math.Round(pos.y), (float)System.Math.Round(pos.z));
		Vector3 ls = transform.localScale;
		transform.localScale = new Vector3(ls.x < 0f ? -1f : 1f, ls.y < 0f ? -1f : 1f, 1f);
	}
}
