// Stand-in for the game's web services: the answers of the login and UC session service.
using System.Collections.Generic;

namespace GameServer
{
	public partial class StandIn
	{
		/// <summary>The answer to a form posted to the web service, or null for a 404.</summary>
		string AnswerWeb(string path, Dictionary<string, string> form)
		{
			return null;
		}
	}
}
