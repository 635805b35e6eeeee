// Part of the Player: stand-in of the center server's session check (check_session), whose answer
// is the account and the server list. The engine stand-in has no network, so the host hands the
// answer over the way a hosting page does: SendMessage to the server list's SetServerListData,
// frame by frame while the login scene's server list is up and takes it (it sets the user id).
using System.IO;
using UnityEngine;

namespace Player
{
	public static class CenterServer
	{
		static string s_answer;

		public static void Init (string dataDir)
		{
			string file = Path.Combine (dataDir, "check_session.json");
			s_answer = File.Exists (file) ? File.ReadAllText (file) : null;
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
