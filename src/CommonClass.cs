/// <summary>
/// Shared game definitions.
/// </summary>
public class CommonClass
{
	/// <summary>What the mall is showing (kept in DisplayMap.mMallState).</summary>
	public enum MallState
	{
		guild = 4,
	}
}
