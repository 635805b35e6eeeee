/*
 * Builds a fixed-size hunter screen from a full background image and five clickable sprites whose
 * atlas loads asynchronously. OnStart sizes the window, and OnLaterStart then runs InitUI. InitUI
 * requests the atlas and draws the background at once, but the sprites are created only later, in
 * InitBtn, when the load completes. Each sprite click either opens a tips panel or sends a facade
 * notification, so the window holds no game state of its own. destroy releases an atlas resource
 * before the base teardown.
 */
using System;
using UnityEngine;
using AssemblyCSharp;

public class HunterWindow: Window
{
	private UIAtlas atlas = null;
	private Button btnRank;
	private Button btnAward;
	private Button btnRule;
	private Button btnShop;
	private Button btnEnter;
	
	private SimpleBg centerBg;

	private UISprite rule;
	private UISprite enter;
	private UISprite rank;
	private UISprite award;
	private UISprite shop;

	protected override void OnStart()
	{
		base.OnStart();
		this.setSize(1085, 586);
	}

	protected override void OnLaterStart()
	{
		base.OnLaterStart ();
		this.InitUI();
	}

	/// <summary>
	/// Load-complete callback for the atlas request made in InitUI. It runs after InitUI has
	/// returned, so every sprite field stays null until then. Each sprite is placed at fixed
	/// content coordinates with depth 1, above the depth-0 background.
	/// </summary>
	private void InitBtn(LoadParam param)
	{
		atlas = param.uiatlas;
		
		// Only this sprite opens a tips panel. Its title and body come from language keys, and the
		// title is wrapped in colour tags.
		this.rule = UICreate.createUISprite (content, "rule", 70f, -514f, (go) => {
			TipsPanel.getInstance ().ShowWindow ("[044d83]" + LanUtil.getValue (111100) + "[-]", LanUtil.getValue (110273), 526, 273, 20, 0, 0, true);
		}, atlas);
		rule.SetDimensions (86, 24);
		rule.depth = 1;
		rule.name = "rule";
		rule.MakePixelPerfect();
		
		// Entering sends a facade notification with no body; the other three open their modules
		// through menuOpen with ACTION_AUTO.
		this.enter = UICreate.createUISprite (content, "enter", 700f, -492f, (go) => {
			AppFacade.getInstance ().SendNotification ("sEnterHunter");
		}, atlas);
		enter.SetDimensions (108, 112);
		enter.depth = 1;
		enter.name = "enter";
		enter.MakePixelPerfect();
		
		this.rank = UICreate.createUISprite (content, "rank",  800f, -492f, (go) => {
			AppFacade.getInstance().SendNotification ("menuOpen", new ModuleParam(ModuleName.HunterRank, 0, ModuleParam.ACTION_AUTO));
		}, atlas);
		rank.SetDimensions (108, 112);
		rank.depth = 1;
		rank.name = "rank";
		rank.MakePixelPerfect();
		
		this.award = UICreate.createUISprite (content, "award", 1000f, -492f, (go) => {
			AppFacade.getInstance ().SendNotification ("menuOpen",new ModuleParam(ModuleName.HunterAward, 0, ModuleParam.ACTION_AUTO));
		}, atlas);
		award.SetDimensions (108, 112);
		award.depth = 1;
		award.name = "award";
		award.MakePixelPerfect();
		
		this.shop = UICreate.createUISprite (content, "shop",  900f, -492f, (go) => {
			AppFacade.getInstance().SendNotification ("menuOpen",new ModuleParam(ModuleName.HunterShop, 0, ModuleParam.ACTION_AUTO));
		}, atlas);
		shop.SetDimensions (108, 112);
		shop.depth = 1;
		shop.name = "shop";
		shop.MakePixelPerfect();
	}
	
	private void InitUI()
	{
		LoadManager.getInstance().LoadModuleResource(UrlManager.ModuleAtlasPath("Hunter", "", "uiatlas").Replace("?", ""), 
		                                             new LoadRequest.DownCompleteDelegate(this.InitBtn), null, null, null, 2);

		// Negating the window's local position places the background at the parent's origin rather
		// than the window's. At 1125x626 it is 40 pixels larger on each axis than the 1085x586
		// size set in OnStart.
		this.centerBg = UICreate.createSimpleBg(this.gameObject, UrlManager.GetImagesPath("faction/hunterBg.png"), -(int)this.gameObject.transform.localPosition.x, 
				-(int)this.gameObject.transform.localPosition.y, 1125, 626, 0);
		this.centerBg.depth = 0;
		this.centerBg.name  =  "centerBg";
		
		if (this.closeBtn != null)
			this.closeBtn.gameObject.SetActive (false);
			
	}
	
	private void onChargeClick(GameObject go)
	{
	}

	public override void destroy ()
	{
		LoadManager.getInstance().removeResource(UrlManager.ModelPath(ModuleName.Hunter, "uiatlas"));
		base.destroy ();
	}
}
