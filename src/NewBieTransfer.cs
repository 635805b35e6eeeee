/*
 * Transfer prompt that shows the target map's name and a button counting down from 5. On a click,
 * or when the countdown reaches zero, it stops the player walking and sends sTransferNewBie. The
 * notification carries the map position and scene id, and the window then destroys itself.
 * showWindow stores the title and map and calls updateUI, and initUI calls updateUI again once the
 * widgets exist. destroy cancels the countdown and clears instance, so the next getInstance builds
 * a fresh window.
 */
using UnityEngine;
using AssemblyCSharp;

public class NewBieTransfer : Popup {
	/** @brief 窗口背景 */  
	private UISlicedSprite bg;
	/** @brief 标题 */ 
	private UILabel titlelabel;
	private UILabel desclabel;
	private UILabel mapNamelabel;
	private string titleStr;
	private static NewBieTransfer instance;
	private NewBieMapVo mapVo;
	private UISprite mapBg;
	private Button btn;
	// Use this for initialization

	private int totalCounts = 5;
	private int currentCount = 0;

	void Start () {
		// Set before initUI because the main board is sized from w and h, and OnLaterStart
		// positions the window from them.
		w = 358;
		h = 319;
		initUI ();
		OnLaterStart ();
	}

	private void initUI()
	{
		gameObject.name = "NewBieTransfer";
		gameObject.transform.localScale = Vector3.one;

		UISprite bg = UICreate.createUISprite(this.gameObject, "defaultBaseboard0", 175, -145);
		bg.depth = -1;
		bg.SetDimensions(w, h);

		bg = UICreate.createUISprite(gameObject, "titleBg1", 173, -28);
		bg.depth = 1;
		bg.SetDimensions(285, 30);


		bg = UICreate.createUISprite(this.gameObject, "defaultBaseboard10", 175, -118);
		bg.SetDimensions(317, 229);
		bg = UICreate.createUISprite(this.gameObject, "defaultBaseboard6", 175, -153);
		bg.SetDimensions(286, 129);

		titlelabel = UICreate.createLabel (this.gameObject, "", 0, 0, 100, 30, 20);
		titlelabel.name = "Titlelabel";
		titlelabel.text = titleStr;
		titlelabel.pivot = UIWidget.Pivot.Center;
		titlelabel.depth = 2;
		titlelabel.transform.localPosition = new Vector3(172, -29, 0);

		desclabel = UICreate.createYellowLabel(this.gameObject, "", 25, 33, 200, 30, 20);
		desclabel.name = "desclabel";
		desclabel.text = LanUtil.getValue("106007");
		desclabel.pivot = UIWidget.Pivot.Center;
		desclabel.depth = 1;
		desclabel.color = new Color32(85, 40, 22, 255);
		desclabel.transform.localPosition = new Vector3(170, -68, 0);

		mapNamelabel = UICreate.createYellowLabel (this.gameObject, "", 0, 0, 150, 50, 20);
		mapNamelabel.fontSize = 24;
		mapNamelabel.name = "mapNamelabel";
		mapNamelabel.text = "";
		mapNamelabel.pivot = UIWidget.Pivot.Center;
		mapNamelabel.depth = 2;
		mapNamelabel.color = new Color32(85, 40, 22, 255);
		mapNamelabel.transform.localPosition = new Vector3(173, -154, 0);

		btn = UICreate.createButton(gameObject, "button", 0, 0, 125, 60, 24);
		btn.setText(LanUtil.getValue("100407"));
		btn.setLocation(173, -263, -10);
		btn.setSize(120, 55);
		btn.isClickSound = false;
		btn.setDepth(1);
		btn.onClick = onBtnClick;
		
		updateUI ();
	}
	
	protected override void OnLaterStart ()
	{
		base.OnLaterStart ();
		// Shifts the window left by half of w and up by half of h, so it sits roughly centred on
		// its parent's origin.
		gameObject.transform.localPosition = new Vector3(-w/2, h/2,0);
	}
	
	public void showWindow(NewBieMapVo vo)
	{
		show ();
		titleStr = LanUtil.getValue("100407");
		mapVo = vo;
		updateUI ();
	}
	
	private void updateUI()
	{
		if (titlelabel!=null)
		{
			titlelabel.text = titleStr;
		}
		if (mapNamelabel!=null)
		{
			// Reads mapVo.mapName without a null check, so showWindow must supply the map before
			// Start builds the labels.
			mapNamelabel.text = mapVo.mapName;
		}
		if (btn != null) {
			// Resets the counter to 5 so the button reads "(5)", and schedules count every second
			// starting one second from now.
			currentCount = this.totalCounts;
			btn.setText(LanUtil.getValue("100407") + "(" + currentCount +")");
			InvokeRepeating("count", 1, 1);
		}
	}

	/// <summary>
	/// Each tick lowers the number shown: 5 becomes 4, then 3, 2, 1 and 0. On the fifth tick, about
	/// five seconds in, the repeat is cancelled and the transfer runs as if the button had been
	/// clicked.
	/// </summary>
	private void count()
	{
		currentCount -= 1;
		btn.setText(LanUtil.getValue("100407") + "(" + currentCount + ")");
		if (currentCount > 0) return;
		currentCount = 0;
		this.CancelInvoke("count");
		this.onBtnClick(null);
	}

	private void onBtnClick(GameObject go)
	{
		GlobalVar.player.stopWalking();
		// Without a map the transfer notification is skipped and the window simply closes.
		if (mapVo != null) {
			BaseVo vo = new BaseVo();
			vo.posX = mapVo.x;
			vo.posY = mapVo.y;
			vo.sceneId = mapVo.mapId;
			AppFacade.getInstance().SendNotification ("sTransferNewBie", vo);
		}
		destroy ();
	}
	
	public override void destroy ()
	{
		// Cancelling first ensures no countdown tick fires on a destroyed window.
		this.CancelInvoke("count");
		base.destroy ();
		instance = null;
	}

	public static NewBieTransfer getInstance()
	{
		if (instance == null) {
			GameObject go = new GameObject ();
			instance = go.AddComponent<NewBieTransfer>();
			go.name = "NewBieTransfer";
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = Vector3.zero;
		}
		return instance;
	}
}
