/*
 * Renders one row of a ranking list, or the viewer's own rank summary, using NGUI labels and
 * sprites built in createChildren. setData waits 0.1 seconds before filling the row, then formats
 * the value column by rank type, looking up mount, dungeon and wing names in config data. Rows
 * share the current selection through RankDataCenter's static index and cell, and selecting a row
 * sends sSetRankingModel with its RankInfoVO. mySelfSetData can be called before createChildren;
 * it then keeps the record, and createChildren replays it once the widgets exist.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

public class RankingListCell : DragListCell
{
	/// <summary>
	/// Rank type codes compared with rankType. Type 6 shows the extra faction column and hides the
	/// view button; type 9 shows a wing name.
	/// </summary>
	private const int factionType = 6;
    private const int wingType = 9;
	private UILabel hangLabel;
	private UILabel nameLabel;
	private UILabel fightingLabel;
	private Button lookInfoBtn;
	
	private RankInfoVO infovo;
	private UISprite boadSprite;
	private UISprite selectSprite;

	private Dictionary<string,object> mountObjData;
    private Dictionary<string,object> fubenConfig;

	/// <summary>
	/// Set when mySelfSetData runs before the widgets exist; createChildren checks it and replays
	/// that call with mySelfData and thisRanktype.
	/// </summary>
	bool isWaiting = false;
	private UILabel factionForce;
    /// <summary>
    /// Holds the value passed to setData(object) until the delayed parameterless setData reads it.
    /// </summary>
    private object data;
    private Proto.ProtoRankRecord mySelfData;
	int thisRanktype;

	public RankingListCell ()
	{
	}

    public override void clean()
    {
        if (boadSprite != null)
        {
            boadSprite = null;
        }
        base.clean();
    }

	protected override void createChildren ()
	{
		// The config tables are loaded here because setData and mySelfSetData read them when
		// formatting mount and dungeon values.
		mountObjData = MountEvolutionConfig.getConfig ();
        fubenConfig = ConfigManager.getInstance().getMiniJson("zhanyao_fuben");
		transform.localScale = Vector3.one;
		onClick = onAllClick;
		base.createChildren ();		
		boadSprite = UICreate.createUISprite (this.gameObject, "cutoffRule", 178, 25);
        boadSprite.SetDimensions(430, 2);
		boadSprite.name = "itemBg";

		selectSprite = UICreate.createUISprite (this.gameObject, "cellSelect", 175, 0);
		selectSprite.GetComponent<UISprite>().SetDimensions (426, 59, 1);
		selectSprite.name = "selectBg";
		// Hidden until resetSelecte marks this row as the selected one.
		selectSprite.active = false;

		hangLabel = UICreate.createLabel (this.gameObject, "", 0, 0, 100, 30, 20);//排名
		hangLabel.transform.localPosition = new Vector3 (-10, -2, 0);
		hangLabel.name = "hangLabel";
        hangLabel.depth = 2;

		nameLabel = UICreate.createLabel (this.gameObject, "", 0, 0, 100, 30, 20);//名称
        nameLabel.pivot = UIWidget.Pivot.Right;
		nameLabel.name = "nameLabel";
        nameLabel.depth = 2;
        nameLabel.transform.localPosition = new Vector3(100, -2, 0);

		fightingLabel = UICreate.createLabel (this.gameObject, "", 0, 0, 100, 30, 20);//战力
        fightingLabel.pivot = UIWidget.Pivot.Right;
        fightingLabel.depth = 2;
		fightingLabel.name = "fightingLabel";

		factionForce = UICreate.createLabel (this.gameObject, "", 0, 0, 100, 30, 20);//战力
        factionForce.pivot = UIWidget.Pivot.Right;
        factionForce.depth = 2;
		factionForce.name = "factionForce";
		factionForce.transform.localPosition = new Vector3 (325, -2, 0);
		// Only faction rankings (type 6) show this column; setData and mySelfSetData turn it on.
		factionForce.gameObject.SetActive (false);

		lookInfoBtn = UICreate.createButton (this.gameObject, "button", 0, 0, 125, 60, 24);
		lookInfoBtn.setText (LanUtil.getValue ("100383"));//查看
		lookInfoBtn.setLocation (330, 0, -10);
		lookInfoBtn.setSize (86, 39);
		lookInfoBtn.FontSize = 20;
		lookInfoBtn.setDepth (1);
		lookInfoBtn.onClick = looinfoClick;
		// Stays hidden until setData sees a row that is not a faction ranking.
		lookInfoBtn.gameObject.SetActive (false);
		// Replays a mySelfSetData call that arrived before the widgets were built.
		if (isWaiting) {
			isWaiting = false;
			mySelfSetData (mySelfData, thisRanktype);
		}
	}

    protected override void setData(object v)
    {
        data = v;
        // Filling is delayed 0.1 seconds through a named Invoke, and the data field carries the
        // value to the parameterless setData.
        base.Invoke("setData", 0.1f);
    }
    private void setData()
    {
        infovo = data as RankInfoVO;
        // If nothing is selected yet, the rank-1 row selects itself and requests its model.
        // Setting the index to 1 matches rankHang 1, so onAllClick later ignores a click on this
        // same row.
        if (RankDataCenter.currentSelectedIndex == -1 && infovo.rankHang == 1)
        {
            RankDataCenter.currentSelectedIndex = 1;
            RankDataCenter.currentSelectedIndexCell = this;
            resetSelecte(true);
            AppFacade.getInstance().SendNotification("sSetRankingModel", infovo);
        }

        if (infovo.rankType == factionType)
        {
            factionForce.gameObject.SetActive(true);
            factionForce.text = "[663819]" + infovo.otherID.ToString() + "[-]";
            fightingLabel.transform.localPosition = new Vector3(200, -2, 0);//战力
        }
        else
        {
            lookInfoBtn.gameObject.SetActive(true);
            fightingLabel.transform.localPosition = new Vector3(230, -2, 0);
        }
        hangLabel.text = "[663819]" + infovo.rankHang + "[-]";
        nameLabel.text = "[663819]" + infovo.rankName + "[-]";
        fightingLabel.text = "[663819]" + infovo.rankFighting + "[-]";

        // Type 2 splits the value into thousands and remainder: 12034 formats 12 and 34 into text
        // 100362. Values up to 1000, including exactly 1000, get the raw number plus the suffix
        // text 100363.
        if (infovo.rankType == 2)
        {
            if (infovo.rankFighting > 1000)
                fightingLabel.text = "[663819]" + string.Format(LanUtil.getValue(100362), infovo.rankFighting / 1000, infovo.rankFighting % 1000) + "[-]";
            else
                fightingLabel.text = "[663819]" + infovo.rankFighting + LanUtil.getValue(100363) + "[-]";
        }
        else if (infovo.rankType == 4)
        {
            fightingLabel.text = "[663819]" + JsonUtil.getString(mountObjData, infovo.rankFighting.ToString() + ".name") + "[-]";
        }
        else if (infovo.rankType == 5)
        {
            // Type 5 packs a dungeon key and a one-based stage into one value: 3005 reads list "3"
            // and takes the guanka field of its entry 4.
            List<object> list = JsonUtil.getMiniObject(fubenConfig, (infovo.rankFighting / 1000).ToString()) as List<object>;
            fightingLabel.text = "[663819]" + JsonUtil.getString(list, (infovo.rankFighting % 1000 - 1) + ".guanka") + "[-]";
        }
        else if (infovo.rankType == wingType)
        {
            fightingLabel.text = "[663819]" + GetWingName(infovo.rankFighting) + "[-]";
        }

        // The viewer's own row is recoloured. The value text is wrapped again around its existing
        // colour tags, and the faction text is wrapped the same way.
        if (infovo.rankPlayerID == PlayerData.getInstance().data.roleId)
        {
            hangLabel.text = "[008e1e]" + infovo.rankHang + "[-]";
            nameLabel.text = "[008e1e]" + infovo.rankName + "[-]";
            fightingLabel.text = "[008e1e]" + fightingLabel.text + "[-]";
            if (infovo.rankType == factionType)
            {
                factionForce.gameObject.SetActive(true);
                factionForce.text = "[008e1e]" + factionForce.text + "[-]";
            }
        }
    }

    string GetWingName(int idLevel)
    {
        string levelName = "";
        // Values below 1000 have fewer than four digits, so the substrings below could not be
        // taken.
        if (idLevel < 1000)
            return "";

        Dictionary<string, object> wingDictionary = JsonUtil.getMiniObject(RankDataCenter.getConfig() , "wing") as Dictionary<string, object>;
        List<object> ratioArray = JsonUtil.getMiniObject(wingDictionary, "level") as List<object>;
        int arrNmber = ratioArray.Count;
        int i = 0;
        int nameIndex = arrNmber - 1;
        // The first digit selects the wing's name list, and digits three and four give the level;
        // the second digit is skipped. For example, 1005 yields id 1 and level 5.
        int dataID = Convert.ToInt32(idLevel.ToString().Substring(0, 1));
        int dataLevel = Convert.ToInt32(idLevel.ToString().Substring(2, 2));
        // The name index is the bracket just below the first threshold greater than the level; if
        // no threshold is greater, the index is the last bracket.
        for (; i < arrNmber; i++)
        {
            if (dataLevel < Convert.ToInt32(ratioArray[i]))
            {
                nameIndex = i - 1;
                break;
            }
        }
        List<object> nameArray = JsonUtil.getMiniObject(wingDictionary, dataID.ToString()) as List<object>;
        // If there is no name list, the result stays the empty string.
        if (nameArray != null)
        {
            levelName = nameArray[nameIndex].ToString();
        }
        return levelName;
    }

	void onAllClick(GameObject go)
	{
		// Clicking the rank that is already selected does nothing. Otherwise the previous cell,
		// reached through the shared RankDataCenter reference, is unhighlighted before this one
		// takes over.
		if (infovo.rankHang == RankDataCenter.currentSelectedIndex)
			return;	
		
		RankDataCenter.currentSelectedIndex = infovo.rankHang;
		if (RankDataCenter.currentSelectedIndexCell != null)
		{
			RankDataCenter.currentSelectedIndexCell.resetSelecte(false);
		}
		RankDataCenter.currentSelectedIndexCell = this;
		resetSelecte(true);
		AppFacade.getInstance ().SendNotification ("sSetRankingModel", infovo);		
	}

	void looinfoClick(GameObject go)//查看
	{
		// Each case fills OtherPlayerData's static fields before menuOpen and then hides the
		// ranking model. Types 1, 2, 5 and 9 to 13 open the panel with argument 0, and types 3 and
		// 4 with 1; type 3 alone uses lookType 1. Any other type does nothing, including faction
		// type 6, whose button is hidden.
		switch (infovo.rankType)
		{
			case 1:
            case 2:
            case 5:
            case 9:
            case 10:
			case 11:
			case 12:
			case 13:
				OtherPlayerData.lookType = 2;//阵位					
				OtherPlayerData.op_Type = 1;
				OtherPlayerData.currentWantLookRoleID = infovo.rankPlayerID;				
				AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("otherPlayerInfo", 0));
				RankModelPanel.instance.SetModelVisible(false);
			break;
			case 3:
				OtherPlayerData.lookType = 1;//私人船
				OtherPlayerData.op_Type = 1;
				OtherPlayerData.currentWantLookRoleID = infovo.rankPlayerID;
				AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("otherPlayerInfo", 1));
				RankModelPanel.instance.SetModelVisible(false);
			break;
			case 4:
				OtherPlayerData.lookType = 2;
				OtherPlayerData.op_Type = 1;
				OtherPlayerData.currentWantLookRoleID = infovo.rankPlayerID;
				AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("otherPlayerInfo", 1));
				RankModelPanel.instance.SetModelVisible(false);
			break;
		}
	}

	public void resetSelecte(bool light)
	{
		if (light)
		{
			selectSprite.active = true;
		}
		else
		{
			selectSprite.active = false;
		}
	}

	//---------我的排名 暂时用这个类来显示一下------------
	public void mySelfSetData(Proto.ProtoRankRecord vo,int ranktype)
	{
		mySelfData = vo;
		thisRanktype = ranktype;
		// Before createChildren the widgets are null, so the record and type are kept and
		// isWaiting makes createChildren call this again.
		if (lookInfoBtn == null) {
			isWaiting = true;
			return;
		}

		if (vo == null)
			return;

		//排名
		if(vo.cur_rank == 0)
			hangLabel.text = LanUtil.getValue ("100384");
		else
			hangLabel.text = string.Format (LanUtil.getValue ("100385"), vo.cur_rank);
			
		hangLabel.transform.localPosition = new Vector3 (-18, -8,0);

		// The summary row shows only rank and value, so the name, divider and selection highlight
		// are hidden. A cur_rank of 0 shows the unranked text 100384 instead of a formatted rank.
		nameLabel.gameObject.SetActive(false);

		fightingLabel.text = "[008e1e]" + vo.rank_value.ToString() + "[-]";
		factionForce.gameObject.SetActive (false);
		if (ranktype == 2)
		{
			if (mySelfData.rank_value > 1000)
				fightingLabel.text = "[008e1e]" + string.Format(LanUtil.getValue(100362), mySelfData.rank_value / 1000, mySelfData.rank_value % 1000) + "[-]";
			else
				fightingLabel.text = "[008e1e]" + mySelfData.rank_value + LanUtil.getValue(100363) + "[-]";
			fightingLabel.transform.localPosition = new Vector3 (230, -8, 0);
		}
		else if (ranktype == 4)
		{
			if (mountObjData == null) {
				mountObjData = MountEvolutionConfig.getConfig ();
			}
			fightingLabel.text = "[008e1e]" + JsonUtil.getString(mountObjData, vo.rank_value.ToString() + ".name");
			fightingLabel.transform.localPosition = new Vector3 (230, -8, 0);
		}
		else if (ranktype == 5)
		{
			List<object> list = JsonUtil.getMiniObject(fubenConfig, (vo.rank_value / 1000).ToString()) as List<object>;
			fightingLabel.text = "[008e1e]" + JsonUtil.getString(list, (vo.rank_value % 1000 - 1) + ".guanka") + "[-]";

			fightingLabel.transform.localPosition = new Vector3 (223, -8, 0);
		}else if(ranktype == 9)
        {
			fightingLabel.text = "[008e1e]" + GetWingName(vo.rank_value) + "[-]";
			fightingLabel.transform.localPosition = new Vector3 (225, -8, 0);
        }
        else if (ranktype == factionType)
        {
            factionForce.gameObject.SetActive(true);
            factionForce.text = "[008e1e]" + vo.additional_id.ToString() + "[-]";
			factionForce.transform.localPosition = new Vector3 (320, -8, 0);
			fightingLabel.transform.localPosition = new Vector3 (195, -8, 0);
        }else
			fightingLabel.transform.localPosition = new Vector3 (230, -8, 0);

		boadSprite.gameObject.SetActive (false);
		
		selectSprite.active = false;
		// The kept record is only needed while waiting for createChildren, so it is dropped once
		// applied.
		mySelfData = null;
	}
}
