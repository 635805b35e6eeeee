using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The guild window's hall page: the guild's name, level, leader, members, power and rank, the
/// salary button while a salary waits, the join button of the guild fight while it is open, and the
/// icons of the guild's features (FactionIconItem, from the faction table's factionIcon list).
/// </summary>
public class HallPanel : FactionBasePanel
{
	public static HallPanel instance;

	private UISprite allBg;
	private UILabel lblName;
	private UILabel lblLvl;
	private UILabel lblLeader;
	private UILabel lblCount;
	private UILabel lblFighting;
	private UILabel lblRank;
	private Button salaryBtn;
	private Button fightBtn;
	private DragList iconList;

	private bool hasSalary = false;
	private bool salaryShown = true;

	public HallPanel()
	{
		instance = this;
	}

	private void initUI()
	{
		if (isInitOver)
			return;
		isInitOver = true;

		allBg = UICreate.createUISprite(gameObject, "defaultBaseboard6", 335, -236);
		allBg.SetDimensions(665, 374);
		allBg.depth = NGUITools.CalculateNextDepth(gameObject);

		lblName = createValueLabel("lblName", -40);
		lblLvl = createValueLabel("lblLvl", -80);
		lblLeader = createValueLabel("lblLeader", -120);
		lblCount = createValueLabel("lblCount", -160);
		lblFighting = createValueLabel("lblFighting", -200);
		lblRank = createValueLabel("lblRank", -240);

		salaryBtn = UICreate.createButton(gameObject, "", 560, -300, 120, 48, 22);
		salaryBtn.name = "salaryBtn";
		salaryBtn.onClick = onSalary;
		fightBtn = UICreate.createButton(gameObject, "", 420, -300, 120, 48, 22);
		fightBtn.name = "fightBtn";
		fightBtn.onClick = onFight;
		fightBtn.gameObject.SetActive(false);

		iconList = new DragList(gameObject, new Vector4(335, -360, 640, 130), DragList.Horizontal, "iconList");
		iconList.setCell<FactionIconItem>(130, 120, 5, 1, 50, -37);
		iconList.setListData(FactionUtil.config["factionIcon"] as List<object>);

		setData(PlayerData.getInstance().data.factionVo);
		ShowSalary(salaryShown);
	}

	private UILabel createValueLabel(string name, int y)
	{
		UILabel label = UICreate.createLabel(gameObject, "", 40, y, 100, 30, 20);
		label.name = name;
		label.depth = NGUITools.CalculateNextDepth(gameObject);
		return label;
	}

	public void setData(FactionVo vo)
	{
		if (lblName == null || vo == null)
			return;
		lblName.text = vo.name;
		lblLvl.text = vo.lvl.ToString();
		lblLeader.text = vo.leaderName;
		lblCount.text = vo.count + "/" + FactionUtil.maxMember(vo.lvl);
		lblFighting.text = vo.fighting.ToString();
		lblRank.text = vo.rank.ToString();
	}

	/// <summary>0 from the server means a salary waits to be taken.</summary>
	public void setSalary(int hasSalary)
	{
		this.hasSalary = hasSalary == 0;
		ShowSalary(salaryShown);
		if (iconList == null)
			return;
		foreach (ListCell cell in iconList.list.cellList)
		{
			Dictionary<string, object> icon = cell.data as Dictionary<string, object>;
			if (icon != null && icon["res"].ToString() == "factionSalary")
				(cell as FactionIconItem).showSalaryTip(hasSalary);
		}
	}

	/// <summary>
	/// Windows opened over the hall hide the salary button and show it again when they close.
	/// </summary>
	public void ShowSalary(bool isShow)
	{
		salaryShown = isShow;
		if (salaryBtn != null)
			salaryBtn.gameObject.SetActive(isShow && hasSalary);
	}

	/// <summary>The guild fight's open flag; 1 shows the join button.</summary>
	public void setFightingState(int state)
	{
		if (fightBtn != null)
			fightBtn.gameObject.SetActive(state == 1);
	}

	private void onSalary(GameObject go)
	{
		if (!FactionUtil.isGetSalary)
			AppFacade.getInstance().SendNotification("sSalaryFaction");
	}

	/// <summary>The button follows the guild fight's open flag, so it enters that fight.</summary>
	private void onFight(GameObject go)
	{
		AppFacade.getInstance().SendNotification("sEnterFactionFighting");
	}

	public override void init()
	{
		initUI();
		AppFacade.getInstance().SendNotification("sGetFactionFightingState");
		AppFacade.getInstance().SendNotification("rHideFactionMenu");
	}

	public override string getTitle()
	{
		return LanUtil.getValue("100716");
	}

	public override string getEnglishTitle()
	{
		return "HallPanel";
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}
}
