using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The chat on the main screen: the one-line mini chat, and the full chat window it opens with
/// the channel tabs, the input line and its channel picker. A line typed is sent on the channel
/// picked (world at first).
/// </summary>
public class ChatWindow : MonoBehaviour
{
	private GameObject miniChat;
	private GameObject chatPanel;
	private GameObject btnPanel;
	private GameObject inputPanel;
	private UIInput input;
	private int channel = 1;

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
	}

	private void onClose(GameObject go)
	{
		chatPanel.SetActive(false);
		miniChat.SetActive(true);
	}

	/// <summary>Sends the typed line, filtered and cut to the chat length, then clears the input.</summary>
	private void onSend(GameObject go)
	{
		if (input == null || string.IsNullOrEmpty(input.value))
			return;
		ChatSendVO vo = new ChatSendVO();
		vo.channel = channel;
		vo.wcontent = ChatUtil.getFilterStr(input.value);
		AppFacade.getInstance().SendNotification("sSendMsgPublic", vo);
		input.value = "";
	}
}
