/*
 * Singleton window comparing a skill's current and next stage, read from the evolution config's
 * skill_set entries for one index. showWindow stores index, level and max level and shows the
 * window; OnStart builds the labels and schedules setData 0.1 seconds later, so the fields are in
 * place when the text is filled. skillIntroduce and skillNextIntroduce turn a level into the
 * reached stage or the one after it. destroy cleans the tracked backgrounds and then raises two
 * soul weapon notifications.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class skillPreviewWindow : Window
{
	private static skillPreviewWindow instance;	

	List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg> ();
	bool isCreate = false;
	bool active = false;

	UILabel lblCurrLvl;
	UILabel lblNextLvl;
	UILabel lblDesc;
	UILabel lblDesc1;
	UILabel lblDisable;
	UIAtlasSimpleBg skillUnlockLevel;
	
	BoxCollider bc;

	int index, Level, maxLvl;

	protected override void OnStart ()
	{		
		initUI ();
	}

	private void initUI()
	{	
		setSize (685, 345);
		setBGStyle("cellbg1");

		// Background
		UICreate.createUISprite (content, "titleBg7", 349, 20).SetDimensions (350, 35);

		UICreate.createUISprite (content, "defaultBaseboard10", 147, -133+19).SetDimensions(260, 195);
		UICreate.createUISprite (content, "defaultBaseboard10", 539, -133+19).SetDimensions(260, 195);

		// tips
		UILabel tipsLbl = UICreate.createLabel(content, LanUtil.getValue("112544"), 341, 18, 100, 30, 20);
		tipsLbl.fontSize = 24;
		tipsLbl.depth = 1;
		tipsLbl.pivot = UIWidget.Pivot.Center;
		tipsLbl.transform.localPosition = new Vector3(341, 18, 0);

		UISprite arrow = UICreate.createUISprite (content, "rightArrow", 347, -100);
		arrow.depth = 1;
		arrow.SetDimensions (100, 57);

		// Current Name
		lblCurrLvl = UICreate.createLabel(content, "", 90, -262, 100, 30, 20);
		lblCurrLvl.depth = 2;
		lblCurrLvl.name = "lblCurrLvl";
		lblCurrLvl.color = Color.black;
		lblCurrLvl.effectStyle = UILabel.Effect.None;

		// Next
		lblNextLvl = UICreate.createLabel(content, "", 483, -262, 100, 30, 20);
		lblNextLvl.depth = 2;
		lblNextLvl.name = "lblNextLvl";
		lblNextLvl.color = Color.black;
		lblNextLvl.effectStyle = UILabel.Effect.None;

		// Current Desc
		lblDesc = UICreate.createYellowLabel (content, "", 26, -114, 100, 30, 20);
		lblDesc.name = "lblDesc";
		lblDesc.depth = 3;
		lblDesc.overflowMethod = UILabel.Overflow.ClampContent;
		lblDesc.SetDimensions (240, 195);
		lblDesc.effectStyle = UILabel.Effect.None;
		lblDesc.spacingY = 5;

		// Next Desc
		lblDesc1 = UICreate.createYellowLabel (content, "", 420, -114, 100, 30, 20);
		lblDesc1.name = "lblDesc1";
		lblDesc1.depth = 3;
		lblDesc1.overflowMethod = UILabel.Overflow.ClampContent;
		lblDesc1.SetDimensions (240, 195);
		lblDesc1.effectStyle = UILabel.Effect.None;
		lblDesc1.spacingY = 5;

		updateReaderQ (3460);

		// Invoke finds setData by its name string, so renaming the method would leave the texts
		// unfilled.
		Invoke ("setData", 0.1f);
	}

	internal void setData()
	{
		int baseLvl = JsonUtil.getInt (MountEvolutionConfig.getEvolutionConfig (), "" + index + ".skill_set.0.skill_lvl.0");
		// baseLvl is the first entry's threshold. Below it no stage is reached yet: the current
		// side shows 0 and a fixed text, and the next side shows the stage reached at baseLvl.
		if (Level < baseLvl)
		{
			lblCurrLvl.text = string.Format(LanUtil.getValue("112545"), 0);
			lblNextLvl.text = string.Format(LanUtil.getValue("112545"), this.skillIntroduce(baseLvl, true));
			lblDesc.text = LanUtil.getValue("112546");
			lblDesc1.text = this.skillIntroduce(baseLvl);
		}
		else if (Level < maxLvl)
		{
			lblCurrLvl.text = string.Format(LanUtil.getValue("112545"), this.skillIntroduce(Level, true));
			lblNextLvl.text = string.Format(LanUtil.getValue("112545"), this.skillNextIntroduce(Level, true));
			lblDesc.text = this.skillIntroduce(Level);
			lblDesc1.text = this.skillNextIntroduce(Level);
		}
		else
		{
			// At or above maxLvl there is no next stage, so both sides show the current one.
			lblCurrLvl.text = string.Format(LanUtil.getValue("112545"), this.skillIntroduce(Level, true));
			lblNextLvl.text = string.Format(LanUtil.getValue("112545"), this.skillIntroduce(Level, true));
			lblDesc.text = this.skillIntroduce(Level);
			lblDesc1.text = this.skillIntroduce(Level);
		}
	}

	/// <summary>
	/// Scans every skill_set entry and keeps the last one whose skill_lvl.0 threshold is at most
	/// lvl, returning its skill_lvl.1 when b_lvl is true and its reMark otherwise; the result is
	/// empty if no entry qualifies. With thresholds 1, 5, 10 and lvl 7, entry 1 is picked.
	/// </summary>
	string skillIntroduce(int lvl, bool b_lvl = false)
	{
		string str = "";
		List<System.Object> list = JsonUtil.getMiniObject (MountEvolutionConfig.getEvolutionConfig (), index + ".skill_set") as List<System.Object>;
		for (int i = 0; i < list.Count; i++)
		{
			int p_lvl = JsonUtil.getInt (MountEvolutionConfig.getEvolutionConfig (), index + ".skill_set." + i + ".skill_lvl.0");
			if (lvl >= p_lvl)
			{
				if(b_lvl)
					str = JsonUtil.getString (MountEvolutionConfig.getEvolutionConfig (), index + ".skill_set." + i + ".skill_lvl.1");
				else
					str = JsonUtil.getString (MountEvolutionConfig.getEvolutionConfig (), index + ".skill_set." + i + ".reMark");
			}
		}
		return str;
	}

	/// <summary>
	/// Same scan as skillIntroduce but reads entry i+1, the stage after the one reached: thresholds
	/// 1, 5, 10 and lvl 7 give entry 2.
	/// </summary>
	string skillNextIntroduce(int lvl, bool b_lvl = false)
	{
		string str = "";
		List<System.Object> list = JsonUtil.getMiniObject (MountEvolutionConfig.getEvolutionConfig (), index + ".skill_set") as List<System.Object>;
		for (int i = 0; i < list.Count; i++)
		{
			int p_lvl = JsonUtil.getInt (MountEvolutionConfig.getEvolutionConfig (), index + ".skill_set." + i + ".skill_lvl.0");
			if (lvl >= p_lvl)
			{
				if(b_lvl)
					str = JsonUtil.getString (MountEvolutionConfig.getEvolutionConfig (), index + ".skill_set." + (i+1) + ".skill_lvl.1");
				else
					str = JsonUtil.getString (MountEvolutionConfig.getEvolutionConfig (), index + ".skill_set." + (i+1) + ".reMark");
			}
		}
		return str;
	}

	/// <summary>
	/// The soul weapon notifications are sent only after base.destroy has run.
	/// </summary>
	public override void destroy ()
	{
		for (int i = 0; i < cleanList.Count; i++) {
			cleanList [i].Clean ();	
		}
		cleanList.Clear ();		
		base.destroy ();
		AppFacade.getInstance().SendNotification ("sSoulWeaponInfo");
		AppFacade.getInstance().SendNotification ("sSoulWeaponShowModel", true);
	}

	/// <summary>
	/// Must be called before setData can use valid values, because index, Level and maxLvl are only
	/// assigned here.
	/// </summary>
	public void showWindow(int index, int lvl, int max_lvl)
	{
		this.index = index;
		this.Level = lvl;
		this.maxLvl = max_lvl;
		show();
	}

	/// <summary>
	/// Creates the GameObject and component on first use; later calls return the same instance.
	/// </summary>
	public static skillPreviewWindow getInstance ()
	{
		if(instance == null)
		{
			GameObject go = new GameObject ();
			instance = go.AddComponent<skillPreviewWindow> ();
			go.name = "skillPreviewWindow";
		}
		return instance;
	}
}
