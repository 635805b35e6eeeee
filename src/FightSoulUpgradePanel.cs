/*
 * Shows one soul's upgrade preview: name, current and next level, stats at both levels, and the
 * soul-power cost, with a button that asks for the upgrade. Start builds the widgets and fills
 * propOrderDic, which maps each stat name to its language-key digit. setData must run before the
 * button is clicked, since upgrade reads the stored soul's id. At the maximum level both sides
 * show the current level and its stats.
 */
using UnityEngine;
using Proto;
using System.Collections.Generic;
using AssemblyCSharp;

public class FightSoulUpgradePanel:MonoBehaviour
{
    private UILabel lblName1;
    private UILabel lblName2;
    private UILabel lblProp1;
    private UILabel lblProp2;
    private UILabel lblCost;
    private UILabel lblLv1;
    private UILabel lblLv2;
    private Button btnUpgrade;
    private UISprite rightArrow;
    /// <summary>
    /// Set only by setData; it stays null until then, so upgrade relies on setData having run.
    /// </summary>
    private ProtoFairyAct data;

    private List<string> propStringList = new List<string>() { "health", "attack", "defence", "crit", "toughness", "hit", "dodge" };
    /// <summary>
    /// Maps stat name to label digit: health 2, attack 3, defence 4, crit 5, toughness 6, hit 7,
    /// dodge 8, the same digits FightSoulPanel passes to propText.
    /// </summary>
    private Dictionary<string, int> propOrderDic = new Dictionary<string, int>();
    void Start()
    {
        lblName1 = UICreate.createLabel(gameObject, "", -230, 59, 100, 30);
        lblName1.effectStyle = UILabel.Effect.None;
        lblName1.depth = 2;
        lblName1.fontSize = 24;
        lblName1.name = "lblName1";
        lblName1.color = Color.yellow;

        lblLv1 = UICreate.createLabel(lblName1.gameObject, "Lv1", 140, -5, 100, 30);
        lblLv1.effectStyle = UILabel.Effect.None;
        lblLv1.depth = 2;
        lblLv1.fontSize = 20;
        lblLv1.name = "lblLv1";
        lblLv1.color = Color.green;

        lblName2 = UICreate.createLabel(gameObject, "", 130, 59, 100, 30);
        lblName2.effectStyle = UILabel.Effect.None;
        lblName2.depth = 2;
        lblName2.fontSize = 24;
        lblName2.name = "lblName2";
        lblName2.color = Color.yellow;

        lblLv2 = UICreate.createLabel(lblName2.gameObject, "Lv2", 140, -5, 100, 30);
        lblLv2.effectStyle = UILabel.Effect.None;
        lblLv2.depth = 2;
        lblLv2.fontSize = 20;
        lblLv2.name = "lblLv2";
        lblLv2.color = Color.green;


        lblProp1 = UICreate.createLabel(gameObject, "", -210, 32, 100, 30);
        lblProp1.effectStyle = UILabel.Effect.None;
        lblProp1.pivot = UIWidget.Pivot.TopLeft;
        lblProp1.depth = 2;
        lblProp1.fontSize = 20;
        lblProp1.name = "lblProp1";
        lblProp1.spacingY = 3;
        lblProp1.transform.localPosition = new Vector3(-210, 42);

        lblProp2 = UICreate.createLabel(gameObject, "", 150, 32, 100, 30);
        lblProp2.effectStyle = UILabel.Effect.None;
        lblProp2.pivot = UIWidget.Pivot.TopLeft;
        lblProp2.depth = 2;
        lblProp2.fontSize = 20;
        lblProp2.name = "lblProp2";
        lblProp2.color = Color.green;
        lblProp2.spacingY = 3;
        lblProp2.transform.localPosition = new Vector3(150, 42);

        lblCost = UICreate.createLabel(gameObject, "", -83, -58, 100, 30);
        lblCost.effectStyle = UILabel.Effect.None;
        lblCost.depth = 2;
        lblCost.name = "lblCost";

        rightArrow = UICreate.createUISprite(gameObject, "rightArrow", 18, 52);
        rightArrow.depth = 2;
        rightArrow.SetDimensions(110, 60);

        btnUpgrade = UICreate.createButton(gameObject, "升级", 16, -20, 125, 60, 24);
        btnUpgrade.setSize(105, 52);
        btnUpgrade.setDepth(2);
        btnUpgrade.onClick = upgrade;

        for (int i = 0; i < propStringList.Count; i++)
        {
            // Offset of 2 so the first stat, health, gets digit 2.
            propOrderDic.Add(propStringList[i], i+2);
        }
    }

    private void upgrade(GameObject go)
    {
        // Sends the soul id as the body; FightSoulWindow later feeds the server's reply back
        // through setData.
        AppFacade.getInstance().SendNotification("sFightSoulUpgrade", data.id);
    }

    public void setData(ProtoFairyAct data)
    {
        this.data = data;
        lblName1.text = lblName2.text = FightSoulUtil.getElementCName(data.id);
        lblLv1.text = "Lv" + data.lvl;
        // At the maximum level the right side repeats the current level, because no next level
        // exists to preview.
        if (data.lvl < FightSoulUtil.maxLvl)
            lblLv2.text = "Lv" + (data.lvl + 1);
        else
            lblLv2.text = "Lv" + (data.lvl);

        // Cost is read by the current level from config key "upgrade.{lvl}".
        int cost = JsonUtil.getInt(FightSoulUtil.config, "upgrade." + data.lvl);
        lblCost.text = string.Format("[cccccc]升级消耗：[-][d94ed9]{0}魂力值[-]", cost);

        lblProp1.text = getPropText(FightSoulUtil.getPropDic(data.id, data.lvl));
        if (data.lvl < FightSoulUtil.maxLvl)
            lblProp2.text = getPropText(FightSoulUtil.getPropDic(data.id, data.lvl+1));
        else
            lblProp2.text = getPropText(FightSoulUtil.getPropDic(data.id, data.lvl));
        
    }
    private string getPropText(Dictionary<string, int> propList, bool need = true)
    {
        bool hasNext = false;
        // When need is false the text opens with an NGUI color tag that turns it green.
        string str = need?"":"[00ff00]";
        for (int i = 0; i < propStringList.Count; i++)
        {
            // Only stats configured for this soul are shown, in propStringList order, so lines are
            // skipped rather than shown as zero.
            if (propList.ContainsKey(propStringList[i]))
            {
                // A newline goes before each entry except the first, so no blank line leads or
                // trails.
                str += (hasNext ? "\n" : "") + propText(propOrderDic[propStringList[i]], need) + propList[propStringList[i]];
                hasNext = true;
            }
        }
        return str;
    }
    private string propText(int index, bool need)
    {
        // The need flag has no effect on the text; only the digit selects the language key.
        return LanUtil.getValue("10490" + index) + "+";
    }
}
