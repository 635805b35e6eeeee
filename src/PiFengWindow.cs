/*
 * Window for the PiFeng feature. On start it builds its panel, model and carving buttons,
 * registers PiFengMediator and requests data with "sPiFengInfo". Server data arrives through
 * setData, rUpgrade and rWear. These rebuild the static currAct from the reply's shape, level and
 * degree, then refresh the panel, model and level label. currAct, clothInfo and showSoulTips are
 * static, so they are shared beyond this instance; destroy clears only clothInfo.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
public class PiFengWindow : Window {
	private SimpleBg bg;
	private SimpleBg frame;
	public PiFengPanel pifengPanel;
	public PiFengModel pifengModel;
	public static Proto51401720 data;
	public static ProtoFairyAct currAct;
	private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg> ();
	public static List<ClothInsertInfo> clothInfo;
	private static PiFengWindow instance;
	UIAtlasSimpleBg btnCarving1, btnCarving2;
	UILabel lblQuality;
	public static bool showSoulTips = false;
	UISprite tipsSprite1;

	public static PiFengWindow GetInstance ()
	{
		if (instance == null)
			instance = new PiFengWindow ();
		return instance;
	}

	protected override void OnStart ()
	{
		gameObject.name = "PiFeng";
		// instance is set to the live window here, so GetInstance returns it afterwards.
		instance = this;
		initUI ();
		AppFacade.getInstance ().RegisterMediator (new PiFengMediator (this));
		setSize (978, 510);
		AppFacade.getInstance ().SendNotification ("sPiFengInfo");
	}
	
	void initUI ()
	{
		pifengPanel = UICreate.create<PiFengPanel> (content, 830, -25, 0);
		pifengPanel.name = "cloakPanel";
		
		pifengModel = UICreate.create<PiFengModel> (content, 0, 0, 0);
		pifengModel.name = "cloakModel";
		
		UISprite baseboard = UICreate.createUISprite (gameObject, "defaultBaseboard10", 502, -330);
		baseboard.SetDimensions (930, 480);
		bg = UICreate.createSimpleBg (imageContain, UrlManager.GetImagesPath ("pifeng/bg_pifeng.png"), 360, -330, 0, 0, 0);
	
		UISprite baseboard1 = UICreate.createUISprite (gameObject, "promoteBg", 825, -331);
		baseboard1.SetDimensions (285, 480);
		baseboard1.depth=1 ;

		SimpleBg pibottomBg = UICreate.createSimpleBg (imageContain, UrlManager.GetImagesPath ("pifeng/pifeng_bottom.png"), 350, -356, 0, 0, 0);
		
		UIAtlasSimpleBg star = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("pifeng", "star_bg", "uiatlas"), 119f, -164f, 1, 1);
		star.depth = 1;
		cleanList.Add (star);
		
		UIAtlasSimpleBg lvName = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("pifeng", "name_bg", "uiatlas"), 71f, -121f, 1, 1);
		lvName.depth = 1;
		cleanList.Add (lvName);

		lblQuality = UICreate.createLabel (gameObject,"",98,-216,100,30,20);
		lblQuality.name = "lblQuality";
		lblQuality.fontSize = 24;
		lblQuality.overflowMethod = UILabel.Overflow.ShrinkContent;
		lblQuality.alignment = NGUIText.Alignment.Center;
		lblQuality.SetDimensions(42,95);
		lblQuality.depth=3;

		// Both carving images sit at the same spot. btnCarving2 draws above btnCarving1 and stays
		// disabled until the level reaches 20.
		btnCarving1 = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("pifeng", "carving_1", "uiatlas"), 72f, -480f, 1, 1);
		btnCarving1.depth = 1;
		btnCarving2 = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("pifeng", "caving_2", "uiatlas"), 72f, -480f, 1, 1);
		btnCarving2.depth = 2;
		btnCarving2.enabled=false;
		// Only btnCarving1 gets a collider, sized to its own width and height, so clicks go to it
		// whichever image is showing.
		BoxCollider box = btnCarving1.gameObject.AddComponent<BoxCollider> ();
		box.size = new Vector3 (btnCarving1.width, btnCarving1.height);
		UIEventListener.Get (box.gameObject).onClick = (GameObject go) => {
			// Below level 10 a click only shows a message. From level 10 on, it opens the
			// PiFengCarving module.
			if (PiFengWindow.currAct.lvl < 10) {
				OperateAlert.getInstance ().show (LanUtil.getValue(112403));
				return;
			}
			AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("PiFengCarving",0));
		};
	}

	internal void ShowCarvingTips()
	{
		// The tip sprite is created lazily and destroyed when tips are off, so repeated calls
		// never stack sprites.
		if (showSoulTips) {
			if (tipsSprite1 == null)
			{
				tipsSprite1 = UICreate.createUISprite(btnCarving1.gameObject, "tipsIcon", 28, 31);
				tipsSprite1.name = "tipsSprite1";
				tipsSprite1.depth = 2;
				tipsSprite1.SetDimensions(24, 24);
			}
		}
		else {
			if (tipsSprite1 != null) {
				Destroy (tipsSprite1.gameObject);
				tipsSprite1 = null;
			}
		}
	}
	
	public override void destroy ()
	{
		// Only the atlas images added to cleanList are cleaned here.
		foreach (UIAtlasSimpleBg a in cleanList)
			a.Clean ();
		cleanList.Clear ();
		AppFacade.getInstance ().RemoveMediator ("PiFengMediator");
		LoadManager.getInstance ().removeResource (UrlManager.ModelPath ("masterpiece", "uiatlas"));
		LoadManager.getInstance ().removeResource (UrlManager.ModelPath ("artifact", "uiatlas"));
		LoadManager.getInstance ().removeResource (UrlManager.ModelPath ("pifeng", "uiatlas"));
		base.destroy ();
		// clothInfo is the insert list taken from the last reply, so Clear empties that list
		// itself.
		if (clothInfo != null)
			clothInfo.Clear ();
	}
	
	internal void setData (object body)
	{
		// The body must be a Proto51401720; anything else makes each cast null and throws.
		ProtoFairyAct fa = new ProtoFairyAct ();
		fa.id = (body as Proto51401720).shape;
		fa.lvl = (body as Proto51401720).lvl;
		fa.process = (body as Proto51401720).degree;
		clothInfo = (body as Proto51401720).insert;
		currAct = fa;
		if (currAct.lvl >= 20&&btnCarving2.enabled ==false) {
			btnCarving2.enabled=true;
		}
		pifengPanel.setData (currAct, true);
		lblQuality.text = PiFengUtil.getLvlString (currAct.lvl);
		pifengModel.loadModel (0);
		pifengModel.setText();
		ShowCarvingTips ();
		// updateUI becomes true once the first data arrives and is not reset in this class.
		if (!updateUI)
			updateUI = true;
	}
	
	public bool updateUI = false;
	
	//升级成功
	internal void rUpgrade (Proto51401721 obj)
	{
		ProtoFairyAct fa = new ProtoFairyAct ();
		fa.id = obj.shape;
		fa.lvl = obj.lvl;
		fa.process = obj.degree;
		// The old level is kept to detect a level-up to a multiple of 10. For example, going from
		// 19 to 20 below MAX_LVL loads model 20/10+1 = 3, while at or above MAX_LVL the index is
		// lvl/10.
		int oldAmount = currAct.lvl;
		currAct = fa;
		if (oldAmount < fa.lvl&& fa.lvl % 10 == 0) {
			currAct = fa;
			int count = fa.lvl < PiFengPanel.MAX_LVL ? fa.lvl / 10 + 1 : fa.lvl / 10;
			pifengModel.loadModel (count);
		}
		// Unlike setData, this does not update clothInfo.
		pifengPanel.setData (currAct, true);
		pifengModel.setText();
		if (currAct.lvl >= 20&&btnCarving2.enabled ==false) {
			btnCarving2.enabled=true;
		}
		lblQuality.text = PiFengUtil.getLvlString (fa.lvl);
	}
	
	internal void rWear (int id)
	{
		// The worn id is stored before setText refreshes the model's text.
		pifengModel.wearId = id;
		pifengModel.setText ();
		
	}
	
	internal void showModel ()
	{
		pifengModel.showModel ();
	}
	
	internal void hideModel ()
	{
		pifengModel.hideModel ();
	}


}
