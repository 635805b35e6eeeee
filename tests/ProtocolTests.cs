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
