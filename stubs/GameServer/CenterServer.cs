// Stand-in of the game's center server, the web service that the client asks over HTTP
// (ServerConfig.center_server) for the session check and server list (check_session.php), the
// announcement (api.php?r=notice), the role's creation time (api.php?r=Rolecreatetime) and the
// device registration (api.php?r=regstat). The Player starts it beside the game server stand-in.
//
// Not a center server: no rules, no state. It listens on 127.0.0.1 at its port, logs each request
// on one line ("center GET /path?query") and answers it with the reply file of the game server's
// data folder named after the request: its "r" when the query has one, else the last part of the
// path without its extension, e.g. notice.json for api.php?r=notice, check_session.json for
// check_session.php. A file <name>.<query part>.json, e.g. check_session.10002.json or
// notice.channel=3.json, answers instead the requests whose query holds that part. The file's
// text is the answer as it is; with no file the answer is 404 Not Found. The file is read at each
// request.
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace GameServer
{
	public sealed class CenterServer : IDisposable
	{
		readonly HttpListener m_listener = new HttpListener ();
		readonly string m_dataDir;
		readonly TextWriter m_log;

		// starts listening on 127.0.0.1:port; log null: standard output
		public CenterServer (int port, string dataDir, TextWriter log = null)
		{
			m_dataDir = dataDir;
			m_log = log ?? Console.Out;
			m_listener.Prefixes.Add ("http://127.0.0.1:" + port + "/");
			m_listener.Start ();
			Thread t = new Thread (Serve) { IsBackground = true, Name = "center server" };
			t.Start ();
		}

		public void Dispose () { m_listener.Close (); }

		void Serve ()
		{
			try {
				while (true) {
					HttpListenerContext c = m_listener.GetContext ();
					string file = ReplyFile (c.Request.Url);
					lock (m_log) { m_log.WriteLine ("center " + c.Request.HttpMethod + " " + c.Request.Url.PathAndQuery); m_log.Flush (); }
					byte[] body = new byte[0];
					if (File.Exists (file))
						body = File.ReadAllBytes (file);
					else
						c.Response.StatusCode = 404;
					c.Response.ContentType = "application/json; charset=utf-8";
					c.Response.ContentLength64 = body.Length;
					c.Response.OutputStream.Write (body, 0, body.Length);
					c.Response.Close ();
				}
			} catch (HttpListenerException) {
			} catch (ObjectDisposedException) {
			} catch (InvalidOperationException) {
			}
		}

		// <name>.<query part>.json for one of the query's parts, else <name>.json
		string ReplyFile (Uri url)
		{
			string[] parts = url.Query.TrimStart ('?').Split ('&');
			string name = Path.GetFileNameWithoutExtension (url.AbsolutePath);
			foreach (string part in parts)
				if (part.StartsWith ("r="))
					name = Uri.UnescapeDataString (part.Substring (2));
			foreach (string part in parts) {
				string file = Path.Combine (m_dataDir, name + "." + Uri.UnescapeDataString (part) + ".json");
				if (part.Length > 0 && File.Exists (file)) return file;
			}
			return Path.Combine (m_dataDir, name + ".json");
		}
	}
}
