/*
 * Draws one row of the hunter ranking list: a divider line and five centred labels for rank, name,
 * level, fight value and the ranking's own value. The values come from an STHistoryRankUnit.
 * createChildren builds the widgets once, and setData, called for each bound row, only rewrites
 * their text. Levels pass through ConvertText, which splits them at multiples of 1000.
 */
using UnityEngine;
using Proto;
using AssemblyCSharp;
using ProtoBuf;
using ProtoBuf.Meta;

public class HunterRankBaseItem:DragListCell {
    private UILabel rankLabel;
    private UILabel nameLabel;
    private UILabel lvLabel;
    private UILabel fightLabel;
    private UILabel otherLabel;

    private UISprite bg;


    private HunterRankVO vo;
    private STHistoryRankUnit rankData;

    /// <summary>
    /// This is set as the row's click handler, and its body is empty, so clicking a row runs no
    /// code here.
    /// </summary>
    private void onAllClick(GameObject go) {
    }

    protected override void createChildren() {
        onClick = onAllClick;
        base.createChildren();
       
        // Each widget is built only while its field is null, so calling createChildren again keeps
        // the existing widgets instead of adding copies.
        if(bg == null) {
            bg = UICreate.createUISprite(gameObject, "cutoffRule");
            bg.depth = NGUITools.CalculateNextDepth(gameObject);
            // The divider is an 800 by 2 line placed at y -30, below the labels, which sit at y
            // -2.
            bg.gameObject.transform.localPosition = new Vector3(214, -30, 0.2f);
            bg.SetDimensions(800, 2);
        }
        if(rankLabel == null) {
            rankLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
            rankLabel.depth = NGUITools.CalculateNextDepth(gameObject);
            rankLabel.name = "rankLabel";
            rankLabel.pivot = UIWidget.Pivot.Center;
            rankLabel.depth = NGUITools.CalculateNextDepth(gameObject);
            // The five label x positions, -131, 44, 209, 380 and 543, lay the row out as columns
            // from left to right.
            rankLabel.gameObject.transform.localPosition = new Vector3(-131, -2, 0);
            rankLabel.effectStyle = UILabel.Effect.None;
        }

        if(nameLabel == null) {
            nameLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
            nameLabel.depth = NGUITools.CalculateNextDepth(gameObject);
            nameLabel.name = "nameLabel";
            nameLabel.pivot = UIWidget.Pivot.Center;
            nameLabel.depth = NGUITools.CalculateNextDepth(gameObject);
            nameLabel.gameObject.transform.localPosition = new Vector3(44, -2, 0);
            nameLabel.effectStyle = UILabel.Effect.None;
        }
        if(lvLabel == null) {
            lvLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
            lvLabel.depth = NGUITools.CalculateNextDepth(gameObject);
            lvLabel.name = "lvLabel";
            lvLabel.pivot = UIWidget.Pivot.Center;
            lvLabel.gameObject.transform.localPosition = new Vector3(209, -2, 0);
            lvLabel.depth = NGUITools.CalculateNextDepth(gameObject);
            lvLabel.effectStyle = UILabel.Effect.None;
        }
        if(fightLabel == null) {
            fightLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
            fightLabel.depth = NGUITools.CalculateNextDepth(gameObject);
            fightLabel.name = "fightingLabel";
            fightLabel.pivot = UIWidget.Pivot.Center;
            fightLabel.gameObject.transform.localPosition = new Vector3(380, -2, 0);
            fightLabel.depth = NGUITools.CalculateNextDepth(gameObject);
            fightLabel.effectStyle = UILabel.Effect.None;
        }
        if(otherLabel == null) {
            otherLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
            otherLabel.depth = NGUITools.CalculateNextDepth(gameObject);
            otherLabel.name = "onLineLabel";
            otherLabel.depth = NGUITools.CalculateNextDepth(gameObject);
            otherLabel.effectStyle = UILabel.Effect.None;
            otherLabel.pivot = UIWidget.Pivot.Center;
            otherLabel.gameObject.transform.localPosition = new Vector3(543, -2, 0);
        }
    }

    protected override void setData(object data) {
        base.setData(data);
        // The data must be an STHistoryRankUnit; for any other type the cast gives null.
        rankData = data as STHistoryRankUnit;
        rankLabel.text = rankData.rank.ToString();
        nameLabel.text = rankData.name.ToString();
        lvLabel.text = ConvertText(rankData.level);
        fightLabel.text = rankData.fight.ToString();
        // val fills the fifth column, whose heading depends on which ranking subclass requested
        // the page.
        otherLabel.text = rankData.val.ToString();
    }

    /// <summary>
    /// Levels of 1000 or more become the quotient and remainder joined by 转. For example, 2045
    /// gives 2转45 and 3000 gives 3转0, while 87 stays 87.
    /// </summary>
    public string ConvertText(int lvl) {
        int zhuanshu = lvl / 1000;
        int lvls = lvl % 1000;
        if(zhuanshu > 0) {
            return string.Format("{0}转{1}", zhuanshu, lvls);
        } else
            return lvls.ToString( );
    }
}

public class HunterRankVO {
    public string rank;
    public string name;
    public string lvl;
    public string fight;
    public string other;
}
