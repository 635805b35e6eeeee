using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Yes/no strip near the bottom of the screen for the quartet task: Yes opens the quartet task
/// window, both answers close the NPC talk and the strip. type tells who opened it (0 the task
/// state reply, 1 a click on the player's own escort).
/// </summary>
public class QuartetTaskConfirmPanel : MonoBehaviour
{
	public static QuartetTaskConfirmPanel instance;

	public int type;
	private UILabel yesLabel;
	private UILabel noLabel;

	public static void Show(int type = 0)
	{
		if (instance == null)
			instance = UICreate.create<QuartetTaskConfirmPanel>(DataUtils.getMainUIGo, 0, 0, 0);
		instance.type = type;
	}

	void Start()
	{
		gameObject.name = "QuartetTaskConfirmPanel";
		UIPanel panel = gameObject.AddComponent<UIPanel>();
		panel.depth = 500;
		panel.renderQueue = UIPanel.RenderQueue.StartAt;
		panel.startingRenderQueue = 4500;
		transform.localPosition = new Vector3(0, (-GlobalVar.fullScreenHeight + 140) / 2 + 35, 0);

		yesLabel = UICreate.createLabel(gameObject, LanUtil.getValue(110377), -115, -60, 100, 30);
		yesLabel.name = "Yes";
		BoxCollider bc = yesLabel.gameObject.AddComponent<BoxCollider>();
		bc.center = new Vector3(35, 0, 0);
		bc.size = new Vector3(85, 50, 0);
		UIEventListener.Get(yesLabel.gameObject).onClick = onClick;

		noLabel = UICreate.createLabel(gameObject, LanUtil.getValue(110378), 52, -60, 100, 30);
		noLabel.name = "No";
		bc = noLabel.gameObject.AddComponent<BoxCollider>();
		bc.center = new Vector3(45, 0, 0);
		bc.size = new Vector3(100, 50, 0);
		UIEventListener.Get(noLabel.gameObject).onClick = onClick;
	}

	private void onClick(GameObject g)
	{
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("npcTalk", -1, ModuleParam.ACTION_CLOSE));
		if (g.name == "Yes")
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("QuartetTaskWindow", 0, ModuleParam.ACTION_AUTO));
		Destroy(gameObject);
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}
}
