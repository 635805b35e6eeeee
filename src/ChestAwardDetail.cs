/*
 * Popup that previews the rewards of one star chest in a chapter and lets the player claim them.
 * getInstance lazily creates one shared window, and showWindow fills in the chest type, chapter,
 * title and reward icons. Start then builds the frame, the claim button and the close button.
 * showWindow may run before Start, so the title and the button's gray state are stored in fields
 * and applied when initUI runs. Claiming sends two notifications and closes the window.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using AssemblyCSharp;

/**
 * 奖励预览
 */ 
public class ChestAwardDetail : BasePanel {

	private string titleStr;
	private UILabel lblTitle;
	private UISprite bg;
	private UISprite titleBg;
	private UISprite fillBg;
	private Button btnGetAward;
	
	private Button btnClose;
	public int type;
	public int chapter;
	
	private List<ToolImage> imageList = new List<ToolImage>();
	
	/// <summary>
	/// Stored so that a claim button built later in initUI takes the gray state set by showWindow.
	/// </summary>
	private bool gray = false;
	private static ChestAwardDetail instance;

	
	private void Start() {
		initUI();
	}

	private void initUI() {
		name = "LevelDetail";
		bg = UICreate.createUISprite(gameObject,"defaultBaseboard0");
		bg.depth = -1;
		bg.name = "Background";
		bg.pivot = UIWidget.Pivot.Top;
		bg.transform.localPosition = new Vector3(0,78);
		bg.SetDimensions(412,236);
		
		lblTitle = UICreate.createLabel(gameObject,"",-54,30,100,30,20);
		lblTitle.name = "lblTitle";
		lblTitle.effectStyle = UILabel.Effect.None;
		lblTitle.depth = 2;
		
		
		titleBg = UICreate.createUISprite(gameObject,"titleBg1",0,30);
		titleBg.SetDimensions(300,33);
		titleBg.depth = 1;
		
		fillBg = UICreate.createUISprite(gameObject,"defaultBaseboard10",0,-12);
		fillBg.SetDimensions(367,144);
		
		
		btnGetAward = UICreate.createButton(gameObject,LanUtil.getValue(102501),-7,-116,125,60,24);
		btnGetAward.setSize(105,50);
		btnGetAward.onClick = getAward;
		// Applies a gray state that showWindow set before Start ran.
		if (gray) btnGetAward.SetBtnGray(gray);
		
		btnClose = UICreate.createButton(gameObject, "", 200,80,125,60);
		btnClose.gameObject.name = "closeButton";
		btnClose.setSize(73,72);
		btnClose.isClickSound = false;
		btnClose.styleName = "closeButton";
		btnClose.setDepth(2);
		UIEventListener lisClose = UIEventListener.Get(btnClose.gameObject);
		lisClose.onClick = delegate(GameObject go) {
			dispose();
		};
	
		updateLabel();
		
	}
	
	private void getAward(GameObject go) {
		// Sends the chapter and the star count tied to the chest (type*4+8), then asks for the
		// chapter's dungeon data again before closing.
		AppFacade.getInstance().SendNotification("sGetZhanyaoAward",new List<int>() {chapter,type*4+8});
		AppFacade.getInstance().SendNotification("sFubenZhanyao",chapter);
		dispose();
	}


	private void updateLabel() {
		if (lblTitle != null) {
			lblTitle.text = titleStr;
		}
		
	}

	/**
	 * 显示数据
	 * @param type 宝箱类型
	 * @param chapter 章节
	 */ 
	public void showWindow(int type,int chapter,bool gray = true) {
		// type selects a star threshold of 4*type+8: type 0 gives 8 stars, type 1 gives 12 and
		// type 2 gives 16. This threshold is used for the title and the config key.
		this.type = type;
		this.chapter = chapter;
		this.gray = gray;
		// The button exists only if Start has already run. Otherwise initUI applies the stored
		// gray flag.
		if (btnGetAward != null) btnGetAward.SetBtnGray(gray);
		
		titleStr = string.Format(LanUtil.getValue(108029),4*type+8);
		// Reads the config path "star_award.<chapter>.<stars>". Each entry is expected to be a
		// list of [item id, count, bind].
		List<object> awardsData = JsonUtil.getMiniObject(FuBenZhanyaoWindow.configData,"star_award."+chapter+"."+(4*type+8)) as List<object>;
		
		// Removes the icons from an earlier call so that reusing the window does not stack icons.
		foreach (ToolImage image in imageList) {
			Destroy(image.gameObject);
		}
		imageList.Clear();
		for (int i = 0;i < awardsData.Count;i ++){
			List<object> data = awardsData[i] as List<object>;
			ToolVO _vo = MoreUtil.getVoById(Convert.ToString(data[0]));
			_vo.counts = Convert.ToInt32(data[1]);
			_vo.bind = Convert.ToInt32(data[2]);
			ToolImage image = UICreate.create<ToolImage>(gameObject,0f,0f,0f);
			image.name = "image"+i;
			image.setSize(PackUtil.packImageWidth,PackUtil.packImageHeight);
			// Icons go in one row, 90 units apart, starting at x = -135 (-135, -45, 45, 135 for
			// four rewards).
			image.setLocation(-135 + i*90,-35f,0f);
			image.setPackImageDepth(3);
			image.cellType = (int)ToolCustomizeCell.cCellType.TYPE_ITEM;
			image.Value = _vo;
			imageList.Add(image);
		}
		
		updateLabel();
	}


	/**
	 * 销毁
	 */ 
	public override void dispose() {
		if (this != null) Destroy(gameObject);
		foreach (ToolImage image in imageList) {
			Destroy(image.gameObject);
		}
		imageList.Clear();
		base.dispose();
	}
	
	/// <summary>
	/// Lazily creates the shared window under the window UI root at (200,-43), with its own panel
	/// placed at a new popup depth.
	/// </summary>
	public static ChestAwardDetail getInstance() {
		if (instance == null) {
			instance = UICreate.create<ChestAwardDetail>(DataUtils.getWindowUIGo,0f,0f,0f);
			instance.name = "LevelDetail";
			instance.transform.localPosition = new Vector3(200,-43);
			UIPanel up = instance.gameObject.AddComponent<UIPanel>();
			up.depth = PopupUtil.getNewDepth();
		}
		return instance;
	}
}
