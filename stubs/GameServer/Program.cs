// Stand-in of the game's server, run alone: dotnet run --project stubs/GameServer -- [dataDir] [port]
// (dataDir defaults to the folder of the GAME_SERVER_DATA setting, else the data folder copied next
// to the program; port to the GAME_SERVER_PORT setting, 7100 when unset). The Player starts the same server in its own process with
// GameServer.Server.Start (port, dataDir).
//
// Not a game server: no rules, no state. It listens on 127.0.0.1, reads the client's frames (int32
// length of what follows, int32 type id, int32 error code, protobuf body; numbers little-endian as
// BitConverter writes them) and logs each request on one line: its id and its fields as JSON, decoded
// with the client's class Proto.Proto<id>. A request 1xxxxxxx is answered with the reply 5xxxxxxx (the
// request's id + 40000000), error code 0 (or the file's "error"), and the body built from the reply
// file <reply id>.json of the data folder; with no file, no "reply" in it, or no Proto class of that
// id, the body is empty.
//
// A reply file, e.g. data/50100101.json (both members may be left out):
//   {
//     "reply": { "server_flag": 1 },
//     "pushes": [ { "id": 80400101, "body": { "role_id": 1, "name": "hero" } } ]
//   }
// "reply" holds the reply's fields by name (case-sensitive, the names of the Proto class's fields or
// properties; a list is a JSON array, a structure a JSON object). "pushes" lists messages (8xxxxxxx)
// sent right after the reply, in order, each with its id and its fields ("body", may be left out).
// "class" (may be left out) names the Proto class the reply's body is built with, for a reply that the
// client reads with the class of another id, e.g. "class": "Proto51403101".
// "error" (may be left out, 0) is the reply's error code, e.g. "error": 1 for a refused request.
// A file <reply id>.<field>=<value>.json, e.g. data/50400901.script_sort=20500.json, answers instead
// the requests whose field of that name holds that value (a number or a text of the request).
// The file is read at each request, so it can be changed while the server runs.
using System;
using System.Threading;

namespace GameServer
{
	public static class Program
	{
		public static int Main (string[] args)
		{
			string dataDir = args.Length > 0 ? args [0] : Server.DefaultDataDir;
			int port = args.Length > 1 ? int.Parse (args [1]) : ServerConfig.gamePort;
			using (RunningServer server = Server.Start (port, dataDir)) {
				Console.WriteLine ("game server stand-in on 127.0.0.1:" + server.Port + ", replies from " + dataDir);
				ManualResetEvent stop = new ManualResetEvent (false);
				Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set (); };
				stop.WaitOne ();
			}
			return 0;
		}
	}
}
