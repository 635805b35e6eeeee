/*
 * Builds the exit confirmation window: background panels, a title, a prompt, confirm and cancel
 * buttons, and a row of five icons for the next day's login gifts. OnStart sets up the base window
 * and calls InitUI, which builds everything into content. Confirm calls SDKInterface.Exit and then
 * closes the window; cancel only closes it. destroy unloads the background image and cleans each
 * icon before the base teardown, then clears the static instance so getInstance builds a fresh
 * window next time.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using ProtoBuf;

public class ExitTipsPopup : Window
{
	public static ExitTipsPopup instance;
	private UISprite title;

	private SimpleBg mm;
	private ToolImage[] tool;
	/// <summary>
	/// Running horizontal position of the next icon; getX resets it and the icon loop advances it.
	/// </summary>
	private int x = 163;
	protected override void OnStart ()
	{
		base.OnStart ();
		base.bg.spriteName = "defaultBaseboard0";
		this.setSize(598, 266);
		InitUI();
	}

	private void InitUI(){
		UISprite up1 = UICreate.createUISprite(content,"defaultBaseboard10",324, -66 - 9);
		up1.SetDimensions(500, 140); 

		mm = UICreate.createSimpleBg(content,UrlManager.GetImagesPath("others/exitTipsBg.png"),40,-64,448,400,0);
		mm.depth = 1; 
		
		title = UICreate.createUISprite(content,"titleBg1",340,18);
		title.SetDimensions(280, 30);
		UILabel backLabel = UICreate.createLabel(title.gameObject,"退出游戏",-40,0,100,30,20);
		backLabel.fontSize = 20;

		UILabel label = UICreate.createYellowLabel(content,LanUtil.getValue(38),180,-32,100,30,20);

		label.depth = 2;
		label.fontSize = 23;

		Button  queding = UICreate.createButton(content,LanUtil.getValue(39),240, -176, 105, 52, 22 );
		queding.setDepth(2);
		queding.onClick = (go) =>{
			SDKInterface.Exit();
			destroy();
		};


		Button quxiao = UICreate.createButton(content,LanUtil.getValue(40),412, -176, 105, 52, 22 );
		quxiao.setDepth(2);
		quxiao.onClick = (go) =>{
			destroy();
		};

	
		// Five icons read itemList[0] to itemList[4], so the gift list needs at least five entries
		// or indexing throws.
		tool = new ToolImage[5];
		List<TipsItem> itemList = LoginGiftDataCenter.GetNextDayGifts();
		getX(tool.Length);
		for (int i = 0; i < tool.Length; ++i) {
			tool[i] = UICreate.create<ToolImage>(content,x,-90,0);
			tool[i].name = i.ToString();
			tool[i].setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
			tool[i].setPackImageDepth(2);
			TipsItem item = itemList[i];
			ToolVO vo2;
			// Ids below 4 use an image from the toolIcon atlas with colour 4. Other ids are built
			// by MoreUtil.PackVo and marked as Cell_Prop cells.
			if(item.id < 4){
				vo2 = new ToolVO();
				vo2.url = UrlManager.ModuleAtlasPath("toolIcon",item.id.ToString(),"uiatlas");
				vo2.color = 4;
			}else{
				vo2 = MoreUtil.PackVo(item.id.ToString());
				tool[i].cellType = CellType.Cell_Prop;
			}
			// In both branches the type comes from the pack config key formed as the id followed
			// by ".type".
			vo2.type = JsonUtil.getInt(PackConfig.getConfig(), item.id + ".type");
			vo2.counts = item.amount;
			vo2.bind = item.extra_1;
			tool[i].Value = vo2;
			
			if(item.is_special == 1) UICreate.createEffect(tool[i].gameObject, UrlManager.ModelPath("GUI_qianghua_gold","effects/equipEffect"),0,0,0);
			// Icons step 88 units apart. With five icons getX gives 164, so the icons sit at 164,
			// 252, 340, 428 and 516, centred on 340 like the title.
			x += 45 + 43;
		}

	}


	void getX(int iconCount){
		// Offsets the start by 44 per icon, half the 88 step, so the row is centred at 384 minus
		// 44.
		x = 384 - iconCount * 44;
	}
	
	public override void destroy ()
	{
		if (title != null) {
			title = null;
		}

		if (mm != null) {
			mm.Unload();
			mm = null;
		}
		if(tool != null){
			for (int i = 0; i < tool.Length; i++) {
				if(tool[i] != null){
					tool[i].Clean();
					tool[i] = null;
				}
			}
			tool = null;
		}
		base.destroy ();
		instance = null;
	}

	/// <summary>
	/// OnStart, inherited from Window, builds the UI once the component is added.
	/// </summary>
	public static ExitTipsPopup getInstance ()
	{
		if (instance == null) {
			GameObject obj = new GameObject ();
			instance = obj.AddComponent<ExitTipsPopup> ();
		}
		return instance;
	}
}
