/// <summary>
/// Whom the player-status popup (OtherPlayerStatus) shows: nobody, the player, or another player.
/// </summary>
public enum type_other
{
	none,
	playerSelf,
	playerOther,
}
