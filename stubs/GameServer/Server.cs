// Stand-in of the game's server (not a game server: no rules, no state): listens on loopback, logs
// each request and answers it from the reply files of its data folder (see Program.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using ProtoBuf.Meta;

namespace GameServer
{
	public static class Server
	{
		// the reply folder of the setting GAME_SERVER_DATA, else the data folder that the build copies
		// next to the program
		public static string DefaultDataDir {
			get {
				string dir = Environment.GetEnvironmentVariable ("GAME_SERVER_DATA");
				return string.IsNullOrEmpty (dir) ? Path.Combine (AppContext.BaseDirectory, "data") : Path.GetFullPath (dir);
			}
		}

		// starts listening on 127.0.0.1:port (0: a free port, see RunningServer.Port); dataDir null:
		// DefaultDataDir; log null: standard output
		public static RunningServer Start (int port, string dataDir, TextWriter log = null)
		{
			return new RunningServer (port, dataDir ?? DefaultDataDir, log ?? Console.Out);
		}
	}

	public sealed class RunningServer : IDisposable
	{
		static readonly Assembly s_protoAssembly = typeof (AssemblyCSharp.ByteCode).Assembly;
		// Populate: lists that a Proto class only reads (get-only) are filled too
		static readonly JsonSerializerOptions s_json = new JsonSerializerOptions { IncludeFields = true, PreferredObjectCreationHandling = JsonObjectCreationHandling.Populate };

		readonly TcpListener m_listener;
		readonly TextWriter m_log;
		readonly List<TcpClient> m_clients = new List<TcpClient> ();
		bool m_stopped;

		public int Port { get; }
		public string DataDir { get; }
		// the bytes of the requests read and answered, and of the frames written, on all connections
		public long BytesHandled => Interlocked.Read (ref m_handled);
		public long BytesSent => Interlocked.Read (ref m_sent);
		long m_handled, m_sent;

		internal RunningServer (int port, string dataDir, TextWriter log)
		{
			DataDir = dataDir;
			m_log = log;
			m_listener = new TcpListener (IPAddress.Loopback, port);
			m_listener.Start ();
			Port = ((IPEndPoint)m_listener.LocalEndpoint).Port;
			Thread t = new Thread (AcceptLoop) { IsBackground = true, Name = "game server accept" };
			t.Start ();
		}

		public void Stop ()
		{
			lock (m_clients) {
				if (m_stopped) return;
				m_stopped = true;
				foreach (TcpClient c in m_clients) c.Close ();
				m_clients.Clear ();
			}
			m_listener.Stop ();
		}

		public void Dispose () { Stop (); }

		void AcceptLoop ()
		{
			try {
				while (true) {
					TcpClient c = m_listener.AcceptTcpClient ();
					lock (m_clients) {
						if (m_stopped) { c.Close (); return; }
						m_clients.Add (c);
					}
					Thread t = new Thread (() => Serve (c)) { IsBackground = true, Name = "game server client" };
					t.Start ();
				}
			} catch (SocketException) {
			} catch (ObjectDisposedException) {
			}
		}

		void Serve (TcpClient c)
		{
			c.NoDelay = true;
			NetworkStream s = c.GetStream ();
			try {
				byte[] len = new byte[4];
				while (ReadFull (s, len)) {
					byte[] frame = new byte[BitConverter.ToInt32 (len, 0)];
					if (frame.Length < 8 || !ReadFull (s, frame)) break;
					int id = BitConverter.ToInt32 (frame, 0);
					byte[] body = new byte[frame.Length - 8];
					Array.Copy (frame, 8, body, 0, body.Length);
					string fields = Describe (id, body);
					Log (id + " " + fields);
					if (id >= 10000000 && id < 20000000) Answer (s, id + 40000000, fields);
					Interlocked.Add (ref m_handled, 4 + frame.Length);
				}
			} catch (IOException) {
			} catch (ObjectDisposedException) {
			} finally {
				lock (m_clients) m_clients.Remove (c);
				c.Close ();
			}
		}

		static bool ReadFull (Stream s, byte[] buf)
		{
			int got = 0;
			while (got < buf.Length) {
				int n = s.Read (buf, got, buf.Length - got);
				if (n <= 0) return false;
				got += n;
			}
			return true;
		}

		// the request's fields as JSON, decoded with the client's Proto class of its id
		static string Describe (int id, byte[] body)
		{
			Type type = s_protoAssembly.GetType ("Proto.Proto" + id);
			if (type == null) return body.Length == 0 ? "{}" : "(no Proto class; " + body.Length + " bytes)";
			try {
				object msg = RuntimeTypeModel.Default.Deserialize (new MemoryStream (body), null, type);
				return JsonSerializer.Serialize (msg, type, s_json);
			} catch (Exception e) {
				return "(undecodable: " + e.Message + ")";
			}
		}

		// the reply file of the request's value: <reply id>.<field>=<value>.json for one of the
		// request's plain fields, else <reply id>.json
		string ReplyFile (int replyId, string fields)
		{
			if (fields.StartsWith ("{"))
				try {
					using (JsonDocument doc = JsonDocument.Parse (fields))
						foreach (JsonProperty f in doc.RootElement.EnumerateObject ())
							if (f.Value.ValueKind == JsonValueKind.Number || f.Value.ValueKind == JsonValueKind.String) {
								string file = Path.Combine (DataDir, replyId + "." + f.Name + "=" + f.Value.ToString () + ".json");
								if (File.Exists (file)) return file;
							}
				} catch (JsonException) {
				}
			return Path.Combine (DataDir, replyId + ".json");
		}

		void Answer (Stream s, int replyId, string fields)
		{
			JsonElement reply = default;
			string replyClass = "Proto" + replyId;
			int error = 0;
			List<KeyValuePair<int, JsonElement>> pushes = new List<KeyValuePair<int, JsonElement>> ();
			string file = ReplyFile (replyId, fields);
			if (File.Exists (file)) {
				try {
					using (JsonDocument doc = JsonDocument.Parse (File.ReadAllText (file))) {
						JsonElement root = doc.RootElement;
						if (root.TryGetProperty ("reply", out JsonElement r)) reply = r.Clone ();
						if (root.TryGetProperty ("class", out JsonElement k)) replyClass = k.GetString ();
						if (root.TryGetProperty ("error", out JsonElement c)) error = c.GetInt32 ();
						if (root.TryGetProperty ("pushes", out JsonElement p))
							foreach (JsonElement push in p.EnumerateArray ()) {
								JsonElement body = push.TryGetProperty ("body", out JsonElement b) ? b.Clone () : default;
								pushes.Add (new KeyValuePair<int, JsonElement> (push.GetProperty ("id").GetInt32 (), body));
							}
					}
				} catch (Exception e) {
					Log ("error: " + file + ": " + e.Message);
				}
			}
			Send (s, replyId, reply, replyClass, error);
			foreach (KeyValuePair<int, JsonElement> push in pushes) Send (s, push.Key, push.Value, "Proto" + push.Key, 0);
		}

		// one frame: int32 length of what follows, int32 id, int32 error code, the protobuf body
		// built with the Proto class of that name
		void Send (Stream s, int id, JsonElement fields, string protoClass, int error)
		{
			byte[] body = new byte[0];
			Type type = s_protoAssembly.GetType ("Proto." + protoClass);
			if (type != null && fields.ValueKind == JsonValueKind.Object) {
				try {
					object msg = JsonSerializer.Deserialize (fields.GetRawText (), type, s_json);
					MemoryStream ms = new MemoryStream ();
					RuntimeTypeModel.Default.Serialize (ms, msg);
					body = ms.ToArray ();
				} catch (Exception e) {
					Log ("error: body of " + id + ": " + e.Message);
				}
			}
			byte[] frame = new byte[12 + body.Length];
			BitConverter.GetBytes (8 + body.Length).CopyTo (frame, 0);
			BitConverter.GetBytes (id).CopyTo (frame, 4);
			BitConverter.GetBytes (error).CopyTo (frame, 8);
			body.CopyTo (frame, 12);
			Interlocked.Add (ref m_sent, frame.Length);
			s.Write (frame, 0, frame.Length);
		}

		void Log (string line)
		{
			lock (m_log) { m_log.WriteLine (line); m_log.Flush (); }
		}
	}
}
