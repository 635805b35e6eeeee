/*
 * Builds a pop-up group of menu buttons from a list of "key:name" strings and opens the matching
 * module on click. The constructor creates one button for each entry, using the part after the
 * colon as its name. folded toggles the group. When the group opens, update shows only opened
 * functions, lays them out four per row, sets tip badges from TipsIconVo.tipsStatue keyed by the
 * number before the colon, and sizes the background to fit. isOpen maps button names to module
 * names and asks MainWinUtil whether that function is opened.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
public class BottomMenuNode
{
	/// <summary>
	/// Each entry is "key:name". The key is parsed as an int to look up the badge flag, and the
	/// name finds the button and its "icon_&lt;name&gt;" sprite.
	/// </summary>
	public static List<string> SOCIALIZE = new List<string>
	{
		"0:friend",
		"0:rank",
		"1005:achievement"
	};
	/// <summary>
	/// update compares the icon list with this list by reference to decide whether the extra badge
	/// ranges apply.
	/// </summary>
	public static List<string> JEWEL_BOX = new List<string>
	{
		"1061:talisman",
		"1048:artifact",
		"1062:masterpiece",
		"1050:heart",
		"1060:spoor",
		"1064:godRing",
		"1066:soulweapon",
		"1076:instrument",
		"1086:fightSoul",
		"1087:pifeng"
	};
	private GameObject content;
	private UISprite bg;
	private List<string> icons;
	/// <summary>
	/// Each button sits at depth 1 with its icon sprite at depth 2 above it. Positions are set
	/// later by update.
	/// </summary>
	public BottomMenuNode(GameObject parent, List<string> iconList)
	{
		this.icons = iconList;
		this.content = UICreate.createGameObject(parent, 0f, 0f, 0f);
		this.bg = UICreate.createUISprite(this.content, "rewardBlcakBg", 0f, 0f, null, null);
		this.bg.pivot = UIWidget.Pivot.BottomLeft;
		for (int i = 0; i < this.icons.Count; i++)
		{
			string buttonName = this.icons[i].Split(new char[]
			{
				':'
			})[1];
			CustomInlayButton inlayIcon = MainWinUtil.getInlayIcon(this.content, buttonName, "expBtnNormal", "expBtnSelect", string.Empty, 78, 78, 0, 0, true);
			inlayIcon.setDepth(1);
			inlayIcon.onClick = new UIEventListener.VoidDelegate(this.onClick);
			UICreate.createUISprite(inlayIcon.gameObject, "icon_" + buttonName, 0f, 0f, null, null).depth = 2;
		}
	}
	/// <summary>
	/// Maps a button name to its module name. Names without a case, such as friend and achievement,
	/// are sent unchanged, and instrument also resets InstrumentUtil.jump to 0.
	/// </summary>
	private void onClick(GameObject g)
	{
		string moduleName = g.name;
		switch (moduleName)
		{
		case "rank":
			moduleName = "ranking";
			break;
		case "talisman":
			moduleName = "TalismanUpgrade";
			break;
		case "artifact":
			moduleName = "Artifact";
			break;
		case "masterpiece":
			moduleName = "Masterpiece";
			break;
		case "heart":
			moduleName = "Heart";
			break;
		case "spoor":
			moduleName = "Spoor";
			break;
		case "godRing":
			moduleName = "GodRing";
			break;
		case "soulweapon":
			moduleName = "SoulWeapon";
			break;
		case "instrument":
			moduleName = "MagicAppliances";
			InstrumentUtil.jump = 0;
			break;
		case "fightSoul":
			moduleName = "FightSoul";
			break;
		case "pifeng":
			moduleName = "PiFeng";
			break;
		}
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam(moduleName, 0, ModuleParam.ACTION_AUTO, null));
	}
	/// <summary>
	/// True when at least one button's module is opened.
	/// </summary>
	public bool isOpen()
	{
		for (int i = 0; i < this.icons.Count; i++)
		{
			if (this.isOpen(this.icons[i].Split(new char[]
			{
				':'
			})[1]))
			{
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Shifts the group left by half the background width so it centres on p; a width of 300 puts
	/// the left edge 150 left of p. The width used is the one set by the last update.
	/// </summary>
	public void setLocation(Vector3 p)
	{
		this.content.transform.localPosition = p + new Vector3((float)(-(float)this.bg.width / 2), 0f, 0f);
	}
	public void setVisible(bool b)
	{
		this.content.SetActive(b);
	}
	/// <summary>
	/// Toggles the group; layout and badges are refreshed only when it becomes active.
	/// </summary>
	public void folded()
	{
		this.content.SetActive(!this.content.activeSelf);
		if (this.content.activeSelf)
		{
			this.update();
		}
	}
	private void update()
	{
		int openCount = 0;
		for (int i = 0; i < this.icons.Count; i++)
		{
			string key = this.icons[i].Split(new char[]
			{
				':'
			})[0];
			string name = this.icons[i].Split(new char[]
			{
				':'
			})[1];
			// A flag of 1 shows the badge and any other value hides it. A key with no entry leaves
			// the badge as it was.
			if (TipsIconVo.tipsStatue.ContainsKey(int.Parse(key)))
			{
				this.content.transform.Find(name).GetComponent<CustomInlayButton>().ShowTips(TipsIconVo.tipsStatue[int.Parse(key)] == 1);
			}
			// Every button, opened or not, goes to the next free slot at x = 50 + (slot % 4) * 100
			// and y = (slot / 4) * 80, so the fifth opened button lands at (50, 80). Only opened
			// buttons move the slot forward, so a closed button shares the next opened button's
			// position while it is hidden.
			this.content.transform.Find(name).gameObject.SetActive(this.isOpen(name));
			this.content.transform.Find(name).GetComponent<CustomInlayButton>().setLocation(50 + openCount % 4 * 100, openCount / 4 * 80, -10f);
			if (this.isOpen(name))
			{
				openCount++;
			}
		}
		// For the jewel box, a flag of 1 in a key range also lights one button: 1050-1054 heart,
		// 1066-1070 soulweapon, 1076-1085 instrument, 1087-1088 pifeng, and 1065 or 1071-1074
		// masterpiece. These checks only turn badges on, never off.
		for (int j = 1050; j < 1055; j++)
		{
			if (TipsIconVo.tipsStatue.ContainsKey(j) && TipsIconVo.tipsStatue[j] == 1 && this.icons == BottomMenuNode.JEWEL_BOX)
			{
				this.content.transform.Find("heart").GetComponent<CustomInlayButton>().ShowTips(true);
				break;
			}
		}
		for (int k = 1066; k < 1071; k++)
		{
			if (TipsIconVo.tipsStatue.ContainsKey(k) && TipsIconVo.tipsStatue[k] == 1 && this.icons == BottomMenuNode.JEWEL_BOX)
			{
				this.content.transform.Find("soulweapon").GetComponent<CustomInlayButton>().ShowTips(true);
				break;
			}
		}
		for (int l = 1076; l < 1086; l++)
		{
			if (TipsIconVo.tipsStatue.ContainsKey(l) && TipsIconVo.tipsStatue[l] == 1 && this.icons == BottomMenuNode.JEWEL_BOX)
			{
				this.content.transform.Find("instrument").GetComponent<CustomInlayButton>().ShowTips(true);
				break;
			}
		}
		for (int m = 1087; m < 1089; m++)
		{
			if (TipsIconVo.tipsStatue.ContainsKey(m) && TipsIconVo.tipsStatue[m] == 1 && this.icons == BottomMenuNode.JEWEL_BOX)
			{
				this.content.transform.Find("pifeng").GetComponent<CustomInlayButton>().ShowTips(true);
				break;
			}
		}
		if (this.icons == BottomMenuNode.JEWEL_BOX && TipsIconVo.tipsStatue.ContainsKey(1065) && TipsIconVo.tipsStatue[1065] == 1)
		{
			this.content.transform.Find("masterpiece").GetComponent<CustomInlayButton>().ShowTips(true);
		}
		for (int n = 1071; n < 1075; n++)
		{
			if (TipsIconVo.tipsStatue.ContainsKey(n) && TipsIconVo.tipsStatue[n] == 1 && this.icons == BottomMenuNode.JEWEL_BOX)
			{
				this.content.transform.Find("masterpiece").GetComponent<CustomInlayButton>().ShowTips(true);
				break;
			}
		}
		// Only a list with a friend button, such as SOCIALIZE, reaches this line.
		if (this.content.transform.Find("friend") != null)
		{
			// A missing 1045 entry shows no badge.
			this.content.transform.Find("friend").GetComponent<CustomInlayButton>().ShowTips((TipsIconVo.tipsStatue.ContainsKey(1045) && TipsIconVo.tipsStatue[1045] == 1) ? true : false);
		}
		// More than 4 buttons gives a full 400-wide background, with rows counted from openCount - 1.
		// For example, 5 buttons give a height of 100 + 1 * 80 = 180, and 8 buttons give 180.
		if (openCount > 4)
		{
			openCount--;
			this.bg.width = 400;
			this.bg.height = 100 + openCount / 4 * 80;
		}
		else
		{
			// Up to four buttons make a single row 100 wide per button, so 3 buttons give 300 and
			// no buttons give a width of 0.
			this.bg.width = openCount * 100;
			this.bg.height = 100;
		}
		this.bg.transform.localPosition = new Vector3(0f, -50f, 0f);
	}
	/// <summary>
	/// rank opens at player level 30 or more rather than through the function table. Talisman is
	/// always renamed, and each other name is renamed only when its MainWinUtil flag is set;
	/// otherwise the raw button name is checked.
	/// </summary>
	public bool isOpen(string module)
	{
		if (module == "rank")
		{
			return PlayerData.getInstance().data.lvl >= 30;
		}
		if (module == "talisman")
		{
			module = "TalismanUpgrade";
		}
		if (module == "artifact" && MainWinUtil.isOpenArtifact)
		{
			module = "Artifact";
		}
		if (module == "masterpiece" && MainWinUtil.isOpenMasterpiece)
		{
			module = "Masterpiece";
		}
		if (module == "heart" && MainWinUtil.isOpenHeart)
		{
			module = "Heart";
		}
		if (module == "spoor" && MainWinUtil.isOpenSpoor)
		{
			module = "Spoor";
		}
		if (module == "godRing" && MainWinUtil.isOpenGodRing)
		{
			module = "GodRing";
		}
		if (module == "soulweapon" && MainWinUtil.isOpenSoulWeapon)
		{
			module = "SoulWeapon";
		}
		if (module == "instrument" && MainWinUtil.isOpenInstrument)
		{
			module = "MagicAppliances";
		}
		if (module == "fightSoul" && MainWinUtil.isOpenFightSoul)
		{
			module = "FightSoul";
		}
		if (module == "pifeng" && MainWinUtil.isOpenPiFeng)
		{
			module = "PiFeng";
		}
		return MainWinUtil.IsOpenedFunction(module, false);
	}
}
