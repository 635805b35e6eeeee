/*
 * A list cell that shows one talisman: `createChildren` builds its background, head, name, "can
 * activate" flag and quality badge sprites, and `setData` fills them from a `TalismanVo` plus the
 * talisman config. The static `TalismanData.selectItem` holds the single selected cell across all
 * cells. Clicking a cell moves that selection and sends a "ClickTalisman" notification. `clean`
 * releases the sprites.
 */
using UnityEngine;
using AssemblyCSharp;


public class TalismanItem : DragListCell
{
	private UIAtlasSimpleBg itemBg;
	private UIAtlasSimpleBg itemHead;
	private UIAtlasSimpleBg itemName;
	private UIAtlasSimpleBg activityFlag;

	private UIAtlasSimpleBg qualityBg;
	private UILabel qualityLabel;
		
	private TalismanVo data;
			
	protected override void createChildren()
	{
		onClick = OnAllClick;
		base.createChildren ();

		itemBg = UICreate.createUIAtlasSimpleBg(gameObject,"",0,0,264,114,0);
		itemBg.depth = 0;

		itemHead = UICreate.createUIAtlasSimpleBg(gameObject,"",-76,0,1,1,0);
		itemHead.depth = 1;

		itemName = UICreate.createUIAtlasSimpleBg(gameObject,"",70,0,144,32,0);
		itemName.depth = 2;

		activityFlag = UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("talisman","canActivity","uiatlas") ,65,0,108,80,0);
		activityFlag.depth = 5;
		activityFlag.gameObject.SetActive(false);

		qualityBg = UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("talisman","qualityBg","uiatlas") ,180,0,56,128,0);
		qualityBg.depth = 2;
		qualityBg.gameObject.SetActive(false);

		// The quality label is resized to 35x80 and moved to x=177, over the badge background at
		// x=180. Both are hidden until this cell is selected.
		qualityLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
		qualityLabel.pivot = UIWidget.Pivot.Center;
		qualityLabel.name = "qualityLabel";
		qualityLabel.color = new Color32 (255,217,116,255);
		qualityLabel.fontSize = 24;
		qualityLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
		qualityLabel.SetDimensions(35,80);
		qualityLabel.transform.localPosition = new Vector3(177f,0);
		qualityLabel.depth = 3;
		qualityLabel.gameObject.SetActive(false);
	}

	void OnAllClick(GameObject go) {
		// Clicking the cell that is already selected does nothing, so no repeat notification is
		// sent.
		if (TalismanData.selectItem == this) return;

		// Deselect the previous cell first so only one cell shows the select background and
		// quality badge.
		if (TalismanData.selectItem != null) TalismanData.selectItem.selected (false);
		TalismanData.selectItem = this;
		selected(true);

		AppFacade.getInstance().SendNotification("ClickTalisman",data);

		// Both star markers are reset to -1 on every change of selection.
		TalismanData.lastRankStar = -1;
		TalismanData.lastQualityStar = -1;
	}
		
	protected override void setData(object obj)
	{
		base.setData (obj);
		// `obj` must be a `TalismanVo`; the lines below read `data` without a null check.
		data = obj as TalismanVo;

		// Upgraded talismans show their rank level, others their quality level.
		if (data.isUpgrade) {
			qualityLabel.text = TalismanData.GetLvlName(data.rankLvl,data.isUpgrade);				
		} else {
			qualityLabel.text = TalismanData.GetLvlName(data.qualityLvl,data.isUpgrade);				
		}

		// The config key joins id and rank grade, e.g. id 3 with `rankGrade` 2 reads "3.srcId.2".
		// The result is written back into the shared `data` object.
		data.srcId = JsonUtil.getString(TalismanData.getConfig(),data.id+".srcId."+data.rankGrade);
		data.skillId = JsonUtil.getInt(TalismanData.getConfig(),data.id+".skillId");

		itemName.Url = UrlManager.ModuleAtlasPath("talisman","name_"+data.id+"L","uiatlas");
		itemHead.Url = UrlManager.ModuleAtlasPath("talisman",data.srcId,"uiatlas");
		// The head was created at 1x1, so it takes the sprite's own size here.
		itemHead.MakePixelPerfect();

		// States 0 and 2 look the same greyed out; only state 2 also shows the activity flag.
		if (data.activityState == 0) {
			//未激活
			itemBg.Url = UrlManager.ModuleAtlasPath("talisman","unActivityBg","uiatlas");
			itemName.setGray(true);
			itemHead.setGray(true);
		}else if (data.activityState == 1) {
			//激活
			if (TalismanData.selectItem == this) itemBg.Url = UrlManager.ModuleAtlasPath("talisman","selectBg","uiatlas");
			else itemBg.Url = UrlManager.ModuleAtlasPath("talisman","activityBg","uiatlas");
			itemName.setGray(false);
			itemHead.setGray(false);
		}else if (data.activityState == 2) {
			//可视
			itemBg.Url = UrlManager.ModuleAtlasPath("talisman","unActivityBg","uiatlas");
			itemName.setGray(true);
			itemHead.setGray(true);
		}
		activityFlag.gameObject.SetActive(data.activityState == 2);

		// While nothing is selected, the first cell to receive data becomes the selection and
		// announces it.
		if (TalismanData.selectItem == null) {
			//第一次初始化
			TalismanData.selectItem = this;
			TalismanData.selectItem.selected(true);

			AppFacade.getInstance().SendNotification("ClickTalisman",data);
		}

		if (TalismanData.selectItem == this) {
			qualityBg.gameObject.SetActive(true);
			qualityLabel.gameObject.SetActive(true);
		}
	}

	public override void selected( bool s) {
		base.selected (s);

		// On deselect, only state 1 gets the active background; states 0 and 2 get the inactive
		// one.
		if (s) {
			itemBg.Url = UrlManager.ModuleAtlasPath("talisman","selectBg","uiatlas");
			qualityBg.gameObject.SetActive(true);
			qualityLabel.gameObject.SetActive(true);
		} else {
			if (data.activityState == 1) {
				itemBg.Url = UrlManager.ModuleAtlasPath("talisman","activityBg","uiatlas");
			}else itemBg.Url = UrlManager.ModuleAtlasPath("talisman","unActivityBg","uiatlas");

			qualityBg.gameObject.SetActive(false);
			qualityLabel.gameObject.SetActive(false);
		}
	}

	public override void clean()
	{
		base.clean ();


		// Each field is nulled after `Clean`, so a second `clean` call skips it.
		if (itemBg != null) {
			itemBg.Clean();
			itemBg = null;
		}

		if (itemHead != null) {
			itemHead.Clean();
			itemHead = null;
		}

		if (itemName != null) {
			itemName.Clean();
			itemName = null;
		}

		if (activityFlag != null) {
			activityFlag.Clean();
			activityFlag = null;
		}

		if (qualityBg != null) {
			qualityBg.Clean();
			qualityBg = null;
		}
	}
}
