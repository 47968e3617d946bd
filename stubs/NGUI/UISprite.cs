// Replacement of NGUI's UISprite: a widget showing one named sprite of an atlas.
using UnityEngine;

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName;

	/// <summary>Besides the pixel-perfect placement, takes the sprite's size from the atlas when the
	/// atlas knows the sprite.</summary>
	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		Vector2 size;
		if (atlas != null && atlas.GetSpriteSize(spriteName, out size))
		{
			width = Mathf.RoundToInt(size.x);
			height = Mathf.RoundToInt(size.y);
		}
	}
}
