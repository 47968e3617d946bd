/// <summary>
/// A task of the task table, with its description text.
/// </summary>
public class TaskData
{
	public string mDesp;
}
