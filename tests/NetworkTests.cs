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

		// MailProxy, registered by startUp, asks the game server stand-in for the mail list, then for
		// one mail; each reply comes back on the frame loop to the proxy's handler, which keeps the
		// list (MailDataCenter) and hands the mail's fields on to the mediators.
		[Fact]
		public void ProxyRequestGetsTheServersReplyOnTheFrameLoop ()
		{
			Stage.Reset ();
			string data = Directory.CreateTempSubdirectory ("replies").FullName;
			File.WriteAllText (Path.Combine (data, "51400301.json"), "{ \"reply\": { \"deposit_mail_amount\": 3, \"mail_list\": ["
				+ "{ \"mail_id\": 7, \"mail_title\": \"first\", \"mail_time\": 20 }, { \"mail_id\": 8, \"mail_title\": \"second\", \"mail_time\": 10, \"has_read\": 1 } ] } }");
			File.WriteAllText (Path.Combine (data, "51400302.json"), "{ \"reply\": { \"mail_id\": 7, \"mail_title\": \"first\", \"mail_content\": \"hi\", \"gold\": 3, "
				+ "\"role_name\": \"ann\", \"goods_list\": [ { \"id\": 200001004, \"amount\": 2 } ] } }");
			StringWriter log = new StringWriter ();
			using (GameServer.RunningServer server = GameServer.Server.Start (0, data, log)) {
				AppFacade.getInstance ().startUp ();
				Stage.Connect (server.Port);
				Recorder recorder = new Recorder ("rMailList", "rMailDetailInfo");
				AppFacade.getInstance ().RegisterMediator (recorder);

				AppFacade.getInstance ().SendNotification ("sMailList");
				Assert.True (Stage.FramesUntil (() => recorder.Bodies.ContainsKey ("rMailList")));
				Assert.Equal (3, recorder.Bodies ["rMailList"]);
				Assert.Equal (new[] { "first", "second" }, MailDataCenter.allMail.ConvertAll (m => m.mail_title));

				AppFacade.getInstance ().SendNotification ("sMailDetailInfo", 7L);
				Assert.True (Stage.FramesUntil (() => recorder.Bodies.ContainsKey ("rMailDetailInfo")));
				MailInfoVO mail = (MailInfoVO)recorder.Bodies ["rMailDetailInfo"];
				Assert.Equal ((7L, "first", "hi", 3, "ann"), (mail.mail_id, mail.mail_title, mail.mail_content, mail.gold, mail.role_name));
				Assert.Equal ((200001004, 2), (mail.goods_list [0].id, mail.goods_list [0].amount));
				Assert.Contains ("11400302 {\"mail_id\":7}", log.ToString ());
			}
			Directory.Delete (data, true);
		}

		// No server at the port: the login's connect shows the program's dialog with the failure's
		// text, and its button closes it.
		[Fact]
		public void FailedConnectShowsTheDialogWhoseButtonClosesIt ()
		{
			Stage.Reset ();
			Stage.UIRoot ();
			TcpListener closed = new TcpListener (IPAddress.Loopback, 0);
			closed.Start ();
			Environment.SetEnvironmentVariable ("GAME_SERVER_PORT", ((IPEndPoint)closed.LocalEndpoint).Port.ToString ());
			closed.Stop ();
			ServerConfig.initLocalTest ();
			new GameObject ("Panel").AddComponent<ServerProxy> ().connect ("", 0);
			Assert.True (Stage.FramesUntil (() => GameObject.Find (Dialog + "/Button1") != null));
			Stage.Frames (1);

			string[] texts = Array.ConvertAll (GameObject.Find (Dialog).GetComponentsInChildren<UILabel> (), l => l.text);
			Assert.Contains ("连接服务器失败", texts);
			Assert.Contains ("确定", texts);
			Assert.True (UICamera.Click (GameObject.Find (Dialog + "/Button1")));
			Stage.Frames (1);
			Assert.Null (GameObject.Find (Dialog));
		}
	}
}
