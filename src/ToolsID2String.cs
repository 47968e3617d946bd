/// <summary>Turns ids of the item table into the names of their files.</summary>
public class ToolsID2String
{
	/// <summary>The file name of an icon id, as in "data/i/" + tran(id) + ".png".</summary>
	public static string tran(int id)
	{
		return id.ToString();
	}
}
