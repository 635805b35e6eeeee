/*
 * getInstance creates the window on a new GameObject the first time it is called, and destroy
 * clears instance so the next call builds a fresh one. showWindow stores the horn item before
 * showing; OnStart puts that item in the image and builds the input and the send button. Sending
 * posts the text as a chat message and closes the window.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Dialog opened by using a horn from the bag: the text typed is sent to the world channel as a
/// horn message.
/// </summary>
public class SendHornWindow : Window
{
	public static SendHornWindow instance;

	private ToolVO hornVo;
	private UIInput msgInput;
	private Button sendBtn;

	protected override void OnStart()
	{
		setBGStyle("defaultBaseboard0");
		setSize(400, 250);
		updateReaderQ(3420);

		ToolImage hornImage = UICreate.create<ToolImage>(content, 60, -70, 0);
		hornImage.name = "hornImage";
		hornImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		hornImage.cellType = CellType.Cell_Prop;
		// The image gets whatever hornVo holds when OnStart runs.
		hornImage.Value = hornVo;

		msgInput = UICreate.createUIInput(content, true, 110, -70, 260, 30);
		msgInput.name = "msgInput";
		// Input is capped both at 50 characters and at 100 bytes.
		msgInput.characterLimit = 50;
		msgInput.maxBytes = 100;

		sendBtn = UICreate.createButton(content, MyAlert.OK_STR, 0, 0, 125, 60, 24);
		sendBtn.name = "sendBtn";
		sendBtn.setLocation(w / 2, 100 - h, -10);
		sendBtn.onClick = onSend;
	}

	/// <summary>Opens the dialog for the horn item used.</summary>
	public void showWindow(ToolVO vo)
	{
		hornVo = vo;
		show();
	}

	private void onSend(GameObject go)
	{
		string text = msgInput.value;
		// Text made only of whitespace counts as empty and is not sent.
		if (string.IsNullOrEmpty(text) || text.Trim().Length == 0)
			return;
		ChatUtil.isHorn = true;
		ChatSendVO vo = new ChatSendVO();
		vo.channel = 1;
		vo.chatType = 1;
		vo.wcontent = text;
		AppFacade.getInstance().SendNotification("sSendMsgPublic", vo);
		destroy();
	}

	public override void destroy()
	{
		base.destroy();
		// Clearing instance lets getInstance make a new window next time.
		instance = null;
	}

	public static SendHornWindow getInstance()
	{
		if (instance == null)
		{
			GameObject go = new GameObject();
			instance = go.AddComponent<SendHornWindow>();
			go.name = "SendHornWindow";
		}
		return instance;
	}
}
