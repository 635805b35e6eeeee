/// <summary>
/// State of the chat window that other screens read: whether it is open, its channel and the
/// person of a private chat.
/// </summary>
public static class chatMsgData
{
	public static bool isOpenChatWindow;
	public static int currentChannel;
	public static string currentChatPerson;
}
