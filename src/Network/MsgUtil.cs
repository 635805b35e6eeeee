// Listeners of the server's messages by type id, and protobuf decoding of a message body.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using ProtoBuf.Meta;

namespace AssemblyCSharp
{
	public static class MsgUtil
	{
		// evt is the ByteCode of the message
		public delegate void funcDelegate (object evt);

		private static Dictionary<string, funcDelegate> listeners = new Dictionary<string, funcDelegate> ();
		internal static ConcurrentQueue<ByteCode> received = new ConcurrentQueue<ByteCode> ();

		public static void addEventListener (string id, funcDelegate func)
		{
			funcDelegate old;
			listeners.TryGetValue (id, out old);
			listeners [id] = old + func;
		}

		public static void removeAllEventListener ()
		{
			listeners.Clear ();
		}

		public static object unSerialize (byte[] bytes, Type type)
		{
			return RuntimeTypeModel.Default.Deserialize (new MemoryStream (bytes), null, type);
		}

		internal static void dispatch (ByteCode bc)
		{
			funcDelegate func;
			if (listeners.TryGetValue (bc.getTypeId ().ToString (), out func))
				func (bc);
		}
	}
}
