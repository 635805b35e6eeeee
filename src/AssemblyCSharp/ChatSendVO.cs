namespace AssemblyCSharp
{
	/// <summary>
	/// A chat line to send: channel, chat type and the text.
	/// </summary>
	public class ChatSendVO
	{
		public int channel;
		public int chatType;
		public string wcontent;
	}
}
