// The project's own component of the main scene: it sets the main UI's anchors, starts the framework (startUp) and enters the role's scene; it drives the loads, the frame timers and the things' view refresh each frame, hands a press in the world to ThingUtil.onMouseDown, sends the heartbeat and takes the game down before a new login.
using UnityEngine;
using AssemblyCSharp;

public class GameLoader : MonoBehaviour
{
	public static GameLoader Instance;

	void Awake ()
	{
		Instance = this;
	}

	void Start ()
	{
		createAnchors ();
		AppFacade.getInstance ().startUp ();
		AppFacade.getInstance ().SendNotification ("sceneEnter");
	}

	/// <summary>
	/// The corners and edge middles of the screen in the main UI, where MainPanel places its
	/// parts (in the UI's units: the screen's size divided by the scale).
	/// </summary>
	private void createAnchors ()
	{
		GameObject mainUI = DataUtils.getMainUIGo;
		float halfW = Screen.width / GlobalVar.scaleRatio / 2;
		float halfH = Screen.height / GlobalVar.scaleRatio / 2;
		MainPanel.topLeft = createAnchor (mainUI, "topLeft", -halfW, halfH);
		MainPanel.topMiddle = createAnchor (mainUI, "topMiddle", 0, halfH);
		MainPanel.topRight = createAnchor (mainUI, "topRight", halfW, halfH);
		MainPanel.bottomLeft = createAnchor (mainUI, "bottomLeft", -halfW, -halfH);
		MainPanel.bottomMiddle = createAnchor (mainUI, "bottomMiddle", 0, -halfH);
		MainPanel.bottomRight = createAnchor (mainUI, "bottomRight", halfW, -halfH);
	}

	private GameObject createAnchor (GameObject parent, string name, float x, float y)
	{
		GameObject go = UICreate.createGameObject (parent, x, y, 0);
		go.name = name;
		return go;
	}

	void Update ()
	{
		LoadManager.getInstance ().OnFrame ();
		FrameTimerManager.frameHandle ();
		ThingUtil.eachThing ();
		// a press in the world (no widget under it) is a tap on the thing there
		if (Input.GetMouseButtonDown (0) && UICamera.hoveredObject == null)
			ThingUtil.onMouseDown (Input.mousePosition);
	}

	public void onHeart ()
	{
		PlayerProxy proxy = AppFacade.getInstance ().RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
		if (proxy != null)
			proxy.sendHeart ();
	}

	/// <summary>
	/// Before the login scene is loaded again (logout, change of account): the connection, the
	/// listeners, the world and the framework's registrations go.
	/// </summary>
	public void preDestroy ()
	{
		ConnectionManager.getManager ().getMainConnection ().close ();
		MsgUtil.removeAllEventListener ();
		if (GlobalVar.gameWorld != null)
			GlobalVar.gameWorld.destroy ();
		GlobalVar.mainPanel = null;
		ModuleConfig.getInstance ().reset ();
		AppFacade.reset ();
		Instance = null;
	}

	void OnDestroy ()
	{
		if (Instance == this)
			Instance = null;
	}
}
