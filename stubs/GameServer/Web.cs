// Stand-in for the game's web services: the answers of the login and UC session service.
using System.Collections.Generic;
using LitJson;

namespace GameServer
{
	public partial class StandIn
	{
		/// <summary>
		/// The UC service's answers (data/server.json "uc"): the account id a valid session belongs
		/// to, the VIP status and the payment order id.
		/// </summary>
		public readonly JsonData mUc = Data("server")["uc"];

		/// <summary>The answer to a form posted to the web service, or null for a 404.</summary>
		string AnswerWeb(string path, Dictionary<string, string> form)
		{
			if (path != "/uc/client.php") return null;
			string operation, sid;
			form.TryGetValue("operation", out operation);
			form.TryGetValue("sid", out sid);
			JsonData answer = new JsonData();
			JsonData state = new JsonData();
			JsonData data = new JsonData();
			switch (operation)
			{
				case "GET_SID":
					// A session the SDK made is valid; a signed-out one (empty) is not.
					state["code"] = string.IsNullOrEmpty(sid) ? 0 : 1;
					lock (mUc) data["accountId"] = mUc["accountId"];
					break;
				case "CHECK_VIP":
					state["code"] = 1;
					lock (mUc) data["status"] = mUc["vipStatus"];
					break;
				case "GET_CPID":
					lock (mUc) answer["cpid"] = mUc["cpid"];
					return answer.ToJson();
				default:
					return null;
			}
			answer["state"] = state;
			answer["data"] = data;
			return answer.ToJson();
		}
	}
}
