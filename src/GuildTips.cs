using UnityEngine;

/// <summary>
/// 引导提示: the guide tip that points the player at a feature, or asks to leave a dungeon. Its kind
/// decides which window closes it.
/// </summary>
public class GuildTips : MonoBehaviour
{
	/// <summary>The kinds of guide tip.</summary>
	public enum GuildType
	{
		SignInGuild,
		QiangHuaGuild,
		OneKeySell,
		LevelGift,
		OnLineGift,
		LeaveFB,
		OpenGuild,
		OpenSkill,
	}

	public GuildType mType;
	public UIMsgReceive _UIMsgReceive;
	public XmlDataParse _XmlDataParse;
}
