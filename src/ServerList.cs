/*
 * Runs the server-selection screen: it loads a JSON server list, groups the servers into zones,
 * shows zone buttons and a server grid, and connects to the chosen server. Start copies settings
 * from a GameServerDll on the same object and creates the background. The background's load
 * callback InitUI builds the login view and an off-screen list view. The server container's
 * onComplete callback initUI then creates lstServer and calls loadServerList. The JSON reaches
 * SetServerListData, which fills zoneDic and the static selectCell that onSelect and onStart read.
 * A start click made before the data arrives is stored in isStart and replayed once the list is
 * set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using System.Text;
using System;
using System.Security.Cryptography;
using MiniJSON;
using System.Net;
using System.Net.Sockets;
/// <summary>
/// Login scene.
/// 2014-11-3
/// </summary>
public class ServerList : MonoBehaviour
{
	/// <summary>
	/// OnEnable clears this flag and reloads the list, so setting it triggers one reload the next
	/// time the object is enabled.
	/// </summary>
	public static bool isNeedLoadServerList = false;
	
	/// <summary>
	/// zone通过sort排序，values 是 sort对应的状态数据。
	/// </summary>
	private Dictionary<int, System.Collections.ArrayList> zoneDic = new Dictionary<int, System.Collections.ArrayList>();

	/// <summary>
	/// 选择区域的背景对象列表。
	/// </summary>
	private List<UISprite> zoneBg = new List<UISprite>();
	
	private const string KEY_ZONE = "zone";
	
	private const string KEY_SERVER = "server";

	public GameObject loginPanel;

	public GameObject rolePanel;

	public GameObject tipLbl;

	public UISprite btnStart;

	public UISprite btnBack;
	private UIAtlas atlas;
	private TileList lstServer;
	private GameObject buttonGameobject;
	private GameObject buttonEffect;
	private GameObject serverPanel;
	private UILabel lblServerName;
	
	/// <summary>
	/// 当前被选择的服务器。
	/// </summary>
	public static ServerLIstCell selectCell;
	
	private ScrollContainer serverContainer;
	
	private ScrollContainer zoneContainer;
	
	public string agent = "test";
	
	public string account = "acc";
	
	private string type = "0";
	
	public string key = "YOUR_SIGN_KEY";
	
	private SimpleBg bg;
	
	private SimpleBg logo;
	
	private GameObject serverListObject;
	
	private GameObject loginContainerObject;
	
	/// <summary>
	/// Makes setAtlas walk the hierarchy only on the first loadServerList call that gets past the
	/// lstServer check.
	/// </summary>
	private bool isInit = false;
	
	/// <summary>
	/// Set when start is clicked while selectCell has no data. SetServerListData then calls onStart
	/// itself.
	/// </summary>
	private bool isStart = false;
	
	/// <summary>
	/// Starts at -10 so the first click always passes the 3-second repeat guard in onStart.
	/// </summary>
	private float lastTime = -10f;
	
	private string jsonServerList;
	
	/// <summary>
	/// Index into the sorted zone list. setClip uses it to scroll the zone column.
	/// </summary>
	private int selectZoneIndex;
	
	private float scale;
	
	private float left;
	
	private float top;
	
	/// <summary>
	/// Needs a GameServerDll on the same GameObject; its fields replace the inspector values here.
	/// </summary>
	void Start ()
	{
		GameServerDll gsd = this.GetComponent<GameServerDll>();
		loginPanel = gsd.loginPanel;
		rolePanel = gsd.rolePanel;
		tipLbl = gsd.tipLbl;
		btnStart = gsd.btnStart;
		btnBack = gsd.btnBack;
		agent = gsd.agent;
		account = gsd.account;
		key = gsd.key;

		Application.runInBackground = true;
		Screen.sleepTimeout = -1;
		
		//scaleRatio
		if ((float)Screen.width / Screen.height >= 1.5f) {
			AssemblyCSharp.GlobalVar.scaleRatio = Screen.height / 640f;
		} else {
			AssemblyCSharp.GlobalVar.scaleRatio = Screen.width / 960f;
		}

		// Screen height in UI units divided by 640. In the height-fit case this is exactly 1. For
		// 1024x768 it is 720/640 = 1.125, so the 1140-wide background is drawn about 1013 units
		// wide.
		float Xscale = (Screen.height / AssemblyCSharp.GlobalVar.scaleRatio) / 640;
		
		// For the listed market values, an extra splash image is shown over the background and
		// destroyed after 2 seconds.
		switch (ServerConfig.market) {
		case 140001:
		case 140002:
		case 140007: 
		case 140008: 
		case 140009: 
		case 140010: 
		case 140011: 
		case 140012: 
		case 140013: 
		case 140014: 
		case 140015: 
		case 140016: 
		case 140017: 
		case 140018: 
		case 140019: 
		case 140020: 
		case 140021: 
		case 140022: 
		case 140023: 
		case 140024: 
		case 140025: 
		case 140026: 
		case 140027: 
		case 140032: 
		case 140033: 
		case 500001:
		case 520001:
		case 740001:
		case 1420001:
		case 1500001:
		case 1540001:
		case 1840001:
			logo = UICreate.createSimpleBg (base.gameObject, UrlManager.GetImagesPath ("loading/publish_num.jpg"),0, 0, (int)(1140f/Xscale), (int)(Screen.height / AssemblyCSharp.GlobalVar.scaleRatio), 0.0f);
			GameObject.Destroy (logo.gameObject,2.0f);
			break;
		}
		bg = UICreate.createSimpleBg (base.gameObject, UrlManager.GetImagesPath ("loading/login_bg.jpg"),0, 0, (int)(1140f/Xscale), (int)(Screen.height / AssemblyCSharp.GlobalVar.scaleRatio), 0.0f);
		// The rest of the UI is built only after this background finishes loading.
		bg.loadOverFun = InitUI;
		bg.depth = -1;
	}
	
	private void InitUI(object obj)
	{
		// left and top below are the half-extents of the screen in UI units. Example: 1920x1080 at
		// scale 1.6875 gives left = -568.9 and top = 320.
		this.gameObject.layer = 8;
		atlas = Loginregister.atlas;
		selectCell = new ServerLIstCell ();//初始化全局对象
		scale = AssemblyCSharp.GlobalVar.scaleRatio;
		left = -Screen.width / scale / 2;
		top = Screen.height / scale / 2;
		
		UIEventListener.Get (btnStart.gameObject).onClick = onStart;
		UIEventListener.Get (btnBack.gameObject).onClick = onBack;
		btnStart.gameObject.AddComponent<UIButtonScale>();
		btnBack.gameObject.AddComponent<UIButtonScale>();
	
		// The first child holds the server list. It is hidden by moving it far off-screen rather
		// than deactivating it; showList moves it back to the origin.
		serverListObject = base.transform.GetChild(0).gameObject;
		serverListObject.transform.localPosition = new Vector3(2000, 2000, 0);
		loginContainerObject = UICreate.createGameObject(base.gameObject,0,0,0);
		loginContainerObject.AddComponent<UIPanel>();
		serverListObject.AddComponent<UIPanel>();
		bg.gameObject.AddComponent<UIPanel>();
		
		// Orders drawing as background (50), login view (100), then server list (200), so the list
		// is drawn on top.
		setRederQueue(serverListObject);
		setRederQueue(bg.gameObject);
		setRederQueue(loginContainerObject);
		
		//初始化
		zoneContainer = UICreate.createScrollContainer (serverListObject);
		zoneContainer.setSize(286,433);
		zoneContainer.setLocation (-419, 202, 0);
		serverContainer = UICreate.createScrollContainer (serverListObject);
		serverContainer.setSize(590,400);
		serverContainer.setLocation (114, 186, 0);
		serverContainer.dragable = true;
		serverContainer.setDepth (0);
		
		// Runs initUI (lower case, separate from InitUI) once the scroll container is ready. That
		// callback is what triggers the first list load.
		serverContainer.onComplete = initUI;
		
		GameObject container = UICreate.createGameObject (loginContainerObject, 0, -55, 0);
		UISprite serverBg = UICreate.createUISprite (container, "serverName_bg", 0, -60, showList, Loginregister.atlas);
		serverBg.SetDimensions(540,50);
		serverBg.GetComponent<BoxCollider>().size = new Vector3(376,50,0);
		btnBack.transform.localPosition = new Vector3(left + 90, top-38, 0f);
		UICreate.createUISprite (loginContainerObject, "back", left + 90, top - 38, onBack, Loginregister.atlas).gameObject.AddComponent<UIButtonScale>();
		UICreate.createUISprite (container, "start", 0, -155, onStart, Loginregister.atlas);
		UICreate.createUISprite (loginContainerObject, "announcement", -220, -208, onAnnounce, Loginregister.atlas);
		//创建显示选服的label
		lblServerName = UICreate.createNormalLabel (container, "", -140, -55, 200, 30, 20);
		lblServerName.transform.localScale = Vector3.one * 1.2f;
		//特效
		UICreate.createEffect (container, UrlManager.ModelPath ("GUI_constituency","effects"), 0, -64, 0);
		UICreate.createEffect (container, UrlManager.ModelPath ("GUI_logIn","effects"), 0, -154, 0);
		UICreate.createEffect (serverListObject, UrlManager.ModelPath ("GUI_start","effects"), 0, 0, 0).transform.localPosition = btnStart.transform.localPosition;
		UICreate.createEffect (loginContainerObject, UrlManager.ModelPath ("GUI_loadingPlane03", "effects"), 0, 0, 0);
		
		//设置服务器列表初始化完毕
		AssemblyCSharp.AutoUpdateUtil.isInitServerList = true;
		// Shows a download prompt only on a non-Wi-Fi connection while the background update has
		// not finished. The two buttons record the choice in AutoUpdateUtil.isClickLoad.
		if(SDKInfo.isWifi() == false && AssemblyCSharp.AutoUpdateUtil.isUpdatingBgOver == false)
		{
			TipDialog.Show(Lang.getValue ("10004"), onConfirmDoload ,onCancelDownload,Lang.getValue ("10005"),Lang.getValue ("10006"), 2 ,1);
		}
	}

	/// <summary>
	/// Each panel gets a fixed starting render queue chosen by identity. Any other GameObject only
	/// gets the StartAt mode.
	/// </summary>
	private void setRederQueue(GameObject g)
	{
		g.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
		if (g == bg.gameObject)
			g.GetComponent<UIPanel>().startingRenderQueue = 50;
		if (g == loginContainerObject)
			loginContainerObject.GetComponent<UIPanel>().startingRenderQueue = 100;
		if (g == serverListObject)
			g.GetComponent<UIPanel>().startingRenderQueue = 200;
	}

	private void onConfirmDoload()
	{
		AssemblyCSharp.AutoUpdateUtil.isClickLoad = true;
		UpdateResourceBackground.onConfirm();
	}

	private void onCancelDownload()
	{
		AssemblyCSharp.AutoUpdateUtil.isClickLoad = false;
	}

	/// <summary>
	/// Recursively gives every UISprite under t the login atlas, at any depth.
	/// </summary>
	void setAtlas(Transform t)
	{
		for (int i = 0; i < t.childCount; i ++) {
			Transform tc = t.GetChild(i);
			UISprite s = tc.GetComponent<UISprite>();
			if (s != null)
				s.atlas = atlas;
			if (tc.childCount > 0)
				setAtlas(tc);
		}
	}

	void showList(GameObject g)
	{
		serverListObject.transform.localPosition = Vector3.zero;
		loginContainerObject.SetActive(false);
	}
	
	void OnEnable () {
		if (isNeedLoadServerList) {
			isNeedLoadServerList = false;
			loadServerList ();
		}
	}

	public void loadServerList ()
	{
		// Does nothing until initUI has created lstServer. Calls that arrive earlier are covered
		// by initUI's own call.
		if (lstServer == null)
			return;
		
		tipLbl.SetActive(false);
		if (!isInit) {
			setAtlas(this.transform);
			isInit = true;
		}
		// Sets the request timeout to 150 frames for this fetch. SetServerListData raises it to
		// 300 once the list has arrived.
		LoadRequest.TIME_OUT_FRAMES = 150;
		if (Application.platform != RuntimePlatform.WindowsWebPlayer) 
		{
			UpdateResourceBackground.pauseToUpdate();
		}
		// The tick parameter makes each request URL different. On success loadServerComplete runs,
		// and on failure loadServerError schedules a retry.
		LoadManager.getInstance().LoadJson(ServerConfig.serverURL + "&tick=" + System.DateTime.Now.Ticks, loadServerComplete, null, loadServerError, null, 2);
		
	}
	
	/// <summary>
	/// MD5
	/// </summary>
	/// <param name="sourceStr">String source.</param>
	public static string convertToMd5(String sourceStr)  
	{  
		MD5 md5 = new MD5CryptoServiceProvider();  
		byte[] bytSource= System.Text.Encoding.Default.GetBytes(sourceStr);  
		byte[] bytHash = md5.ComputeHash(bytSource);  
		string sHash = BitConverter.ToString(bytHash).Replace("-", "");
		//convert to lowercase
		return sHash.ToLower(); 
	}
	
	/// <summary>
	/// Drops any pending retry before scheduling a new one, so retries never stack. The integer
	/// Random.Range gives a delay of 1 to 4 whole seconds.
	/// </summary>
	private void loadServerError (LoadRequest error)
	{
		CancelInvoke ("loadServerList");
		Invoke ("loadServerList", UnityEngine.Random.Range (1, 5));
	}	

	/// <summary>
	/// lstServer acts as the template for cell size. The grids built later copy its 295x82 cells
	/// and two-per-row layout.
	/// </summary>
	private void initUI(GameObject go)
	{
		lstServer = UICreate.createTileList (serverContainer.content.gameObject, 0, 0);
		lstServer.setCell<ServerLIstCell> ();
		lstServer.maxPerLine = 2;
		lstServer.delay = 1;
		lstServer.cellWidth = 295;
		lstServer.cellHeight = 82;
		
		serverContainer.content.GetComponent<BoxCollider>().enabled = false;
		loadServerList ();
	}

	private void loadServerComplete (LoadParam param)
	{
		SetServerListData(param.text);
	}

	/// <summary>
	/// The JSON root must contain "zone" (an object mapping sort numbers as strings to display
	/// names) and "server" (a list). It may also contain "canDownload" and user fields. If
	/// lstServer is not ready yet, the text is only stored.
	/// </summary>
	public void SetServerListData(string jsonData)
	{
		jsonServerList = jsonData;
		if (lstServer == null)
			return;
		LoadRequest.TIME_OUT_FRAMES = 300;
		var status = Json.Deserialize (jsonData) as Dictionary<string, object>;
		if(status.ContainsKey("canDownload"))
		{
			var canDownload = JsonUtil.getInt(status, "canDownload");
			if(canDownload == 1)
			{
				UpdateResourceBackground.canDownload = true;
			}
			else
			{
				UpdateResourceBackground.canDownload = false;
			}
		}
		ArrayList zones = new ArrayList ();
		Dictionary<string, object> d = (Dictionary<string, object>)status [KEY_ZONE];
		// Zone 0 collects every server whose entry has a role_name. It is always present, even
		// when empty.
		zoneDic [0] = new ArrayList ();
		long ctime = 0;
		int select = -1;
		string lastServerId = "";
		//将区域信息，加入zones，将各个区域的服务器信息根据区域信息，加入对应的zoneDic
		foreach (string key in d.Keys) {
			int k = int.Parse (key);//sort
			zones.Add (k);
			zoneDic [k] = new ArrayList ();
			List<object> server = (List<object>)status [KEY_SERVER];
			//  根据sort加入zoneDic
			for (int i = 0; i < server.Count; i++) {
				if (JsonUtil.getString (server, LanUtil.StringProfile (new string[] { i.ToString (), ".zone" })) == k.ToString ())
					zoneDic [k].Add (server [i]);
				if (JsonUtil.getMiniObject(server, LanUtil.StringProfile (new string[] { i.ToString (), ".role_name" })) != null){
					if ( zoneDic [0].IndexOf(server [i]) == -1 )
						zoneDic [0].Add(server [i]);
				}
				//选择最近的服务器
				if (JsonUtil.getInt (server [i], "status") == 1) {
					string str = JsonUtil.getString (server [i], "open_time");
					if (str != null && DateTime.ParseExact (str, "yyyy-MM-dd HH:mm:ss", null).Ticks > ctime) {
						ctime = DateTime.ParseExact (str, "yyyy-MM-dd HH:mm:ss", null).Ticks;
						select = JsonUtil.getInt (server [i], KEY_ZONE);
					}
				}
				//选择上次进入的服务器
				if (JsonUtil.getString (server [i], "flag") == PlayerPrefs.GetString ("selectServer")) {
					lastServerId = JsonUtil.getString (server [i], KEY_ZONE);
				}
			}
		}
		// Sorts zone numbers descending, then puts zone 0 first. Example: zones 1, 3, 2 become 0,
		// 3, 2, 1.
		zones.Sort ();
		zones.Reverse ();
		zones.Insert (0, 0);
		// Gives zone 0 a display name so the button loop can label it like the others.
		d ["0"] = Lang.getValue("107488");
		
		//清除按钮
		if (buttonGameobject != null)
			Destroy (buttonGameobject);
		// Seven or more keys, zone 0 included, go into the scrollable zone container. Fewer are
		// placed at a fixed spot.
		if (d.Keys.Count > 6)
			buttonGameobject = UICreate.createGameObject (zoneContainer.content.gameObject, 0, 0, 0);
		else
			buttonGameobject = UICreate.createGameObject (serverListObject, -290, 160, 0);
		//生成新按钮
		UIGrid grid = buttonGameobject.AddComponent<UIGrid> ();
		grid.maxPerLine = 1;
		grid.cellWidth = 280;
		grid.cellHeight = 73;
		// A saved zone choice of "0" overrides the last-played zone. It falls back to no
		// preference when zone 0 has no servers.
		bool hasLast = lastServerId != "";
		if (PlayerPrefs.GetString ("selectZone") == "0")
			lastServerId = "0";
		if (lastServerId == "0" && zoneDic [0].Count == 0) {
			hasLast = false;
			lastServerId = "";
		}
		// Defaults to index 1, the first real zone after zone 0.
		int selectIndex = 1;
		zoneBg.Clear ();
		//创建选服按钮
		for (int i = 0; i < zones.Count; i++) {
			UISprite btn = UICreate.createUISprite (buttonGameobject,"server_default",0,0, onSelect, atlas);
			btn.GetComponent<BoxCollider>().size = new Vector3(285,72,0);
			btn.gameObject.AddComponent<UIDragPanelContents>();
			btn.name = zones [i].ToString ();
			UILabel label = UICreate.createNormalLabel (btn.gameObject, d [zones [i].ToString ()].ToString (), 0, -2, 260, 30, 24);
			label.color = new Color32(139,80,41,255);
			label.pivot = UIWidget.Pivot.Center;
			label.transform.localPosition = Vector3.zero;
			zoneBg.Add (btn);
			
			// Highlight priority: the remembered zone first, otherwise the zone of the newest open
			// server, otherwise the first real zone when nothing is open.
			if (hasLast) {
				if (lastServerId == zones [i].ToString ()) {
					btn.spriteName = "server_select";
					selectIndex = i;
				}
				//第一次进入游戏，没有选服记录。
			} else if ((int)zones [i] == select) {
				//选择最近的服务器
				btn.spriteName = "server_select";
				selectIndex = i;
			} else if (i == 1 && select == -1) {
				//第一个区服默认为选择
				btn.spriteName = "server_select";
				selectIndex = i;
			}
			btn.SetDimensions(287, 69);
			btn.GetComponent<BoxCollider>().size = new Vector3(285,72,0);
		}
		
		int index = int.Parse (zones [selectIndex].ToString ());
		
		selectZoneIndex = selectIndex;
		
		// 清除之前的服务器列表
		if (serverPanel != null)
			Destroy (serverPanel);
		// More than 10 servers go into the scrollable container. Fewer sit in a fixed grid at
		// (109, 206).
		if (zoneDic [index].Count > 10)
			serverPanel = UICreate.createGameObject (serverContainer.content.gameObject, 0, 0, 0);
		else
			serverPanel = UICreate.createGameObject (serverListObject, 109, 206, 0);
		//生成新的服务器列表
		UIGrid grid2 = serverPanel.AddComponent<UIGrid> ();
		grid2.maxPerLine = 2;
		grid2.cellWidth = lstServer.cellWidth;
		grid2.cellHeight = lstServer.cellHeight;
		for (int i = 0; i < zoneDic[index].Count; i ++) {
			ServerLIstCell s = UICreate.create<ServerLIstCell> (serverPanel, 0, 0, 0);
			s.setValue (zoneDic [index] [i]);
			// Every other cell, starting with the first, shows the alternate background.
			if (i%2 == 0)
				s.showBg0 = true;
		} 
		buttonGameobject.GetComponent<UIGrid> ().repositionNow = true;
		// Applied now and again after 0.1 s and 0.5 s, so the clip still holds after the grids
		// reposition in later frames.
		setClip();
		Invoke("setClip",0.1f);
		Invoke("setClip",0.5f);
		
		// selectIndex is reused here. It ends at the first open server, or at Count when none is
		// open.
		for (selectIndex = 0; selectIndex < zoneDic[index].Count; selectIndex ++) {
			if (JsonUtil.getInt (zoneDic [index] [selectIndex], "status") == 1) {
				selectCell.setValue (zoneDic [index] [selectIndex]);
				break;
			} 
		}
		
		// Among open servers sharing the first open server's open_time, picks the lowest online
		// count. The loop stops at the first server flagged default. The open_time comparison runs
		// only for open servers, so selectIndex is a valid index there.
		int online = 99999;
		object defaultServer = null;
		for (int i = 0; i < zoneDic[index].Count; i ++) {
			if (JsonUtil.getInt (zoneDic [index] [i], "status") == 1) {
				if (JsonUtil.getString (zoneDic [index] [i], "open_time") == 
				    JsonUtil.getString (zoneDic [index] [selectIndex], "open_time")) {
					if (JsonUtil.getInt (zoneDic [index] [i], "online") < online) {
						online = JsonUtil.getInt (zoneDic [index] [i], "online");
						selectCell.setValue (zoneDic [index] [i]);
					}
				}
			}
			//后台默认选择的服
			if (JsonUtil.getInt (zoneDic [index] [i], "default") == 1) {
				defaultServer = zoneDic [index] [i];
				break;
			}
		} 
		//如果没有开服，第一次进入选中第一个
		if (selectIndex == zoneDic[index].Count && selectIndex != 0)
			selectCell.setValue (zoneDic [index] [0]);
		//如果没有开服，后台默认选择的服
		if (defaultServer != null)
			selectCell.setValue (defaultServer);
		
		//上次选得服
		string flagKey = "flag";
		string lastSelect = PlayerPrefs.GetString ("selectServer");
		for (int i = 0; i < zoneDic[index].Count; i ++) {
			if (lastSelect == JsonUtil.getString (zoneDic [index] [i], flagKey)) {
				selectCell.setValue (zoneDic [index] [i]);
				break;
			} 
		} 
		
		// The server's state follows its name, coloured red by the [ff0000]…[-] label markup.
		lblServerName.text = string.Format ("{0}   [ff0000]{1}[-]", JsonUtil.getString (selectCell.data, "name"), selectCell.getState ());
		
		//获取当前服务器状态
		ServerConfig.userID = JsonUtil.getString (status, "user.openId");              
		ServerConfig.UserName = JsonUtil.getString (status, "user.userName"); 
		ServerConfig.Uid = JsonUtil.getString (status, "user.uid"); 
		ServerConfig.Token = JsonUtil.getString (status, "erciCheck.content.access_token");
		
		if(isStart)
		{
			onStart(null);
		}
		// The stored text is cleared once it has been applied, so it is kept only while lstServer
		// does not yet exist.
		jsonServerList = null;
	}
	
	/// <summary>
	/// Keeps the selected zone visible. Zones past index 7 shift the panel by 52 units each.
	/// Example: selectZoneIndex 9 moves the drag panel to y = 77 and the clip centre to y = -274,
	/// while index 7 or lower leaves both at their base values.
	/// </summary>
	private void setClip()
	{
		// selectZoneIndex 从0开始
		zoneContainer.dragPanel.transform.localPosition = new Vector3 (130, -27 + Math.Max((selectZoneIndex - 7)* 52, 0), 0);
		zoneContainer.content.clipOffset = new Vector2 (-130, -27);
		zoneContainer.content.clipRange = new Vector4 (130, -170 - Math.Max((selectZoneIndex - 7)* 52, 0), zoneContainer.w, zoneContainer.h);
		serverContainer.content.clipOffset = new Vector2 (5, -77);
		serverContainer.content.clipRange = new Vector4 (62, -80, serverContainer.w, serverContainer.h);
		serverContainer.dragPanel.transform.localPosition = new Vector3 (-5, 21, 0);
	}
	
	/// <summary>
	/// Checks are made in order: no data, the 3-second repeat guard, status -1, a full server, then
	/// status 0 with the server's own text. A max_online of 0 means no player cap.
	/// </summary>
	private void onStart (GameObject g)
	{
		AssemblyCSharp.AudioUtil.playBeginClickBtnSound("btn_1");

		
		if (selectCell.data == null) {
			isStart = true;
			return;
		}
		
		if (Time.realtimeSinceStartup - lastTime < 3.0f)
			return;
		
		if (JsonUtil.getInt (selectCell.data, "status") == -1) {
			TipDialog.Show (Lang.getValue("10007"), null, null, Lang.getValue("10008"), "Cancel", 0, 0);
		} else {
			int maxUser = JsonUtil.getInt (selectCell.data, "max_online");
			if (JsonUtil.getInt (selectCell.data, "online") >= maxUser && maxUser != 0) {
				TipDialog.Show (Lang.getValue("10009"), null, null, Lang.getValue("10008"), "Cancel", 0, 0);
			} else if (JsonUtil.getInt (selectCell.data, "status") == 0) {
				TipDialog.Show (JsonUtil.getString (selectCell.data, "text"), null, null, Lang.getValue("10008"), "Cancel", 0, 0);
			} else {
				// The repeat guard's timestamp is set only on this path, so rejected clicks can be
				// retried at once.
				lastTime = Time.realtimeSinceStartup;
				isStart = false;
				object server = selectCell.data;
				string domain = JsonUtil.getString (server, "domain");
				// A non-empty domain is resolved through DNS and its first address is used. The
				// fixed server_addr is used if there is no domain, lookup throws, or no address
				// comes back.
				if(domain != null && domain != "")
				{
					IPAddress[] ipAddresses = null;
					try
					{
						ipAddresses = Dns.GetHostAddresses(domain);
					}
					catch(SocketException)
					{
						ipAddresses = null;
					}
					if(ipAddresses == null || ipAddresses.Length == 0)
					{
						RoleUtil.gatewayIP = JsonUtil.getString (server, "server_addr");
					}
					else
					{
						RoleUtil.gatewayIP = ipAddresses[0].ToString();
					}
				}
				else
				{
					RoleUtil.gatewayIP = JsonUtil.getString (server, "server_addr");
				}
				RoleUtil.gatewayPort = JsonUtil.getInt (server, "server_port");
				ServerConfig.flag = JsonUtil.getString (server, "sign"); 
				ServerConfig.time = JsonUtil.getString (server, "tick");
				// ServerConfig.sign gets the entry's "flag" value. That same value is saved as
				// selectServer and matched against "flag" in SetServerListData.
				ServerConfig.sign = JsonUtil.getString (server, "flag");  
				ServerConfig.serverId = JsonUtil.getInt (server, "sort");       
				ServerConfig.serverName = JsonUtil.getString (server, "name"); 
				PlayerPrefs.SetString("selectServer",ServerConfig.sign.ToString());
				string selectServer = PlayerPrefs.GetString("selectServer");
				// Needs a ServerProxy on the parent GameObject. The activity indicator stays shown
				// while the connection is made.
				transform.parent.gameObject.GetComponent<ServerProxy>().connect(RoleUtil.gatewayIP,RoleUtil.gatewayPort);
				ActivityIndicatorPrefab.Show(gameObject);
			}
		} 
	}
	
	private void onBack (GameObject g)
	{
		// With the login view showing, back leaves this screen for the login panel and may log out
		// of or exit the SDK. With the list showing, it hides the list and refreshes the server
		// label.
		if(loginContainerObject.activeSelf == true){
			this.gameObject.SetActive(false);
			loginPanel.SetActive(true);
			tipLbl.SetActive(true);
			if (SDKInterface.IsNeedLoginOut) {
				PopupUtil.z = 15;
			    SDKInterface.LoginOut ();
			}

			switch (ServerConfig.market) 
			{
			case 2280013:
			case 2280017:
			case 2280018:
			case 2280019:
				PopupUtil.z = 15;
				SDKInterface.Exit ();
				break;
			}
		}else{
			serverListObject.transform.localPosition = new Vector3(2000, 2000, 0);
			loginContainerObject.SetActive(true);
			lblServerName.text = string.Format ("{0}   [ff0000]{1}[-]", JsonUtil.getString (selectCell.data, "name"), selectCell.getState ());
		}
		
		AssemblyCSharp.AudioUtil.playBeginClickBtnSound("btn_1");
	}

	private void onAnnounce(GameObject g)
	{
		UICreate.create<AnnouncementPanel>(transform.parent.gameObject,0,0,0);
	}
	
	private void onSelect (GameObject g)
	{
		for (int i = 0; i < zoneBg.Count; i ++) {
			if (zoneBg [i].gameObject == g)
				zoneBg [i].spriteName = "server_select";
			else
				zoneBg [i].spriteName = "server_default";
		} 
		
		// Button names are zone sort numbers, set in SetServerListData. An empty zone leaves
		// selectCell and the saved zone unchanged.
		int id = int.Parse (g.name);
		if (zoneDic [id].Count > 0) {
			selectCell.setValue (zoneDic [id] [0]);
			PlayerPrefs.SetString("selectZone",g.name);
			string selectServer = PlayerPrefs.GetString("selectZone");
		}
		
		//设置裁剪区域
		serverContainer.content.clipOffset = new Vector2 (5, -77);
		serverContainer.content.clipRange = new Vector4 (62, -80, serverContainer.w, serverContainer.h);
		serverContainer.dragPanel.transform.localPosition = new Vector3 (-5, 21, 0);
		
		serverContainer.content.GetComponent<BoxCollider>().enabled = false;
		// Scrolling is enabled only when the zone has more than 10 servers, the same threshold
		// that puts the grid inside the scroll container.
		serverContainer.enabled = zoneDic[id].Count > 10;
		
		AssemblyCSharp.AudioUtil.playBeginClickBtnSound("btn_1");
		
		// 清除之前的服务器列表
		if (serverPanel != null)
			Destroy (serverPanel);
		if (zoneDic[id].Count > 10)
			serverPanel = UICreate.createGameObject (serverContainer.content.gameObject, 0, 0, 0);
		else
			serverPanel = UICreate.createGameObject (serverListObject, 109, 206, 0);
		serverPanel.name = "serverPanel";
		UIGrid grid = serverPanel.AddComponent<UIGrid> ();
		grid.maxPerLine = 2;
		grid.cellWidth = lstServer.cellWidth;
		grid.cellHeight = lstServer.cellHeight;
		for (int i = 0; i < zoneDic[id].Count; i ++) {
			ServerLIstCell s = UICreate.create<ServerLIstCell> (serverPanel, 0, 0, 0);
			s.setValue (zoneDic [id] [i]);
			if (i%2 == 0)
				s.showBg0 = true;
		} 
	}
	
	/// <summary>
	/// Turns back on the content collider that initUI and onSelect switch off.
	/// </summary>
	private void setBox() {
		serverContainer.content.GetComponent<BoxCollider>().enabled = true;
	}

	/// <summary>
	/// Connects straight to a given gateway through the parent's ServerProxy, without using the
	/// selected server.
	/// </summary>
	public void web_login(string gatewayIP,int gatewayPort)
	{
		transform.parent.gameObject.GetComponent<ServerProxy>().connect(gatewayIP,gatewayPort);
	}

	/// <summary>
	/// Drives FrameTimerManager once per frame while this component is active.
	/// </summary>
	void Update ()
	{
		FrameTimerManager.frameHandle();
	}
}
