/*
 * Builds the refining side panel of the fight-soul window, with a scrolling grid of refinable pack
 * items, a running total of what refining the selected items yields, and the summed soul stats and
 * force value. Start creates the widgets and the clipped scroll panel, then fills the grid through
 * setRefinePack. Item ids to refine are kept in the static refineList, which refreshLabel totals
 * and refine sends out as the "sFightSoulRefine" notification. setData takes a soul-info message,
 * sums each soul's attributes, and renders them in two label columns plus a force number.
 */
using System.Collections.Generic;
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class FightSoulPanel : MonoBehaviour
{

    //UI
    private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();

    private Dictionary<string, object> config;
    private UILabel lblProp;
    private UILabel lblProp2;
    private UILabel lblTips;
    private UILabel lblForce;
    private Button btnRefine;
    private Button btnAllSelect;

    public static int MAX_LVL;
    private List<FightSoulImage> imageList = new List<FightSoulImage>();
    /// <summary>
    /// Static, so every panel instance and outside code share one list; setRefinePack clears it,
    /// refreshLabel and refine read it, and its entries are ids passed to PackListUtil.getData.
    /// </summary>
    public static List<int> refineList = new List<int>();
    private UIPanel uip;
    private BoxCollider bc;
    private UIEffect starEffect;

    void Start()
    {
        UIAtlasSimpleBg allSelectBg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("fightSoul", "prop", "uiatlas"), -11, -42);
        allSelectBg.depth = 3;
        cleanList.Add(allSelectBg);
        UISprite bg=UICreate.createUISprite(allSelectBg.gameObject,"titleBg4",0,0);
        bg.SetDimensions(250,34);
        bg.depth = 2;
		
		UIAtlasSimpleBg propBg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("fightSoul", "tips", "uiatlas"), -3, -182);
        propBg.depth = 3;
        cleanList.Add(propBg);
        bg=UICreate.createUISprite(propBg.gameObject,"titleBg4",0,0);
        bg.SetDimensions(250,34);
        bg.depth = 2;

        lblProp = UICreate.createLabel(gameObject, "", 0, 0, 100, 30);
        lblProp.effectStyle = UILabel.Effect.None;
        lblProp.alignment = NGUIText.Alignment.Left;
        lblProp.depth = 2;
        lblProp.name = "lblProp";
        lblProp.fontSize = 18;
        lblProp.pivot = UIWidget.Pivot.Right;
        lblProp.transform.localPosition = new Vector3(-3, -112);
        lblProp.spacingY = 5;

        lblProp2 = UICreate.createLabel(gameObject, "", 7, -101, 100, 30);
        lblProp2.effectStyle = UILabel.Effect.None;
        lblProp2.name = "lblProp2";
        lblProp2.fontSize = 18;
        lblProp2.spacingY = 5;
        lblProp2.depth = 2;

        lblTips = UICreate.createLabel(gameObject, "可获得魂力值:0\n可获得经验值:0", -127, -420, 100, 30);
        lblTips.effectStyle = UILabel.Effect.None;
        lblTips.alignment = NGUIText.Alignment.Left;
        lblTips.depth = 2;
        lblTips.name = "lblTips";

        lblForce = UICreate.createLabel(gameObject, "", -720, -40, 100, 30);
        lblForce.fontSize = 25;
        lblForce.applyGradient = true;
        lblForce.effectStyle = UILabel.Effect.Shadow;
        lblForce.gradientTop = new Color32(240, 232, 85, 255);
        lblForce.gradientBottom = new Color32(218, 141, 30, 255);
        lblForce.name = "lblForce";
        lblForce.depth = 2;

        btnRefine = UICreate.createButton(gameObject, "炼化", -70, -470, 105, 52, 24);
        btnRefine.name = "btnRefine";
        btnRefine.setDepth(2);
        btnRefine.onClick = refine;
        btnRefine.isCanContinueClick = true;

        btnAllSelect = UICreate.createButton(gameObject, "全选", 70, -470, 105, 52, 24);
        btnAllSelect.name = "AllSelect";
        btnAllSelect.setDepth(2);
        btnAllSelect.onClick = allSelect;
        btnAllSelect.isCanContinueClick = true;

        //滚动UIPanel
        uip = UICreate.create<UIPanel>(gameObject, -94, -235, 0);
        uip.depth = PopupUtil.getNewDepth();
        uip.clipping = UIDrawCall.Clipping.SoftClip;
        // Clips the scrolling grid to a 268x198 region; with 4 columns of 63 and rows of 61 units,
        // three rows fit before dragging is needed.
        uip.baseClipRegion = new Vector4(92, -64, 268, 198);
        uip.name = "pack";

        UIDraggablePanel drag = uip.gameObject.AddComponent<UIDraggablePanel>();
        drag.scale = Vector3.up;
        drag.disableDragIfFits = true;

        // Runs last because setRefinePack parents new slots under uip and writes to lblTips, which
        // both must already exist.
        setRefinePack();
    }

    public void setRefinePack()
    {
        // Any earlier selection is dropped on rebuild, because slot contents may have shifted
        // after a refine.
        refineList.Clear();
        List<ToolVO> data = FightSoulUtil.getRefineList();
        int imageCount = imageList.Count;
        int dataCount = data.Count;
        // The grid always shows at least 12 slots (three rows of four), padding with empty slots
        // when fewer items can be refined.
        int minCount = 12;
        FightSoulUtil.currCount = dataCount;
        // Trims surplus slots from the end, keeping max(dataCount, 12); e.g. 20 slots and 5 items
        // leaves 12. The loop stops before index 0, which the 12-slot minimum protects anyway.
        for (int i = imageCount - 1; i > 0; i--)
        {
            if (i >= dataCount && i >= minCount)
            {
                Destroy(imageList[i].gameObject);
                imageList.RemoveAt(i);
            }
        }
        // Runs to max(12, dataCount), reusing existing slots and creating only the ones missing.
        for (int i = 0; i < minCount || i < dataCount; i++)
        {
            if (i >= imageList.Count)
            {
                FightSoulImage image = UICreate.create<FightSoulImage>(uip.gameObject, 0, 0, 0);
                // Lays slots in a 4-column grid; slot 5 gets x = 5%4*63 = 63 and y = -(5/4*61) =
                // -61, the second cell of the second row.
                image.transform.localPosition = new Vector3(i % 4 * 63, -(i / 4 * 61));
                imageList.Add(image);
            }

            // Slots past the item count get null so they show as empty.
            if(i<dataCount)
                imageList[i].setData(data[i]);
            else
                imageList[i].setData(null);
            // Every slot is deselected so the grid matches the cleared refineList before the
            // totals are recomputed.
            imageList[i].Select(false);
        }
        refreshLabel();
    }

    /// <summary>
    /// selectAll is what the button does on the next click; _selectAll holds the value passed to
    /// allSelectOrNot until delaySelect copies it 0.1 seconds later.
    /// </summary>
    bool selectAll = true;
    bool _selectAll = false;
    private void allSelect(GameObject go)
    {
        List<ToolVO> list = FightSoulUtil.getRefineList();
        // With nothing refinable the button does nothing, which also skips the label refresh.
        if (list.Count == 0)
            return;

        for (int i = 0; i < imageList.Count; i++)
        {
            // Applies the same state to every slot, padding ones included.
            imageList[i].Select(selectAll);
        }
        refreshLabel();
    }

    public void allSelectOrNot(bool selectAll)
    {
        _selectAll = selectAll;
        // The flag and button text change after a 0.1 second delay; each pending call reads
        // _selectAll when it runs, so the last value set wins.
        Invoke("delaySelect", 0.1f);
    }

    private void delaySelect()
    {
        selectAll = _selectAll;
        // The text shows the pending action: true offers select-all, false offers
        // cancel-select-all.
        btnAllSelect.setText(selectAll ? "全选" : "取消全选");
    }

    private void refine(GameObject go)
    {
        // The shared static list itself goes out as the notification body, not a copy taken at
        // this point.
        AppFacade.getInstance().SendNotification("sFightSoulRefine", refineList);
    }

    void OnDestroy()
    {
        foreach (UIAtlasSimpleBg u in cleanList)
        {
            // Clean on each atlas background runs when the panel is destroyed.
            u.Clean();
        }
        cleanList.Clear();
    }


    /// <summary>
    /// Seven stat keys in the same order as the upgrade panel's list.
    /// </summary>
    List<string> propStringList = new List<string>() { "health", "attack", "defence", "crit", "toughness", "hit", "dodge" };
    internal void refreshLabel()
    {
        long fsValue = 0;
        long fsExp = 0;
        for (int i = 0; i < refineList.Count; i++)
        {
            ToolVO tool = PackListUtil.getInstance().getData(refineList[i]);
            // Each factor is cast to long before multiplying by the stack count, so big stacks
            // don't overflow int; 3 items worth 10 soul power each add 30.
            fsValue += (long)tool.fightSoulValue * tool.counts;
            fsExp += (long)tool.fightSoulExp * tool.counts;
        }
        // Replaces the whole text with the totals for the current refineList, which is 0 and 0
        // when it is empty.
        lblTips.text = string.Format("可获得魂力值:{0}\n可获得经验值:{1}", fsValue, fsExp);
    }

    public void setData(Proto51403410 data)
    {
        Dictionary<string, int> propDic = getSumPropDic(data);
        lblProp.text = getPropText(propDic);
        lblProp2.text = getPropText(propDic, false);
        lblForce.text = getForce(propDic).ToString();
    }




    /// <summary>
    /// Merges the attribute maps of all souls into one, summing the values of souls that share an
    /// attribute key.
    /// </summary>
    private Dictionary<string, int> getSumPropDic(Proto51403410 data)
    {
        Dictionary<string, int> list = new Dictionary<string, int>();
        List<Dictionary<string, int>> tmpList = new List<Dictionary<string, int>>();
        for (int i = 0; i < data.soul_info.Count; i++)
        {
            tmpList.Add(FightSoulUtil.getPropDic(data.soul_info[i].id, data.soul_info[i].lvl));
        }
        for (int i = 0; i < tmpList.Count; i++)
        {
            // Missing keys start at 0; two souls with attack 5 and 7 give attack 12.
            foreach (var item in tmpList[i])
                list[item.Key] = (list.ContainsKey(item.Key) ? list[item.Key] : 0) + item.Value;
        }
        return list;
    }
    private int getForce(Dictionary<string, int> proDic)
    {
        double force = 0;
        // Needs all seven keys in proDic or the indexer throws. Health counts at a fiftieth
        // through float division, hit and dodge double, and attack and defence are boosted by the
        // player's damage and reduction. Example with attack 100, defence 50, health 1000, the
        // rest 0 and both player factors 0: 100 + 50 + 20 = 170, doubled to 340, and the cast to
        // int truncates any fraction.
        force += proDic["attack"] + proDic["defence"] + proDic["health"] / 50f + proDic["hit"] * 2 + proDic["dodge"] * 2 + proDic["crit"] + proDic["toughness"]
            + proDic["attack"] * PlayerData.getInstance().data.damage + proDic["defence"] * 2 * PlayerData.getInstance().data.reduction;
        force *= 2;
        return (int)force;
    }
    private Dictionary<string, int> getPropDic(int lvl,int id)
    {
        Dictionary<string, int> list = new Dictionary<string, int>();
        int tLvl;
        foreach (var item in propStringList)
        {
            // Key pattern is fightSoul.{id}.{stat}.{lvl}; note the parameters here come level
            // first, then id.
            tLvl = JsonUtil.getInt(FightSoulUtil.config, "fightSoul." + id + "." + item + "." + lvl);
            list.Add(item, tLvl);
        }
        return list;
    }
    private string getPropText(Dictionary<string, int> propList, bool left=true)
    {
        // Left column shows attack, hit, crit and health; the right shows defence, dodge and
        // toughness. Each pair is a localized stat name with "+" and its value, joined by
        // newlines.
        if (left)
            return LanUtil.StringProfile(new string[] { propText(3), propList["attack"].ToString(), "\n", propText(7), propList["hit"].ToString(), "\n", propText(5), propList["crit"].ToString(), "\n", propText(2), propList["health"].ToString() });
        else
            return LanUtil.StringProfile(new string[] { propText(4), propList["defence"].ToString(), "\n", propText(8), propList["dodge"].ToString(), "\n", propText(6), propList["toughness"].ToString() });
    }
    private string propText(int index)
    {
        // Appends the digit to "10490" to get the language key, so indices 2 to 8 match the slots
        // in the upgrade panel's propOrderDic.
        return LanUtil.getValue("10490" + index) + "+";
    }
}
