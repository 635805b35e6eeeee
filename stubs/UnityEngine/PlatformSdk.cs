// Part of the engine stand-in (UnityEngine): stand-in of the platform's sign-in and billing SDK (the native side SDKInterface calls through AndroidJavaObject).
// Login is answered with a user id (env GAME_USER_ID, default "10001"); every payment is answered as unpaid.
using System;

namespace UnityEngine
{
	public static class PlatformSdk
	{
		// the object and method that receive the SDK's messages (UnitySendMessage), and the message kinds
		// (numbers of the game's SDKMessageType: "kind;info")
		const string Receiver = "SDKInterface";
		const string ReceiverMethod = "OnMessage";
		const int OnNotification = 0;
		const int OnLogin = 2;

		public static string UserId {
			get {
				string v = Environment.GetEnvironmentVariable ("GAME_USER_ID");
				return string.IsNullOrEmpty (v) ? "10001" : v;
			}
		}

		internal static object Call (string target, string method, object[] args)
		{
			string arg = args.Length > 0 && args[0] != null ? args[0].ToString () : "";
			Debug.Log ("sdk: " + method + (args.Length > 0 ? " " + arg : ""));
			switch (method) {
			case "Login":
				// the login answer carries the user id
				Send (OnLogin, UserId);
				break;
			case "Pay":
				// no payment is ever made
				Debug.Log ("sdk: payment not made (unpaid)");
				Send (OnNotification, "pay_cancel");
				break;
			case "Exit":
				Application.Quit ();
				break;
			}
			return null;
		}

		// as UnitySendMessage: delivered on the main thread at the start of the next frame
		public static void UnitySendMessage (string objectName, string methodName, string message)
		{
			Scene.Post (() => {
				GameObject go = GameObject.Find (objectName);
				if (go == null) { Debug.LogWarning ("sdk: no object '" + objectName + "' for " + methodName); return; }
				go.SendMessage (methodName, message, SendMessageOptions.DontRequireReceiver);
			});
		}
		static void Send (int kind, string info) { UnitySendMessage (Receiver, ReceiverMethod, kind + ";" + info); }
	}
}
