/*
 * Builds and runs the talent-drug popup for the current masterpiece act. OnStart creates the
 * layout, and refreshLabel fills the cost, usage and bonus labels from the masterpiece config and
 * MasterpieceWindow's static act and data. Clicking the cost opens the item detail, and the use
 * button sends sUseTalentDrug. When usage changes, MasterpieceWindow.refreshTalentDrug calls
 * refreshLabel again through the static instance. Closing goes through a menuOpen notification,
 * and destroy asks the main window to show its model again.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

public class MasterpieceTalent : Window {
	/// <summary>
	/// Set in OnStart and read by MasterpieceWindow.refreshTalentDrug, which calls refreshLabel
	/// only while this is non-null.
	/// </summary>
	public static MasterpieceTalent instance;
	string titleStr;
	UILabel lblTitle;
	UILabel lblPorperty;
	UILabel lblSate;
	UILabel lblCost;
	UISprite bg;
	UISprite titleBg;
	BoxCollider bc;
	Button btnUse;
	Button btnClose;
	List<ToolImage> imageList = new List<ToolImage>();
	List<string> propStringList = new List<string>(new string[]{"attack", "health", "defence", "crit", "hit", "dodge", "toughness"});

	protected override void OnStart(){
		instance = this;
		initUI();
	}

	protected override void OnLaterStart ()
	{
		setLocation(-54, 61, -10);
	}

	void initUI(){
		// Hides the base window's own background and close button, because this popup draws its
		// own board and close button below.
		base.bg.gameObject.SetActive(false);
		base.closeBg.gameObject.SetActive(false);
		bg = UICreate.createUISprite (base.gameObject, "defaultBaseboard0", 0, 0);
		bg.depth = -1;
		bg.name = "Background";
		bg.pivot = UIWidget.Pivot.Top;
		bg.transform.localPosition = new Vector3 (0, 100);
		bg.SetDimensions (355, 348);
		UISprite outerBoard = UICreate.createUISprite (base.gameObject, "defaultBaseboard10", 0, -60);
		outerBoard.SetDimensions (310, 210);
		UISprite innerBoard = UICreate.createUISprite (base.gameObject, "defaultBaseboard6", 0, -16);
		innerBoard.SetDimensions (288, 107);

		lblTitle = UICreate.createLabel(base.gameObject,"资质丹",-26, 65, 100 , 30, 20);
		lblTitle.name = "lblTitle";
		lblTitle.effectStyle = UILabel.Effect.None;
		lblTitle.depth = 2;

		lblPorperty = UICreate.createLabel(base.gameObject,"",-134, 29, 100 , 30, 20);
		lblPorperty.name = "lblPorperty";
		lblPorperty.effectStyle = UILabel.Effect.None;
		lblPorperty.pivot = UIWidget.Pivot.TopLeft;
		lblPorperty.transform.localPosition = new Vector3(-134,29);
		lblPorperty.alignment = NGUIText.Alignment.Center;
		lblPorperty.spacingY = 4;
		lblPorperty.depth = 2;

		lblCost = UICreate.createLabel(base.gameObject,"",-90, -85, 100 , 30, 20);
		lblCost.effectStyle = UILabel.Effect.None;
		lblCost.depth = 2;

		// The collider sits on the cost label so that clicking the cost opens the item detail. Its
		// center and size are set in refreshLabel, after the text is filled.
		bc = lblCost.gameObject.AddComponent<BoxCollider>();
		UIEventListener.Get(bc.gameObject).onClick = ClickDetail;

		lblSate = UICreate.createLabel(base.gameObject,"",-105, -130, 100 , 30, 20);
		lblSate.name = "lblSate";
		lblSate.effectStyle = UILabel.Effect.None;
		lblSate.spacingY = 5;
		lblSate.depth = 2;

		titleBg = UICreate.createUISprite(base.gameObject,"titleBg7",0,67);
		titleBg.SetDimensions(300,33);
		titleBg.depth = 1;

		btnUse = UICreate.createButton(base.gameObject, "使用",0, -200);
		btnUse.setSize(125,60);
		btnUse.onClick = useTalentDrug;
		base.closeBtn.gameObject.SetActive(false);

		btnClose = UICreate.createButton(base.gameObject,"",165, 95);
		btnClose.name = "closeButton";
		btnClose.setSize(73,72);
		btnClose.isClickSound = false;
		btnClose.styleName = "closeButton";
		btnClose.setDepth(2);
		// Closing is done through the menuOpen notification with ACTION_CLOSE, not by calling
		// destroy directly.
		UIEventListener.Get(btnClose.gameObject).onClick = delegate {
			AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam("MasterpieceTalent",0,ModuleParam.ACTION_CLOSE));
		};

		// Fills the labels once at start. Later refreshes come from
		// MasterpieceWindow.refreshTalentDrug.
		refreshLabel();
	}

	void useTalentDrug (GameObject go)
	{
		AppFacade.getInstance ().SendNotification ("sUseTalentDrug");
	}

	void ClickDetail (GameObject go)
	{
		ToolVO vo = new ToolVO ();
		// Opens the detail view for the same item id that refreshLabel prices, tagged as a
		// Material pack item.
		vo = MoreUtil.PackVo ("201300018");
		vo.packType = (int)PackIndex.Material;
		ItemDetailUtil.openDetail(WindowManager._WINDOW_ID.PROP_DETAIL,vo);
	}

	/// <summary>
	/// Reads the drug_used config table. Its row is the act's tier (lvl/10 + 1) minus drug_begin,
	/// column 2 holds the cost and column 3 the maximum uses. Example: lvl 35 with drug_begin 3
	/// gives row 35/10 + 1 - 3 = 1, so the cost comes from drug_used.1.2. The method needs
	/// MasterpieceWindow.currAct and data, so MasterpieceWindow.setData must have run first.
	/// </summary>
	public void refreshLabel(){
		int beginLv = JsonUtil.getInt(MasterpieceUtil.getConfig(),"drug_begin");
		if(lblCost != null){
			int cost = 0;
			// At MAX_LVL or above the +1 is dropped, so the row becomes lvl/10 - drug_begin.
			if(MasterpieceWindow.currAct.lvl < MasterpiecePanel.MAX_LVL)
				cost = JsonUtil.getInt(MasterpieceUtil.getConfig(),"drug_used."+(MasterpieceWindow.currAct.lvl/10 + 1 - beginLv)+".2");
			else
				cost = JsonUtil.getInt(MasterpieceUtil.getConfig(),"drug_used."+(MasterpieceWindow.currAct.lvl/10 - beginLv)+".2");
			lblCost.text = LanUtil.StringProfile(new string[]{"[52360b]"+LanUtil.getValue(110391),ToolUtil.makeMaterialString("201300018",cost,lblCost,2,true)});
			bc.center = new Vector3(100,0);
			bc.size = new Vector3(130,30);
		}

		if(lblTitle != null) {
			int maxUses = 0;
			if(MasterpieceWindow.currAct.lvl < MasterpiecePanel.MAX_LVL)
				maxUses = JsonUtil.getInt(MasterpieceUtil.getConfig(),"drug_used."+(MasterpieceWindow.currAct.lvl/10 + 1 - beginLv)+".3");
			else
				maxUses = JsonUtil.getInt(MasterpieceUtil.getConfig(),"drug_used."+(MasterpieceWindow.currAct.lvl/10 - beginLv)+".3");
			lblSate.text = string.Format("[252922](当前已使用个数:{0}/{1})",MasterpieceWindow.data.drug_used,maxUses);
			// The next tier's limit, at row +2, is appended only while lvl + 10 is still below
			// MAX_LVL.
			if(MasterpieceWindow.currAct.lvl + 10 < MasterpiecePanel.MAX_LVL){
				int nextMaxUses = JsonUtil.getInt(MasterpieceUtil.getConfig(),"drug_used."+(MasterpieceWindow.currAct.lvl/10 + 2 - beginLv)+".3");
				lblSate.text += string.Format("\n下一等阶可使用个数:{0}[-]",nextMaxUses);
			}
		}

		if(lblPorperty != null) lblPorperty.text = getPropText();
	}

	string getPropText(){
		string str = "每颗资质丹永久增加仙器属性:\n";
		bool need = true;
		Dictionary<string,object> map = JsonUtil.getMiniObject(MasterpieceUtil.getConfig(),"drug_attr") as Dictionary<string,object>;
		// Lists the bonus per drug for health, attack and defence from the drug_attr map, labelled
		// by propText(2), (3) and (4). If any of those keys is missing from drug_attr, the indexer
		// throws KeyNotFoundException.
		str = LanUtil.StringProfile(new string[]{"[52360b]",str,"   [06a71e]",propText(2,need),"+",map["health"].ToString(),"\n",propText(3,need),"+",map["attack"].ToString(),"\n",propText(4,need),"+",map["defence"].ToString()});
		str += "[-]";
		return str;
	}

	string propText(int index,bool need)
	{
		// When need is true, the label comes from the language key formed by appending the index,
		// so index 2 reads "104902". When need is false, the label is just a plus sign.
		return need ? LanUtil.getValue("10490"+index):"+" ;
	}

	public override void destroy ()
	{
		// After the base teardown, asks the main window, if it is still open, to show the model it
		// hid before opening this popup.
		base.destroy ();
		if(MasterpieceWindow.instance != null)
			MasterpieceWindow.instance.showModel();
	}
}
