using UnityEngine;

/// <summary>
/// Keeps the device reminder for the eight-diagrams treasure in step with the server: each
/// eight-diagrams message tells how many minutes are left until the treasure is full, and that
/// count (Global.eightDiagramsLeftMin) is what AndroidNotification schedules the reminder with
/// when the game goes to the background.
/// </summary>
public static class EightDiagramsNotification
{
	/// <summary>
	/// The game is running again: a one-time reminder scheduled when it last went to the
	/// background or quit is cleared.
	/// </summary>
	public static void ApplicationStart()
	{
		SDKApi.clearOnceTimeNotify();
	}

	/// <summary>
	/// Reads an eight-diagrams message. Its fields are separated by '?' like the other window
	/// messages, and the first one is the number of minutes until the treasure is full (0 or less
	/// when it is already full or there is none). A message whose first field is not a number
	/// leaves the count as it was.
	/// </summary>
	public static void ParseMsg(string msg)
	{
		string[] fields = msg.Split('?');
		int leftMin;
		if (int.TryParse(fields[0].Trim(), out leftMin))
		{
			Global.eightDiagramsLeftMin = leftMin;
		}
	}
}
