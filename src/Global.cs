using UnityEngine;

/// <summary>
/// The game's shared state: the fonts and atlases loaded once at start-up, the client, the UI hub
/// and the helpers that every script reaches.
/// </summary>
public static class Global
{
	public static UIFont mFont14;
	public static UIFont RankFont;
	public static UIFont ShouChongFont;
	public static UIFont LiBaoMoney;
	public static UIFont QiangHuaFont;
	public static UIFont UpGradeFont;
	public static UIAtlas ItemAtlas;
}
