using UnityEngine;
using AssemblyCSharp;
using Proto;

/// <summary>
/// The chat on the main screen: the one-line mini chat, and the full chat window it opens with
/// the channel tabs, the input line and its channel picker. A line typed is sent on the channel
/// picked (world at first), or to the person of a private chat; the lines the server sends back
/// are laid in the window's list (ChatMediator hands them over).
/// </summary>
public class ChatWindow : MonoBehaviour
{
	private GameObject miniChat;
	private GameObject chatPanel;
	private GameObject btnPanel;
	private GameObject inputPanel;
	private UIInput input;
	private int channel = 1;
	private const int PRIVATE_CHANNEL = 6;
	private const int LINE_HEIGHT = 24;
	private GameObject msgList;
	private GameObject template;
	private GameObject privateTab;
	private int lineCount;

	void Start()
	{
		miniChat = ChatUtil.initMiniChat(transform);
		// The mini chat's own collider takes the click that opens the full window.
		UIEventListener.Get(miniChat).onClick = onOpen;

		// The picker under the input finds this component five parents up from its button.
		chatPanel = ChatUtil.initChatwindow(transform);
		btnPanel = ChatUtil.initBtnPanel(chatPanel.transform);
		inputPanel = ChatUtil.initInputPanle(chatPanel.transform);
		UIEventListener.Get(btnPanel.transform.Find("closeBtn").gameObject).onClick = onClose;
		input = inputPanel.transform.Find("wordChatInput/Input").GetComponent<UIInput>();
		UIEventListener.Get(inputPanel.transform.Find("wordChatInput/sendBtn").gameObject).onClick = onSend;
		msgList = ChatUtil.initChatList(chatPanel.transform, "allMsgList2", 0, 0, 896, 308, 0, 0, 896, 308).transform.Find("DragPanel").gameObject;
		template = ChatUtil.initGoTemplate(chatPanel.transform);
		AppFacade.getInstance().RegisterMediator(new ChatMediator(this));
	}

	/// <summary>Adds a line the server sent back under the others, with its channel's title.</summary>
	public void addMsg(ProtoChatInfo info)
	{
		if (info == null)
			return;
		GameObject line = Instantiate(template);
		line.name = "line" + lineCount;
		line.transform.parent = msgList.transform;
		line.transform.localScale = Vector3.one;
		line.transform.localPosition = new Vector3(0, -lineCount * LINE_HEIGHT, 0);
		line.SetActive(true);
		UILabel label = line.transform.Find("chatLabel").GetComponent<UILabel>();
		label.text = ChatUtil.getMsgTitlel(info);
		label.gameObject.AddComponent<chatLinkEvent>().parent = label.gameObject;
		lineCount++;
	}

	/// <summary>Opens the window on the private channel with the person picked, under a tab of their name.</summary>
	public void openPrivate(PrivateChatVO vo)
	{
		if (vo == null)
			return;
		channel = PRIVATE_CHANNEL;
		chatMsgData.currentChannel = PRIVATE_CHANNEL;
		chatMsgData.currentChatPerson = vo.roleID;
		if (privateTab == null)
			privateTab = ChatUtil.initPrivateChat(btnPanel, "privateChat", 380, 90, 0);
		privateTab.transform.Find("Label").GetComponent<UILabel>().text = vo.roleName;
		chatPanel.SetActive(true);
		miniChat.SetActive(false);
		chatMsgData.isOpenChatWindow = true;
	}

	/// <summary>Opens the full window on the channel the picker chose.</summary>
	public void OpenOtherChatWindow(int channel)
	{
		this.channel = channel;
		if (chatPanel != null)
			chatPanel.SetActive(true);
	}

	private void onOpen(GameObject go)
	{
		chatPanel.SetActive(true);
		miniChat.SetActive(false);
		chatMsgData.isOpenChatWindow = true;
	}

	internal void onClose(GameObject go)
	{
		chatPanel.SetActive(false);
		miniChat.SetActive(true);
		chatMsgData.isOpenChatWindow = false;
	}

	/// <summary>Sends the typed line, filtered and cut to the chat length, then clears the input.</summary>
	private void onSend(GameObject go)
	{
		if (input == null || string.IsNullOrEmpty(input.value))
			return;
		ChatSendVO vo = new ChatSendVO();
		vo.channel = channel;
		vo.chatType = 1;
		vo.wcontent = ChatUtil.getFilterStr(input.value);
		AppFacade.getInstance().SendNotification(channel == PRIVATE_CHANNEL ? "sSendMsgPrivate" : "sSendMsgPublic", vo);
		input.value = "";
	}
}
