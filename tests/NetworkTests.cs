/*
 * Checks that when no server is listening, a ServerProxy connect shows the program's dialog with
 * the failure text and an OK button, and that the button closes the dialog; GAME_SERVER_PORT is
 * set to a loopback port that is free but closed.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class NetworkTests
	{
		const string Dialog = "UI Root (2D)/Camera/Anchor/TipDialog";

		// No server at the port: the login's connect shows the program's dialog with the failure's
		// text, and its button closes it.
		[Fact]
		public void FailedConnectShowsTheDialogWhoseButtonClosesIt ()
		{
			Stage.Reset ();
			Stage.UIRoot ();
			// Port 0 lets the system pick a free port, and stopping the listener leaves it
			// unanswered.
			TcpListener closed = new TcpListener (IPAddress.Loopback, 0);
			closed.Start ();
			Environment.SetEnvironmentVariable ("GAME_SERVER_PORT", ((IPEndPoint)closed.LocalEndpoint).Port.ToString ());
			closed.Stop ();
			ServerConfig.initLocalTest ();
			new GameObject ("Panel").AddComponent<ServerProxy> ().connect ("", 0);
			// The wait stops once Button1 exists, and a dialog that never appears fails here.
			Assert.True (Stage.FramesUntil (() => GameObject.Find (Dialog + "/Button1") != null));
			Stage.Frames (1);

			string[] texts = Array.ConvertAll (GameObject.Find (Dialog).GetComponentsInChildren<UILabel> (), l => l.text);
			Assert.Contains ("连接服务器失败", texts);
			Assert.Contains ("确定", texts);
			Assert.True (UICamera.Click (GameObject.Find (Dialog + "/Button1")));
			Stage.Frames (1);
			// GameObject.Find returns null once the dialog no longer exists.
			Assert.Null (GameObject.Find (Dialog));
		}
	}
}
