/*
 * Small non-modal popup that points the player to the skill menu. Its main button closes it,
 * closes all guide windows and opens the skill module, and an optional close button only closes
 * it. showWindow stores the title, skill id and close-button flag and calls updateUI. initUI calls
 * updateUI again after building the widgets, so the stored values reach them whichever runs first.
 * The static isShowWin flag lets other guide windows find and close an open instance.
 */
using UnityEngine;
using AssemblyCSharp;

public class NewBieSkill : Popup {
	/** @brief 窗口背景 */  
	private UISlicedSprite bg;
	/** @brief 标题 */ 
	private UILabel titlelabel;
	private string titleStr;
	private static NewBieSkill instance;
	public static bool isShowWin = false;
	private SkillItem skillScript;
	private string skillId;
	private Button btnClose;
	private bool _isShowCloseBtn = false;
	// Use this for initialization
	void Start () {
		this.isModel = false;
		initUI ();
		OnLaterStart ();
	}

	private void initUI()
	{
		gameObject.name = "NewBieSkill";
		gameObject.transform.localScale = Vector3.one;

        bg = NGUITools.AddWidget<UISlicedSprite>(this.gameObject);
        bg.depth = 0;
        bg.pivot = UIWidget.Pivot.TopLeft;
        bg.name = "Background";
        // Uses the first of the three atlases that contains the sprite; if none has it, the atlas
        // stays unset.
        if (MyUISettings.atlas.GetSprite("defaultBaseboard0") != null) bg.atlas = MyUISettings.atlas;
        else if (MyUISettings.atlas2.GetSprite("defaultBaseboard0") != null) bg.atlas = MyUISettings.atlas2;
        else if (MyUISettings.atlas3.GetSprite("defaultBaseboard0") != null) bg.atlas = MyUISettings.atlas3;
        bg.spriteName = "defaultBaseboard0";
        // The board is sized through its local scale (150x192) rather than through widget
        // dimensions.
        bg.transform.localScale = new Vector3(150, 192, 1);
		titlelabel = UICreate.createLabel (this.gameObject, "", 25, 33, 100, 30, 20);
		titlelabel.name = "Titlelabel";
		titlelabel.text = titleStr;
		titlelabel.pivot = UIWidget.Pivot.Center;
		titlelabel.depth = 1;
		titlelabel.transform.localPosition = new Vector3(25, 33, 0);

		Button btn = UICreate.createButton(gameObject, "button", 0, 0, 125, 60, 24);
		btn.setText(LanUtil.getValue(13));
		btn.setLocation(24, -104, -10);
		btn.setSize(125, 60);
		btn.isClickSound = false;
		btn.setDepth(1);
		btn.onClick = onBtnClick;
		
		//关闭
		btnClose = UICreate.createButton (gameObject, "", 0, 0, 125, 60, 24);
		btnClose.gameObject.name = "closeButton";
		btnClose.setSize (48, 48);
		btnClose.isClickSound = false;
		btnClose.styleName = "closeButton";
		btnClose.setDepth (2);
		btnClose.transform.localPosition = new Vector3 (95, 42, 0);
		UIEventListener  listenClose = UIEventListener.Get (btnClose.gameObject);
		listenClose.onClick = onClose;
		updateUI ();
	}

	private void onClose(GameObject gameobject){
		destroy ();
	}

	protected override void OnLaterStart ()
	{
		base.OnLaterStart ();
		gameObject.transform.localPosition = new Vector3(212,-86,0);
		// When the parent depth is below 2, the parent's UIPanel is raised to 5 so the popup is
		// not drawn beneath other panels.
		if(getParentDepth()<2)
		{
			getParent().GetComponent<UIPanel>().depth=5;
		}
	}

	public void showWindow(string title,string id, bool isShowCloseBtn = false)
	{
		show ();
		isShowWin = true;
		titleStr = title;
		skillId = id;
		// The close button stays hidden unless the caller asks for it, because updateUI copies
		// this flag to its active state.
		_isShowCloseBtn = isShowCloseBtn;
		updateUI ();
	}

	private void updateUI()
	{
		if (titlelabel!=null)
		{
			titlelabel.text = titleStr;
		}
		if (skillScript!=null)
		{
			skillScript.SetSkillID(int.Parse(skillId));
		}
		if (btnClose != null){
			btnClose.gameObject.SetActive (_isShowCloseBtn);
		}
	}

	private void onBtnClick(GameObject go)
	{
		destroy ();
		NewBieUtil.closeAllWin ();
		AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("skill", 0, ModuleParam.ACTION_OPEN));
	}

	/// <summary>
	/// Clears isShowWin first so other windows stop treating this one as open.
	/// </summary>
	public override void destroy ()
	{
		isShowWin = false;
		base.destroy ();
	}

	/// <summary>
	/// Builds a bare GameObject at unit scale and zero position on first use; Start then builds the
	/// widgets.
	/// </summary>
	public static NewBieSkill getInstance ()
	{
		if (instance == null) {
			GameObject obj = new GameObject ();
			instance = obj.AddComponent<NewBieSkill> ();
			obj.name = "NewBieSkill";
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = Vector3.zero;
		}
		return instance;
	}
}
