using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using AssemblyCSharp;
using Proto;
using Xunit;

namespace Tests
{
	public class ProtocolTests
	{
		// The main connection talks to a loopback peer that sends every frame back as it came: what
		// the connection writes is what it reads, splits and hands to the listener of its id.
		[Fact]
		public void RequestAndReplyRoundTripThroughTheConnection ()
		{
			Stage.Reset ();
			TcpListener echo = new TcpListener (IPAddress.Loopback, 0);
			echo.Start ();
			new Thread (() => {
				using (TcpClient c = echo.AcceptTcpClient ())
					c.GetStream ().CopyTo (c.GetStream ());
			}) { IsBackground = true }.Start ();
			IMainConnection con = Stage.Connect (((IPEndPoint)echo.LocalEndpoint).Port);

			Proto11400307 request = null;
			Proto51400302 reply = null;
			MsgUtil.addEventListener ("11400307", evt => request = (Proto11400307)MsgUtil.unSerialize (((ByteCode)evt).getBody (), typeof (Proto11400307)));
			MsgUtil.addEventListener ("51400302", evt => reply = (Proto51400302)MsgUtil.unSerialize (((ByteCode)evt).getBody (), typeof (Proto51400302)));

			Proto11400307 sentRequest = new Proto11400307 { mail_content = "hello", mail_copper = 5, mail_gold = 2, mail_title = "t", receiver_name = "bob" };
			sentRequest.attach_list.Add (new MailAttach { mail_index = 1, pack_index = 12, pack_amount = 3 });
			sentRequest.attach_list.Add (new MailAttach { mail_index = 2, pack_index = 13, pack_amount = 4 });
			Proto51400302 sentReply = new Proto51400302 { bind_copper = 1, copper = 2, coupon = 3, gold = 4, left_minute = 5, mail_content = "c", mail_id = 6, mail_title = "m", mail_type = 301, role_name = "ann", sender_vip = 7 };
			sentReply.goods_list.Add (new ProtoItem { amount = 8, bind = 1, id = 200001004, index = 9, new_tag = 1 });
			sentReply.goods_list [0].ma_additionals.AddRange (new[] { 10, 11 });
			con.sendMsg (sentRequest);
			con.sendMsg (sentReply);
			Assert.True (Stage.FramesUntil (() => request != null && reply != null));
			echo.Stop ();

			Assert.Equal (("hello", 5, 2, "t", "bob"), (request.mail_content, request.mail_copper, request.mail_gold, request.mail_title, request.receiver_name));
			Assert.Equal (new[] { (1, 12, 3), (2, 13, 4) }, request.attach_list.ConvertAll (a => (a.mail_index, a.pack_index, a.pack_amount)));
			Assert.Equal ((1, 2, 3, 4, 5, "c", 6, "m", 301, "ann", 7), (reply.bind_copper, reply.copper, reply.coupon, reply.gold, reply.left_minute, reply.mail_content, reply.mail_id, reply.mail_title, reply.mail_type, reply.role_name, reply.sender_vip));
			ProtoItem item = Assert.Single (reply.goods_list);
			Assert.Equal ((8, 1, 200001004, 9, 1), (item.amount, item.bind, item.id, item.index, item.new_tag));
			Assert.Equal (new[] { 10, 11 }, item.ma_additionals);
		}

		// TCP gives no frame boundaries: a reply cut after its length and half its id, then the rest
		// of it together with a whole push, still reaches the listeners as two messages, in order.
		[Fact]
		public void FramesCutAndJoinedByTheStreamAreSplitBack ()
		{
			Stage.Reset ();
			TcpListener peer = new TcpListener (IPAddress.Loopback, 0);
			peer.Start ();
			Stage.Connect (((IPEndPoint)peer.LocalEndpoint).Port);
			List<string> got = new List<string> ();
			MsgUtil.addEventListener ("50100003", evt => got.Add (((Proto50100003)MsgUtil.unSerialize (((ByteCode)evt).getBody (), typeof (Proto50100003))).name));
			MsgUtil.addEventListener ("80400101", evt => got.Add ("push " + ((ByteCode)evt).getBody ().Length));

			byte[] reply = Frame (50100003, new byte[] { 10, 3, (byte)'a', (byte)'b', (byte)'c' });
			byte[] push = Frame (80400101, new byte[0]);
			using (TcpClient c = peer.AcceptTcpClient ()) {
				c.NoDelay = true;
				c.GetStream ().Write (reply, 0, 6);
				Thread.Sleep (100);
				c.GetStream ().Write (reply.Concat (push).Skip (6).ToArray ());
				Assert.True (Stage.FramesUntil (() => got.Count == 2));
			}
			peer.Stop ();
			Assert.Equal (new[] { "abc", "push 0" }, got);
		}

		static byte[] Frame (int id, byte[] body)
		{
			return BitConverter.GetBytes (8 + body.Length).Concat (BitConverter.GetBytes (id)).Concat (BitConverter.GetBytes (0)).Concat (body).ToArray ();
		}
	}
}
