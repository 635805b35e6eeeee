/*
 * Shows the heart upgrade screen: a phase map, a property panel, a two-digit level readout and
 * four skill slots. OnStart builds all the widgets, requests heart info and registers
 * HeartMediator. setData then takes each Proto51403101 message and applies it to the level images,
 * map, arrows, skill states and tip icons. The arrow buttons page the map through phases 1 to 7
 * separately from the level, and setArrowEnable keeps the title and arrow states in step with
 * showPhase. destroy releases the atlas images and skill slots, removes the mediator and unloads
 * two atlas resources.
 */
using UnityEngine;
using Proto;
using System.Collections.Generic;
using AssemblyCSharp;

public class HeartWindow : Window
{
	private SimpleBg bg;
	private UIAtlasSimpleBg title;
	private UIAtlasSimpleBg tensImage;
	private UIAtlasSimpleBg unitsImage;
	private UISprite blackFrame;
	private CustomInlayButton btnLeft;
	private CustomInlayButton btnRight;
	private HeartPropertyPanel heartPropertyPanel;
	private HeartMap heartMap;

	/// <summary>
	/// Static, so every HeartWindow shares the latest message and it is not cleared by destroy;
	/// OnArrowClick redraws the map from it.
	/// </summary>
	public static Proto51403101 data;
	/// <summary>
	/// -1 means no message has been handled yet; setData compares this value with the new level to
	/// tell a level change from the first load or a repeat.
	/// </summary>
	private int lastLvl = -1;

	/// <summary>
	/// Atlas backgrounds that destroy must Clean; every image made with createUIAtlasSimpleBg in
	/// initUI is added here.
	/// </summary>
	private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg> ();
	private List<UIAtlasSimpleBg> skillActiveLblList = new List<UIAtlasSimpleBg>();
	private List<Skill> skillList = new List<Skill> ();
	/// <summary>
	/// Phase currently drawn on the map, kept within 1..7 by the arrows and reset from the level by
	/// setData.
	/// </summary>
	private int showPhase;

	protected override void OnStart ()
	{
		// Widgets are built before the info request and mediator registration, so setData, which
		// writes into them, finds them already created.
		initUI ();
		AppFacade.getInstance ().SendNotification ("sHeartInfo");
		AppFacade.getInstance ().RegisterMediator (new HeartMediator (this));
		setSize (978, 510);
	}

	private void initUI ()
	{
		// Both arrows share OnArrowClick, which tells them apart by comparing the GameObject name
		// with these same strings.
		btnLeft = UICreate.createCustomInlayButton (gameObject, "left_Arrow", "left_Arrow", "left_Arrow", "", 60, -305, OnArrowClick, "MyUISettings", true);
		btnLeft.setDepth (2);
		btnLeft.setSize (33, 56);

		btnRight = UICreate.createCustomInlayButton (gameObject, "right_Arrow", "right_Arrow", "right_Arrow", "", 655, -305, OnArrowClick, "MyUISettings", true);
		btnRight.setDepth (2);
		btnRight.setSize (33, 56);

		heartPropertyPanel = UICreate.create<HeartPropertyPanel> (content, 830, -25, 0);
		heartPropertyPanel.name = "heartPropertyPanel";

		heartMap = UICreate.create<HeartMap> (content, 10, 0, 0);
		heartMap.name = "heartMap";

		bg = UICreate.createSimpleBg (imageContain, UrlManager.GetImagesPath("heart/bg.png"), 499, -325);			
		UIAtlasSimpleBg frame = UICreate.createUIAtlasSimpleBg (bg.gameObject, UrlManager.ModuleAtlasPath("heart", "frame", "uiatlas"), 0, 0, 943, 471);
		frame.depth = 1;
		cleanList.Add(frame);
		UISprite promoteBg = UICreate.createUISprite (content, "promoteBg", 828, -276);
		promoteBg.SetDimensions (278, 466);
		promoteBg.depth = 1;
		UIAtlasSimpleBg tbg = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath("heart", "bb", "uiatlas"), 371, -74, 1, 1);
		tbg.depth = 1;
		cleanList.Add(tbg);
		// Starts on phase image h1; setArrowEnable swaps it to "h" + showPhase.
		title = UICreate.createUIAtlasSimpleBg (tbg.gameObject, UrlManager.ModuleAtlasPath("heart", "h1", "uiatlas"), 0, -1, 1, 1);
		title.depth = 2;
		cleanList.Add(title);

		UIAtlasSimpleBg skillbg = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath("heart", "skill_bb", "uiatlas"), 360, -453, 1, 1);
		skillbg.setSize (600, 102);
		skillbg.depth = 1;
		cleanList.Add (skillbg);

		UIAtlasSimpleBg levelBg = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath("heart", "level", "uiatlas"), 374, -115, 1, 1);
		levelBg.depth = 1;
		cleanList.Add (levelBg);
		// Initial digit images; setLevel replaces both URLs once data arrives.
		tensImage = UICreate.createUIAtlasSimpleBg (levelBg.gameObject, UrlManager.ModuleAtlasPath("heart", "1", "uiatlas"), -41, 0, 1, 1);
		tensImage.depth = 1;
		cleanList.Add(tensImage);
		unitsImage = UICreate.createUIAtlasSimpleBg (levelBg.gameObject, UrlManager.ModuleAtlasPath("heart", "0", "uiatlas"), 0, 0, 1, 1);
		unitsImage.depth = 2;
		cleanList.Add(unitsImage);

		// Four slots spaced 139 apart at x = -208, -69, 70, 209, centred on skillbg; the slot
		// index i later maps skill ids and skill levels to slots.
		for (int i = 0; i < 4; i ++) {
			Skill skill = new Skill(skillbg.gameObject, -208 + 139 * i, i);
			skillList.Add (skill);
		}
	}

	private void OnArrowClick (GameObject go)
	{
		// An unrecognised name leaves showPhase unchanged, but the map is still redrawn from the
		// static data.
		if (go != null) {
			string name = go.name;
			switch (name) {
			case "left_Arrow":
				// The bounds checks keep showPhase within 1..7, matching the arrow enabling in
				// setArrowEnable.
				if (showPhase > 1)
					showPhase--;
				break;
			case "right_Arrow":
				if (showPhase < 7)
					showPhase++;
				break;
			default:
				break;
			}
			heartMap.setMap (data, showPhase);
			setArrowEnable ();
		}
	}

	/// <summary>
	/// Runs after every phase change so the title and arrows follow showPhase; e.g. phase 1 shows
	/// h1 and disables the left arrow, and phase 7 disables the right one.
	/// </summary>
	private void setArrowEnable(){
		title.Url = UrlManager.ModuleAtlasPath ("heart", "h" + showPhase, "uiatlas");
		btnRight.setEnable (showPhase < 7);
		btnLeft.setEnable (showPhase > 1);
	}

	public override void destroy ()
	{
		// The window's own atlas images are released first, then each Skill's, before the mediator
		// is removed and the heart and masterpiece atlases are unloaded; base.destroy runs last.
		foreach (UIAtlasSimpleBg sb in cleanList)
			sb.Clean ();
		cleanList.Clear ();
		if (blackFrame)
			blackFrame = null;
		foreach (Skill skill in skillList)
			skill.dispose ();
		skillList.Clear ();
		AppFacade.getInstance ().RemoveMediator (HeartMediator.NAME);
		LoadManager.getInstance ().removeResource (UrlManager.ModelPath ("masterpiece", "uiatlas"));
		LoadManager.getInstance ().removeResource (UrlManager.ModelPath ("heart", "uiatlas"));
		base.destroy ();
	}

	internal void setData (Proto51403101 msg)
	{
		data = msg;
		// wait is true only when a previous message was handled and its level differs, e.g.
		// lastLvl 12 followed by level 13; the first message (lastLvl -1) or an unchanged level
		// gives false.
		bool wait = (lastLvl != data.level && lastLvl != -1);
		heartPropertyPanel.setData (data, wait);

		// Ten levels per phase: levels 0-9 give phase 1 and 25 gives 3; level 70 gives 8, and at
		// max level one phase is taken off, so it shows 7.
		showPhase = data.level / 10 + 1;
		if (data.is_max_level == 1 && showPhase > 7)
			showPhase--;
		// Without a level change the map always redraws; after one, it redraws only if lastLvl /
		// 10 differs from the new phase, e.g. lastLvl 12 and level 13 compare 1 with 2 and redraw.
		if(!wait || lastLvl / 10 != showPhase)
		    heartMap.setMap (msg, showPhase);
		// Stored only after wait and the map check have used the previous level.
		lastLvl = data.level;
		setLevel ();
		setArrowEnable ();
		setSkillState ();
		refreshHeartSkillTips ();
		// Each entry sets the slot at the same position, so the list may hold at most four
		// entries; a fifth would index past skillList.
		for (int i = 0; i < data.skill_level_list.Count; i ++) {
			skillList[i].setSkillLvl(data.skill_level_list[i]);
		}

	}

	private void setSkillState(){
		// Only turns slots on: a slot activated by an earlier message stays active even if its id
		// is no longer in skill_list.
		for (int i = 0; i < data.skill_list.Count; i ++) {
			// Skill ids are offset from 420000021 to get a slot index: that id gives slot 0 and
			// 420000024 gives slot 3; an id outside that span would index past skillList.
			int index = data.skill_list[i] - 420000021;
			skillList[index].setActive(true);
		}
	}

	private void setLevel ()
	{
		// At max level the displayed level is one less, and the units digit is then replaced by
		// image 10. e.g. level 37 gives tens image 4 and units 7; max level 70 gives lvl 69, tens
		// 7 and units image 10.
		int lvl = (data.is_max_level == 1) ? data.level - 1 : data.level;
		tensImage.Url = UrlManager.ModuleAtlasPath ("heart", (lvl / 10 + 1).ToString(), "uiatlas");
		unitsImage.Url = UrlManager.ModuleAtlasPath ("heart", (lvl % 10).ToString(), "uiatlas");
		if (data.is_max_level == 1)
			unitsImage.Url = UrlManager.ModuleAtlasPath ("heart", 10.ToString(), "uiatlas");
	}

	internal void setSkillData (Proto51403102 msg)
	{
		// Skill detail data goes straight to the HeartSkillWindow singleton; this window keeps
		// none of it.
		HeartSkillWindow.getInstance().setData(msg);
	}

	internal void upgradeSkill ()
	{
		heartPropertyPanel.rUpgrade ();
	}

	internal void refreshHeartSkillTips(){
		// The loop is bounded by both lists, so extra levels are ignored; a slot shows its tip
		// only below level 20, and showTips also checks the tip status.
		for (int i = 0; i < data.skill_level_list.Count && i < skillList.Count; i ++) {
			int maxLevel = 20;
			skillList[i].showTips(data.skill_level_list[i] == maxLevel);
		}
	}

	/// <summary>
	/// One clickable skill slot: a grid background with a collider, an icon whose image depends on
	/// the active state, and either lbl or the name image, depending on that same state.
	/// </summary>
	public class Skill{
		private int index;
		private UIAtlasSimpleBg skill;
		private UIAtlasSimpleBg lbl;
		private UIAtlasSimpleBg name;
		private bool active;
		private UISprite tipsSprite;
		private UILabel lblSkillInfo;
		/// <summary>
		/// Atlas images released by dispose; lblSkillInfo is not in this list.
		/// </summary>
		private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg> ();

		public Skill(GameObject p, int x, int index){
			this.index = index;
			UIAtlasSimpleBg bg = UICreate.createUIAtlasSimpleBg (p.gameObject, UrlManager.ModuleAtlasPath("heart", "skill_grid", "uiatlas"), x, 7, 1, 1);
			bg.depth = 2;
			cleanList.Add(bg);
			// The collider is sized to the grid background, so a click anywhere on it reaches
			// openSkillPanel through UIEventListener.
			BoxCollider boxCollider = bg.gameObject.AddComponent<BoxCollider>();
			boxCollider.size = new Vector3(bg.width, bg.height);
			UIEventListener.Get(boxCollider.gameObject).onClick = openSkillPanel;

			skill = UICreate.createUIAtlasSimpleBg (bg.gameObject, UrlManager.ModuleAtlasPath("heart", "s" + (index + 1) + "g", "uiatlas"), 0, 0, 1, 1);
			skill.depth = 3;
			cleanList.Add(skill);
			// lbl and name sit at the same spot (0, -44); setActive shows exactly one of them, and
			// name starts hidden.
			lbl = UICreate.createUIAtlasSimpleBg (bg.gameObject, UrlManager.ModuleAtlasPath("heart", "lbl" + (index + 1), "uiatlas"), 0, -44, 1, 1);
			lbl.depth = 2;
			cleanList.Add(lbl);
			name = UICreate.createUIAtlasSimpleBg (bg.gameObject, UrlManager.ModuleAtlasPath("heart", "s" + (index + 1) + "_name", "uiatlas"), 0, -44, 1, 1);
			name.depth = 2;
			name.gameObject.SetActive (false);
			cleanList.Add(name);

			lblSkillInfo = UICreate.createLabel (bg.gameObject, "", 0, 0, 100, 30, 20);
			lblSkillInfo.pivot = UIWidget.Pivot.Bottom;
			lblSkillInfo.transform.localPosition = new Vector3 (0, -35, 0);
			lblSkillInfo.fontSize = 18;
			lblSkillInfo.overflowMethod = UILabel.Overflow.ResizeFreely;
			lblSkillInfo.SetDimensions (200, 50);
		}

		public void setSkillLvl(int lvl){
		}

		private void openSkillPanel(GameObject go){
			// Passes the slot index and the active flag last set by setActive; active stays false
			// until setSkillState turns the slot on.
			HeartSkillWindow.getInstance().showWindow(index, active);
		}

		public void dispose(){
			foreach (UIAtlasSimpleBg sb in cleanList)
				sb.Clean ();
			cleanList.Clear ();
		}

		public void setActive(bool active){
			this.active = active;
			// The icon tag is "s" plus the slot number, with "g" appended when inactive: index 2
			// gives "s3" when active and "s3g" otherwise, the same image the constructor loads.
			string tag = "s" + (index + 1) + (active ? "" : "g");
			skill.Url = UrlManager.ModuleAtlasPath("heart", tag, "uiatlas");
			lbl.gameObject.SetActive (!active);
			name.gameObject.SetActive (active);
		}

		internal void showTips (bool isMaxLvl)
		{
			// Tip status is looked up at 1051 plus the slot index, so slots 0-3 read entries
			// 1051-1054.
			int funcId = 1051 + index;
			bool isShow = TipsIconVo.tipsStatue[funcId] != 0 && !isMaxLvl;
			if(isShow){
				// The sprite is created once and reused, so repeated calls don't stack icons;
				// hiding it destroys the sprite and clears the field so the next show recreates
				// it.
				if(tipsSprite == null){
					tipsSprite = UICreate.createUISprite (skill.gameObject, "tipsIcon", 21, 20);			
					tipsSprite.name = "tipsSprite";
					tipsSprite.depth = 3;
				}
			}else{
				if(tipsSprite != null){
					Destroy(tipsSprite.gameObject);
					tipsSprite = null;
				}
			}
		}
	}
}
