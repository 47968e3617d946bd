namespace InterMsg
{
	/// <summary>
	/// One article of an NPC shop; an INIT_NPCSHOP message carries them keyed by slot.
	/// </summary>
	public class InterGoods
	{
	}
}
