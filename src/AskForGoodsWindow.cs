using UnityEngine;
using Proto;
using AssemblyCSharp;

/// <summary>
/// The guild storage's requests for goods and its records, one window for both: FactionWarehouseProxy
/// opens it when a page of requests or the records come; the buttons ask for them again.
/// </summary>
public class AskForGoodsWindow : Window
{
	private static AskForGoodsWindow instance;

	private Button applyBtn;
	private Button recordBtn;

	public static AskForGoodsWindow getInstance()
	{
		if (instance == null)
		{
			GameObject go = new GameObject();
			instance = go.AddComponent<AskForGoodsWindow>();
			go.name = "AskForGoodsWindow";
		}
		return instance;
	}

	protected override void OnStart()
	{
		setBGStyle("defaultBaseboard0");
		setSize(500, 400);

		applyBtn = UICreate.createButton(content, "", 0, 0, 120, 48, 22);
		applyBtn.name = "applyBtn";
		applyBtn.setLocation(w / 2 - 80, 60 - h, -10);
		applyBtn.onClick = onApply;
		recordBtn = UICreate.createButton(content, "", 0, 0, 120, 48, 22);
		recordBtn.name = "recordBtn";
		recordBtn.setLocation(w / 2 + 80, 60 - h, -10);
		recordBtn.onClick = onRecord;
	}

	/// <summary>
	/// A page of the requests for goods came; the window opens. The message has no field to list
	/// yet.
	/// </summary>
	public void setApplyListPanel(Proto50100802 data)
	{
		show();
	}

	/// <summary>The storage records came; the window opens. The message has no field to list yet.</summary>
	public void setRecordPanel(Proto50100807 data)
	{
		show();
	}

	private void onApply(GameObject go)
	{
		AppFacade.getInstance().SendNotification("sGetAskForGoodsList", 1);
	}

	private void onRecord(GameObject go)
	{
		AppFacade.getInstance().SendNotification("sGetFactionWarehouseRecords");
	}

	public override void destroy()
	{
		instance = null;
		base.destroy();
	}
}
