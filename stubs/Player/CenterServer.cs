// Part of the Player: stand-in of the center server's session check (check_session), whose answer
// is the account and the server list. The engine stand-in has no network, so the host hands the
// answer over the way a hosting page does: SendMessage to the server list's SetServerListData,
// frame by frame while the login scene's server list is up and takes it (it sets the user id). The
// account is the one the sign-in stand-in signed in (GAME_USER_ID).
using System.IO;
using System.Text.Json.Nodes;
using UnityEngine;

namespace Player
{
	public static class CenterServer
	{
		static string s_answer;

		public static void Init (string dataDir)
		{
			string file = Path.Combine (dataDir, "check_session.json");
			if (!File.Exists (file)) {
				s_answer = null;
				return;
			}
			JsonNode answer = JsonNode.Parse (File.ReadAllText (file));
			answer ["user"] ["openId"] = PlatformSdk.UserId;
			s_answer = answer.ToJsonString ();
		}

		public static void Tick ()
		{
			if (s_answer == null || Application.loadedLevelName != "GameLogin" || !string.IsNullOrEmpty (ServerConfig.userID))
				return;
			GameObject list = GameObject.Find ("ServerList");
			if (list != null)
				list.SendMessage ("SetServerListData", s_answer, SendMessageOptions.DontRequireReceiver);
		}
	}
}
