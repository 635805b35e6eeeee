// The TCP connection to the game server: a frame is an int32 length (of what follows), the head that
// ByteCode reads (int32 type id, int32 error code) and the protobuf body, numbers as BitConverter
// writes them. Frames that come in are split by ByteArrayBuffer and handed to MsgUtil's listeners
// on the frame loop (MsgDispatcher).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf.Meta;
using UnityEngine;

namespace AssemblyCSharp
{
	public class MainConnection : IMainConnection
	{
		private TcpClient client;
		private NetworkStream stream;
		private long roleId;
		// the bytes of the process's connections written and read, for a host that waits for the
		// server's answers before its next frame
		public static long bytesSent, bytesReceived;

		// the ip and port that the game has from its server list give way to the setting
		// (ServerConfig.gameHost, ServerConfig.gamePort)
		public bool connect (string ip, int port)
		{
			close ();
			MsgDispatcher.ensure ();
			try {
				client = new TcpClient ();
				client.NoDelay = true;
				client.Connect (ServerConfig.gameHost, ServerConfig.gamePort);
				stream = client.GetStream ();
			} catch (Exception e) {
				Debug.LogError ("connect to " + ServerConfig.gameHost + ":" + ServerConfig.gamePort + " failed: " + e.Message);
				close ();
				return false;
			}
			Thread reader = new Thread (receive);
			reader.IsBackground = true;
			reader.Start (stream);
			return true;
		}

		public void close ()
		{
			if (client != null)
				client.Close ();
			client = null;
			stream = null;
		}

		public void setRoleId (long roleId)
		{
			this.roleId = roleId;
		}

		public void sendMsg<T> (T msg)
		{
			MsgDispatcher.ensure ();
			object o = msg;
			int typeId;
			byte[] body;
			ICmd cmd = o as ICmd;
			if (cmd != null) {
				typeId = cmd.getTypeId ();
				body = new byte[0];
			} else {
				// Proto.Proto10001 -> 10001
				string name = o.GetType ().Name;
				typeId = int.Parse (name.Substring (name.IndexOf ("Proto") + 5));
				MemoryStream ms = new MemoryStream ();
				RuntimeTypeModel.Default.Serialize (ms, o);
				body = ms.ToArray ();
			}
			byte[] frame = new byte[12 + body.Length];
			BitConverter.GetBytes (8 + body.Length).CopyTo (frame, 0);
			BitConverter.GetBytes (typeId).CopyTo (frame, 4);
			BitConverter.GetBytes (0).CopyTo (frame, 8);
			body.CopyTo (frame, 12);
			NetworkStream s = stream;
			if (s == null) {
				Debug.LogWarning ("not connected: request " + typeId + " dropped");
				return;
			}
			try {
				s.Write (frame, 0, frame.Length);
				Interlocked.Add (ref bytesSent, frame.Length);
			} catch (Exception e) {
				Debug.LogError ("request " + typeId + " not sent: " + e.Message);
				close ();
			}
		}

		// the reading thread of one connection; it ends when the connection closes
		private void receive (object state)
		{
			NetworkStream s = (NetworkStream)state;
			ByteArrayBuffer buffer = new ByteArrayBuffer ();
			byte[] chunk = new byte[8192];
			try {
				while (true) {
					int n = s.Read (chunk, 0, chunk.Length);
					if (n <= 0)
						break;
					byte[] ba = new byte[n];
					Array.Copy (chunk, ba, n);
					buffer.pushByteArray (ba);
					List<byte[]> packs = buffer.split ();
					if (packs == null)
						continue;
					foreach (byte[] pack in packs) {
						ByteCode bc = new ByteCode (pack.Length - 8);
						byte[] head = new byte[8];
						Array.Copy (pack, 0, head, 0, 8);
						bc.setHead (head);
						Array.Copy (pack, 8, bc.getBody (), 0, pack.Length - 8);
						MsgUtil.received.Enqueue (bc);
					}
					Interlocked.Add (ref bytesReceived, n);
				}
			} catch (IOException) {
			} catch (ObjectDisposedException) {
			}
		}
	}
}
