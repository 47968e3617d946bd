// Stand-in for the game server's task side: the character's tasks and the functions it has opened,
// told to the client once it has entered the game. Read from data/tasks.json.
using LitJson;

namespace GameServer
{
	/// <summary>The task and new-function messages, numbered as the client numbers them.</summary>
	static class TaskMsg
	{
		public const int INSERT_TASK = 0x550A;
		public const int NEWFUNCTION = 0x5511;
	}

	public partial class GameSession
	{
		/// <summary>
		/// Sends each task of the character (INSERT_TASK, an object with InterTask's field names)
		/// and then announces each opened function (NEWFUNCTION: flag, Icon, msg, msgDetail).
		/// </summary>
		public void SendTasks()
		{
			JsonData data = StandIn.Data("tasks");
			JsonData tasks = data["tasks"];
			for (int i = 0; i < tasks.Count; i++)
			{
				Send(TaskMsg.INSERT_TASK, tasks[i]);
			}
			JsonData functions = data["functions"];
			for (int i = 0; i < functions.Count; i++)
			{
				Send(TaskMsg.NEWFUNCTION, functions[i]);
			}
		}
	}
}
