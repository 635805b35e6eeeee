/*
 * Provides a singleton popup that describes a fight-soul mastery tier. OnStart sets up the panel,
 * makes a click on the parent object close the window when a parent exists, and builds the labels
 * through initUI. initUI's final setUI call replaces the placeholder texts using type and the
 * upgrade_add_rate entries of FightSoulUtil.config. showWindow only stores type and calls show, so
 * the text reflects type as it stood when OnStart ran.
 */
using AssemblyCSharp;
using UnityEngine;

public class FightSoulMasterWindow : Window
{
	public static FightSoulMasterWindow instance;

	private UISprite bgSprite;

	private UISprite bgImage;

	private UILabel desLabel;

	private UILabel itemNameText;

	private UILabel lblDisable;

	private FightSoulMaster masterImage;

	private int type;

	protected override void OnStart()
	{
		setBGStyle("cellbg1");
		initUI();
		z = -700;
		updateReaderQ(3420);
		base.closeBtn.gameObject.SetActive(false);
		getParent().GetComponent<UIPanel>().depth = PopupUtil.getNewDepth();
		content.name = "itemDetail";
		content.AddComponent<UIPanel>().depth = getParentDepth() + 3;
		if (base.gameObject.transform.parent != null)
		{
			UIEventListener.Get(base.gameObject.transform.parent.gameObject).onClick = delegate
			{
				destroy();
			};
		}
	}

	private void initUI()
	{
		setSize(342, 301);
		masterImage = UICreate.create<FightSoulMaster>(content, 65f, -7f);
		masterImage.name = "masterImage";
		bgSprite = UICreate.createUISprite(content, "defaultBaseboard10", 170f, -103f);
		bgSprite.name = "bgSprite";
		bgSprite.depth = 0;
		bgSprite.SetDimensions(310, 274);
		itemNameText = UICreate.createLabel(content, "[ffd000]内丹精通·一阶[-]", 102, 6);
		itemNameText.name = "itemNameText";
		itemNameText.depth = 1;
		lblDisable = UICreate.createLabel(content, "[ff0000]未激活[-]", 102, -23);
		lblDisable.name = "lblDisable";
		lblDisable.depth = 1;
		lblDisable.gameObject.SetActive(false);
		desLabel = UICreate.createLabel(content, "[ff8000]精通效果:[-]\n[00ff00]当前所有内丹+5%[-]\n[ff8000]下一级效果:[-]\n[00ff00]当前所有内丹+10%[-]\n[ff0000]所有内丹等级等于10级时激活[-]", 40, -68);
		desLabel.pivot = UIWidget.Pivot.TopLeft;
		desLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
		desLabel.SetDimensions(275, 20);
		desLabel.name = "desLabel";
		desLabel.depth = 1;
		desLabel.spacingY = 10;
		desLabel.transform.localPosition = new Vector3(40f, -65f);
		bgImage = UICreate.createUISprite(content, "defaultBaseboard6", 170f, -137f);
		bgImage.name = "bgImage";
		bgImage.depth = 1;
		bgImage.SetDimensions(290, 182);
		setUI();
	}

	public void showWindow(int type)
	{
		this.type = type;
		show();
	}

	private void setUI()
	{
		// Tier 0 (not active) reads the same name key as tier 1, 108431; tier 3 reads 108433.
		int tierNameKey = 108430 + ((type == 0) ? 1 : type);
		itemNameText.text = $"[eb01bd]内丹精通·{LanUtil.getValue(tierNameKey)}阶[-]";
		lblDisable.gameObject.SetActive(type == 0);
		// The current effect reads entry type-1, or entry 0 for tier 0; a rate of 0.05 shows as
		// +5%.
		float bonusRate = JsonUtil.getFloat(FightSoulUtil.config, "upgrade_add_rate." + ((type == 0) ? type : (type - 1)) + ".2");
		string text = $"[ff8000]精通效果:[-]\n[00ff00]当前所有内丹+{bonusRate * 100f}%[-]";
		// The next-level line appears only for tiers 1 to 4 and uses entry type; for example, tier
		// 2 shows entry 1 as current and entry 2 as next.
		if (type > 0 && type < 5)
		{
			bonusRate = JsonUtil.getFloat(FightSoulUtil.config, "upgrade_add_rate." + type + ".2");
			text += $"\n[ff8000]下一级效果:[-]\n[00ff00]当前所有内丹+{bonusRate * 100f}%[-]";
		}
		// Tier 5 has no activation line; below it, the required level comes from field 0 of entry
		// type.
		if (type < 5)
		{
			text += $"\n[ff0000]所有内丹等级等于{JsonUtil.getInt(FightSoulUtil.config, "upgrade_add_rate." + type + ".0")}级时激活[-]";
		}
		desLabel.text = text;
	}

	public static FightSoulMasterWindow getInstance()
	{
		// Created lazily on a new GameObject; later calls reuse it while it exists.
		if (instance == null)
		{
			GameObject windowObject = new GameObject();
			instance = windowObject.AddComponent<FightSoulMasterWindow>();
			windowObject.name = "FightSoulMasterWindow";
		}
		return instance;
	}
}
