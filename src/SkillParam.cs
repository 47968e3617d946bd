/// <summary>
/// Skill parameters. The UI calls Init once when it starts; no skill parameter is read from
/// here, so there is nothing for it to prepare.
/// </summary>
public static class SkillParam
{
	public static void Init()
	{
	}
}
