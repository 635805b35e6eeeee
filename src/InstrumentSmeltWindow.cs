/*
 * Runs a smelting screen for one of five instrument slots: the left side shows the slot's level,
 * force, current and next-level properties and a progress bar, and the right side lists instrument
 * items from the pack that can be fed in as material. Items move one at a time or in bulk by
 * category between itemPropsList and materialPropsList, and each change is mirrored into the
 * object lists that the two DragLists display. Smelting sends the chosen materials and slot type
 * as a notification. A server reply reaches setSmelt, which clears the materials, updates
 * InstrumentUtil and redraws through setData. Moving between slots, the first load and closing all
 * go through AppFacade notifications and the registered InstrumentSmeltMediator.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using AssemblyCSharp;
using Proto;

public class InstrumentSmeltWindow : Window
{
    private UIAtlasSimpleBg nameImage;
    private UIAtlasSimpleBg force;

    private UISprite nameBg;
    private UILabel lblLv;
    private UILabel lblForce;

    private UILabel currProperty;
    private UILabel nextProperty;
    private UILabel noTips;

    private DragList dragItems;
    private DragList dragMaterials;

    private CustomInlayButton btnRight;
    private CustomInlayButton btnLeft;

    private List<UISprite> arrowList;

    private ProgressBar expBar;

    private List<object> checkItemList = new List<object>();
    private List<object> itemsList = new List<object>();
    private List<object> materialList = new List<object>();

    private CheckBox checkBox1;
    private CheckBox checkBox2;
    private CheckBox checkBox3;
    private CheckBox checkBox4;
    private Button btnPutAll;
    private Button btnSmelt;

    /// <summary>
    /// Backing lists for the two panels: itemPropsList holds pack items that are still candidates
    /// and materialPropsList holds the chosen ones, and the same InstrumentVO is only ever moved
    /// from one to the other. itemsList and materialList are rebuilt copies of these that are
    /// handed to the DragLists.
    /// </summary>
    private List<InstrumentVO> itemPropsList = new List<InstrumentVO>();
    private List<InstrumentVO> materialPropsList = new List<InstrumentVO>();
    /// <summary>
    /// Bit set of the ticked category boxes. "Put all" reads it to decide which item types it
    /// moves.
    /// </summary>
    private CheckType category = 0;
    public class SortInstrument : IComparer<InstrumentVO>
    {
        /// <summary>
        /// Sorts ascending by color, and breaks ties by the force worked out from the type digit at
        /// id position 7 and the item's additional list. For example, colors 3 and 4 give a
        /// negative result, so x comes first; with equal colors, forces 120 and 90 give a positive
        /// result, so y comes first.
        /// </summary>
        public int Compare(InstrumentVO x, InstrumentVO y)
        {
            if (x.color.CompareTo(y.color) == 0)
            {
                int xType = Convert.ToInt32(x.id.Substring(7, 1));
                int yType = Convert.ToInt32(y.id.Substring(7, 1));
                int xForce = InstrumentUtil.GetItemForce(xType, x.additionalList);
                int yForce = InstrumentUtil.GetItemForce(yType, y.additionalList);
                if (xForce.CompareTo(yForce) == 0)
                {
                    return 0;
                }
                return xForce.CompareTo(yForce);
            }
            return x.color.CompareTo(y.color);
        }
    }
    /// <summary>
    /// Flag values 1, 2, 4 and 8 match the names given to checkBox1 to checkBox4, so onBoxSelect
    /// can parse a box name straight into its flag.
    /// </summary>
    public enum CheckType
    {
        One = 0x1,
        Two = 0x2,
        Three = 0x4,
        Four = 0x8,
    }
    private int type = 1;	//装备类型
    private int index = 0; //装备下标
    private int smeltLv = 0;	//装备熔炼等级

    protected override void OnStart()
    {
        // The widgets must exist before the mediator is registered, because the mediator receives
        // this window and may call setData or setSmelt on it.
        InitUI();
        AppFacade.getInstance().RegisterMediator(new InstrumentSmeltMediator(this));
        this.setSize(978, 510);
    }

    private SortInstrument sort;
    private void InitUI()
    {
        UISprite backgroud1 = UICreate.createUISprite(gameObject, "defaultBaseboard1", 345, -333);
        backgroud1.SetDimensions(624, 458);
        UISprite backgroud2 = UICreate.createUISprite(gameObject, "defaultBaseboard12", 345, -287);
        backgroud2.SetDimensions(595, 325);
        nameBg = UICreate.createUISprite(gameObject, "titleBg1", 345, -152);
        nameBg.SetDimensions(313, 31);
        nameBg.depth = 1;
        nameImage = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("instrument", "dun_name", "uiatlas"), 345, -152, 1, 1, 0);
        nameImage.depth = 2;
        lblLv = UICreate.createLabel(gameObject, "Lv.0", 475, -156, 100, 30, 20);
        lblLv.effectStyle = UILabel.Effect.None;
        lblLv.pivot = UIWidget.Pivot.Right;
        lblLv.transform.localPosition = new Vector3(475, -156, 0);
        lblLv.depth = 5;

        force = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("artifact", "force", "uiatlas"), 112, -280, 1, 1, 0);
        force.depth = 2;
        lblForce = UICreate.createLabel(gameObject, "", 145, -282, 100, 30, 20);
        lblForce.fontSize = 25;
        lblForce.spacingX = 2;
        lblForce.applyGradient = true;
        lblForce.effectStyle = UILabel.Effect.Shadow;
        lblForce.gradientTop = new Color32(240, 232, 85, 255);
        lblForce.gradientBottom = new Color32(218, 141, 30, 255);
        lblForce.name = "lblForce";
        lblForce.depth = 5;

        currProperty = UICreate.createLabel(gameObject, "", 160, -210, 100, 30, 20);
        currProperty.pivot = UIWidget.Pivot.TopLeft;
        currProperty.effectStyle = UILabel.Effect.None;
        currProperty.depth = 5;
        currProperty.spacingY = 5;
        currProperty.name = "currProperty";

        nextProperty = UICreate.createLabel(gameObject, "", 420, -210, 100, 30, 20);
        nextProperty.pivot = UIWidget.Pivot.TopLeft;
        nextProperty.transform.localPosition = new Vector3(420, -172);
        nextProperty.effectStyle = UILabel.Effect.None;
        nextProperty.depth = 5;
        nextProperty.spacingY = 5;
        nextProperty.color = Color.green;
        nextProperty.name = "nextProperty";

        noTips = UICreate.createLabel(gameObject, LanUtil.getValue(112031), 225, -387, 100, 30, 20);
        noTips.effectStyle = UILabel.Effect.None;
        noTips.depth = 5;
        noTips.name = "noTips";

        btnRight = UICreate.createCustomInlayButton(gameObject, "right_Arrow", "right_Arrow", "right_Arrow", "", 605, -218, OnLeftRightClick, "MyUISettings");
        btnRight.setDepth(5);
        btnRight.setSize(33, 56);

        btnLeft = UICreate.createCustomInlayButton(gameObject, "left_Arrow", "left_Arrow", "left_Arrow", "", 70, -218, OnLeftRightClick, "MyUISettings");
        btnLeft.setDepth(5);
        btnLeft.setSize(33, 56);

        // The max of 1000 and value of 15 set here are replaced by setData as soon as real smelt
        // data arrives.
        expBar = UICreate.createProgressBar(content);
        expBar.name = "expBar";
        expBar.setSize(515, 25);
        expBar.setLocation(88, -265);
        expBar.styleName = "ProgressBarGreen";
        expBar.setDepth(2);
        expBar.setMax(1000);
        expBar.setValue(15);

        //初始化箭头数组
        arrowList = new List<UISprite>();
        // Five hidden up-arrows, spaced 25 units apart down the next-property column.
        // getNextPropertyStr turns them on one per listed property, so the next-level text can
        // show at most five entries with arrows.
        for (int i = 0; i < 5; i++)
        {
            UISprite icon = UICreate.createUISprite(gameObject, "up_arrow");
            icon.transform.localPosition = new Vector3(405, -180 - i * 25, 0);
            icon.SetDimensions(20, 22);
            icon.depth = 3;
            icon.name = "arrow_" + (i + 1);
            icon.gameObject.SetActive(false);
            arrowList.Add(icon);
        }

        UISprite itemsBackground = UICreate.createUISprite(gameObject, "defaultBaseboard6", 345, -387);
        itemsBackground.SetDimensions(569, 98);
        dragMaterials = new DragList(gameObject, new Vector4(274, 0, 560, 84), DragList.Vertical, "dragList");
        dragMaterials.setCell<InstrumentListItem>(90, 90, 1, 1, 38, 0);
        dragMaterials.setLocation(70, -391, 0);
        dragMaterials.isHorizontalPage = false;
        dragMaterials.setBarVisible(false);
        dragMaterials.depth = PopupUtil.getNewDepth();

        checkBox1 = UICreate.createCheckBox(content, LanUtil.getValue(112015), 82, -421);
        // The name carries this box's CheckType flag value, which onBoxSelect parses.
        checkBox1.name = "1";
        checkBox1.setDepth(3);
        checkBox1.onSelect += new CheckBox.BoolCheckBoxDelegate(onBoxSelect);

        checkBox2 = UICreate.createCheckBox(content, LanUtil.getValue(112016), 226, -421);
        checkBox2.name = "2";
        checkBox2.setDepth(3);
        checkBox2.onSelect += new CheckBox.BoolCheckBoxDelegate(onBoxSelect);

        checkBox3 = UICreate.createCheckBox(content, LanUtil.getValue(112017), 370, -421);
        checkBox3.name = "4";
        checkBox3.setDepth(3);
        checkBox3.onSelect += new CheckBox.BoolCheckBoxDelegate(onBoxSelect);

        checkBox4 = UICreate.createCheckBox(content, LanUtil.getValue(112018), 514, -421);
        checkBox4.name = "8";
        checkBox4.setDepth(3);
        checkBox4.onSelect += new CheckBox.BoolCheckBoxDelegate(onBoxSelect);

        btnPutAll = UICreate.createButton(gameObject, LanUtil.getValue(112019), 160, -522, 125, 60, 24);
        btnPutAll.effectStyle(UILabel.Effect.None, Color.white);
        btnPutAll.setDepth(2);
        btnPutAll.onClick = onPutAllClick;

        btnSmelt = UICreate.createButton(gameObject, LanUtil.getValue(112006), 490, -522, 125, 60, 24);
        btnSmelt.effectStyle(UILabel.Effect.None, Color.white);
        btnSmelt.setDepth(2);
        btnSmelt.onClick = onSmeltClick;

        UISprite backgroud = UICreate.createUISprite(gameObject, "defaultBaseboard10", 820, -333);
        backgroud.SetDimensions(303, 461);

        dragItems = new DragList(gameObject, new Vector4(80, -175, 290, 450), DragList.Horizontal, "dragList");
        dragItems.setCell<InstrumentSmeltListCell>(105, 300, 1, 1, 38, 0);
        dragItems.setLocation(738, -164, 0);
        dragItems.isHorizontalPage = false;
        dragItems.setBarVisible(false);
        dragItems.depth = PopupUtil.getNewDepth();

        // The item list is filled at once, but the smelt info request waits 0.1 seconds, so it
        // goes out only after start-up has finished.
        initItemList();
        this.Invoke("smeltInfo", 0.1f);
    }

    /**
	* 设置基本信息
	**/
    public void setData(object obj)
    {
        // The hash must contain the keys type, smeltLv, quality and smeltPro, and each is cast or
        // converted directly. The slot index comes from InstrumentUtil.SelectIndex, not from the
        // hash.
        Hashtable hash = obj as Hashtable;
        type = (int)hash["type"];
        index = InstrumentUtil.SelectIndex;
        string smeltName = JsonUtil.getString(InstrumentUtil.getConfig(), type + ".name");
        nameImage.Url = UrlManager.ModuleAtlasPath("instrument", (smeltName + "_name"), "uiatlas");
        nameImage.MakePixelPerfect();
        smeltLv = (int)hash["smeltLv"];
        string text = string.Format("[{0}]" + "Lv." + smeltLv.ToString() + "[-]", InstrumentUtil.QuasInt[(int)hash["quality"]]);
        lblLv.text = text;
        // Slots are numbered 0 to 4, so the left arrow is hidden on the first slot and the right
        // arrow on the last.
        btnLeft.gameObject.SetActive(index != 0);
        btnRight.gameObject.SetActive(index != 4);
        // Every arrow is turned off first, because getNextPropertyStr only turns arrows on.
        // Without this reset, arrows from a slot with more properties would stay visible.
        for (int i = 0; i < arrowList.Count; i++)
        {
            arrowList[i].gameObject.SetActive(false);
        }
        Hashtable smeltHash = InstrumentUtil.getSmeltConfig(type, smeltLv);
		Dictionary<string,int> propDic = InstrumentUtil.getSmeltPropDic(type,smeltLv);
        currProperty.text = getPropertyStr(propDic);
        // Uses the property table for level smeltLv + 1. getNextPropertyStr returns early at max
        // level, before that table is read.
        nextProperty.text = getNextPropertyStr(propDic,InstrumentUtil.getSmeltPropDic(type,smeltLv + 1));
        int sealLv = (int)hash["sealLv"];
        lblForce.text = InstrumentUtil.GetSmeltForce(type, smeltLv, InstrumentUtil.getAdditionals(index)).ToString("0");

        expBar.setMax(Convert.ToInt64(smeltHash["totalProcess"]));
        // At max level the bar is drawn full and reads totalProcess/totalProcess. Below max it
        // shows the stored progress against that level's total.
        if (smeltLv >= InstrumentUtil.maxSmeltLv)
        {
            expBar.setValue(Convert.ToInt64(smeltHash["totalProcess"]));
            expBar.setText(smeltHash["totalProcess"] + "/" + smeltHash["totalProcess"]);
        }
        else
        {
            expBar.setValue(Convert.ToInt64(hash["smeltPro"]));
            expBar.setText(hash["smeltPro"] + "/" + smeltHash["totalProcess"]);
        }
    }

    public void setSmelt(Proto51403802 msg)
    {
        // The materials were used up by the smelt, so both backing lists are cleared and the
        // material panel is redrawn empty before the new level, exp and property text are applied.
        materialPropsList.Clear();
        materialList.Clear();
        dragMaterials.setListData(materialList);
        InstrumentUtil.setSmelt(msg.type, msg.lvl, msg.process);
        setData(InstrumentUtil.getSmeltHash(index));
    }

    /**
	* 初始化武器列表
	**/
    public void initItemList()
    {
        sort = new SortInstrument();
        // Gathers every InstrumentVO in pack provider 0 that InstrumentUtil.isInstrument accepts.
        // The list is sorted again after each add, so it is ordered by SortInstrument when the
        // loop ends.
        Hashtable propHash = PackListUtil.getInstance().getDataProvides(0);
        foreach (object vo in propHash.Values)
        {
            if (vo is InstrumentVO)
            {
                string id = (vo as InstrumentVO).id;
                if (InstrumentUtil.isInstrument(id))
                {
                    itemPropsList.Add(vo as InstrumentVO);
                    itemPropsList.Sort(sort);
                }
            }
        }
        // Category One is ticked by default. The bit is also set directly, and since OR-ing the
        // same flag twice changes nothing, category ends up with One set whether or not ticking
        // the box fires onBoxSelect.
        checkBox1.Selected = true;
        category |= CheckType.One;
        refreshList(itemPropsList);
    }

    /// <summary>
    /// The index parameter hides the field of the same name and only picks the panel: 1 rebuilds
    /// the item panel, and any other value rebuilds the material panel from the given list.
    /// </summary>
    private void refreshList(List<InstrumentVO> list, int index = 1)
    {
        bool isItemList = index == 1;
        if (isItemList)
            itemsList.Clear();
        else
            materialList.Clear();

        for (int i = 0; i < list.Count; i++)
        {
            InstrumentVO instrumentVO = new InstrumentVO();
            instrumentVO = list[i];
            if (isItemList)
                itemsList.Add(instrumentVO);
            else
                materialList.Add(instrumentVO);
        }
        if (isItemList)
        {
            dragItems.setListData(itemsList);
        }
        else
        {
            dragMaterials.setListData(materialList);
        }

        // The "no material" hint is checked on every refresh, even one that only rebuilt the item
        // panel, so it always matches the current material count.
        noTips.gameObject.SetActive(materialList.Count <= 0);
    }

    private void onSmeltClick(GameObject go)
    {
        // An empty material list shows the same text as the noTips hint and sends nothing.
        if (materialList.Count <= 0)
        {
            OperateAlert.getInstance().show(LanUtil.getValue(112031));
            return;
        }
        for (int i = 0; i < materialPropsList.Count; i++)
        {
            // If any chosen material has color 4 or higher, a confirmation popup appears first,
            // unless the "InstrumentSmelt" entry in NoMoreTipsWindow.tipsDic2 is true. The popup's
            // confirm action is onSmelt, so the request is only sent after the player agrees.
            if (materialPropsList[i].color >= 4)
            {
                bool tipState = false;
                if (!(NoMoreTipsWindow.tipsDic2.TryGetValue("InstrumentSmelt", out tipState) && tipState))
                {
                    NoMoreTipsWindow.boxShow = true;
                    NoMoreTipsWindow.showPopup("InstrumentSmelt", LanUtil.getValue(112037),
                        onSmelt, null, LanUtil.getValue(100205), LanUtil.getValue(112036));
                    return;
                }
            }
        }
        onSmelt();
    }

    private void onSmelt()
    {
        Hashtable hash = new Hashtable();
        hash["type"] = type;
        // Sends the displayed object list, which holds the same InstrumentVO objects as
        // materialPropsList.
        hash["list"] = materialList;
        AppFacade.getInstance().SendNotification("sInstrumentSmelt", hash);
    }

    private void OnLeftRightClick(GameObject go)
    {
        // The clicked object's name decides the direction. A name that matches neither case leaves
        // targetIndex equal to the current slot, which requests that slot's info again.
        int targetIndex = index;
        switch (go.name)
        {
            case "left_Arrow":
                targetIndex--;
                if (targetIndex < 0)
                    return;
                break;
            case "right_Arrow":
                targetIndex++;
                if (targetIndex > 4)
                    return;
                break;
        }
        Hashtable hash = InstrumentUtil.getSmeltHash(targetIndex);
        if (hash != null)
        {
            // Only an active slot becomes the new SelectIndex and gets its info requested; an
            // inactive one just shows an alert. When the new data arrives through the mediator,
            // setData redraws the screen for that slot.
            if (InstrumentUtil.getActive(targetIndex))
            {
                InstrumentUtil.SelectIndex = targetIndex;
                AppFacade.getInstance().SendNotification("InstrumentSmeltInfo", hash);
            }
            else
            {
                OperateAlert.getInstance().show(LanUtil.getValue(112035));
            }
        }
    }

    public string getPropertyStr(Dictionary<string, int> dic)
    {
        // The first seven entries of InstrumentUtil.propStringList are single values, each
        // labelled by the language id 104902 + i. From entry 7 on, keys come in min/max pairs
        // whose label depends on the slot type and on whether i is past 16. For example, a value
        // of 50 at i = 0 gives label+"50", and values 10 and 20 at i = 8 and 9 give type label +
        // range label + "10-20". The i++ skips the max key so it is not read again as a new entry.
        // The last newline is trimmed.
        if (dic.Count == 0) return "";
        string returnValue = "";
        for (int i = 0; i < InstrumentUtil.propStringList.Count; i++)
        {
            int value1 = 0;
            if (dic.TryGetValue(InstrumentUtil.propStringList[i], out value1))
            {
                if (i < 7)
                {
                    returnValue += LanUtil.getValue(104902 + i) + value1 + "\n";
                }
                else
                {
                    int value2 = 0;
                    if (dic.TryGetValue(InstrumentUtil.propStringList[i + 1], out value2))
                    {
                        string rangeLabel = i > 16 ? LanUtil.getValue(112025) : LanUtil.getValue(112024);
                        returnValue += LanUtil.getValue(112008 + (type - 1)) + rangeLabel + value1 + "-" + value2 + "\n";
                        i++;
                    }
                }
            }
        }
        if (returnValue != "")
        {
            returnValue = returnValue.Substring(0, returnValue.Length - 1);
        }
        return returnValue;
    }

    /**
     * 获取下级属性
     *
     */
    public string getNextPropertyStr(Dictionary<string, int> currDic,Dictionary<string, int> nextDic)
    {
        // At max level there is nothing to compare against, so the current-property text is moved
        // to x = 275 to sit alone and the next column is left empty.
        if (smeltLv >= InstrumentUtil.maxSmeltLv)
        {
            currProperty.transform.localPosition = new Vector3(275, -172);
            return "";
        }
        currProperty.transform.localPosition = new Vector3(160, -172);
		string returnValue = "";
        int arrowIndex = 0;
        for (int i = 0; i < InstrumentUtil.propStringList.Count; i++)
        {
            int value1 = 0;
            int value2 = 0;
            // A property is listed only when both levels have it, and only the increase is shown.
            // For example, current 100 and next 130 gives "+30", and a range going from 10-20 to
            // 12-25 gives "+(2-5)". arrowIndex counts every property found at both levels and
            // picks which of the five arrows to show.
            if (currDic.TryGetValue(InstrumentUtil.propStringList[i], out value1) && nextDic.TryGetValue(InstrumentUtil.propStringList[i], out value2))
            {
                if (i < 7)
                {
                    returnValue += "+" + (value2 - value1) + "\n";
                    arrowList[arrowIndex].gameObject.SetActive(true);
                }
                else
                {
                    int tempValue1 = 0;
                    int tempValue2 = 0;
                    if (currDic.TryGetValue(InstrumentUtil.propStringList[i + 1], out tempValue1) && nextDic.TryGetValue(InstrumentUtil.propStringList[i + 1], out tempValue2))
                    {
                        returnValue += "+(" + (value2 - value1) + "-" + (tempValue2 - tempValue1) + ")\n";
                        arrowList[arrowIndex].gameObject.SetActive(true);
                        i++;
                    }
                }
                arrowIndex++;
            }
        }

        if (returnValue != "")
        {
            returnValue = returnValue.Substring(0, returnValue.Length - 1);
        }
        return returnValue;
    }

    public void setPutInItem(InstrumentVO item)
    {
        if (itemPropsList != null)
        {
            for (int i = 0; i < itemPropsList.Count; i++)
            {
                // Items are matched by their index field, not by reference, and only the first
                // match is removed.
                if (itemPropsList[i].index == item.index)
                {
                    itemPropsList.RemoveAt(i);
                    break;
                }
            }
            refreshList(itemPropsList);
        }

        if (materialPropsList != null)
        {
            // Moving a material back adds it to the end of the item list and then sorts it, but a
            // new material is only appended, so materials stay in the order they were added until
            // "put all" sorts them.
            materialPropsList.Add(item);
            refreshList(materialPropsList, 2);
        }
    }

    public void setPutOutMaterial(InstrumentVO item)
    {
        if (itemPropsList != null)
        {
            itemPropsList.Add(item);
            itemPropsList.Sort(sort);
            refreshList(itemPropsList);
        }

        if (materialPropsList != null)
        {
            for (int i = 0; i < materialPropsList.Count; i++)
            {
                if (materialPropsList[i].index == item.index)
                {
                    materialPropsList.RemoveAt(i);
                    break;
                }
            }

            refreshList(materialPropsList, 2);
        }
    }

    private void onBoxSelect(CheckBox go, bool state)
    {
        // The box name is its flag value. Unticking uses XOR, which clears the bit only because a
        // box is unticked only after it was ticked and its bit set.
        int checkBit = int.Parse(go.gameObject.name);
        if (state)
        {
            category |= (CheckType)checkBit;
        }
        else
        {
            category ^= (CheckType)checkBit;
        }
    }

    private void trySetItemList()
    {

    }

    private void onPutAllClick(GameObject obj)
    {
        // The type digit here is read from id position 8. Every item whose type is ticked in
        // category is copied into materials; the four checks cannot overlap because type has one
        // value per item.
        for (int i = 0; i < itemPropsList.Count; i++)
        {
            int type = Convert.ToInt32(itemPropsList[i].id.Substring(8, 1));
            if ((category & CheckType.One) > 0 && type == 1)
            {
                materialPropsList.Add(itemPropsList[i]);
            }
            if ((category & CheckType.Two) > 0 && type == 2)
            {
                materialPropsList.Add(itemPropsList[i]);
            }
            if ((category & CheckType.Three) > 0 && type == 3)
            {
                materialPropsList.Add(itemPropsList[i]);
            }
            if ((category & CheckType.Four) > 0 && type == 4)
            {
                materialPropsList.Add(itemPropsList[i]);
            }
        }

        // The removal test matches the copy loop above, so each item copied into materials is also
        // removed from the candidate list and is never in both.
        itemPropsList.RemoveAll(delegate(InstrumentVO item)
        {
            int type = Convert.ToInt32(item.id.Substring(8, 1));
            if ((category & CheckType.One) > 0 && type == 1)
            {
                return true;
            }
            else if ((category & CheckType.Two) > 0 && type == 2)
            {
                return true;
            }
            else if ((category & CheckType.Three) > 0 && type == 3)
            {
                return true;
            }
            else if ((category & CheckType.Four) > 0 && type == 4)
            {
                return true;
            }
            return false;
        });

        // Both lists are sorted again, so after "put all" the two panels are both in
        // SortInstrument order.
        if (itemPropsList != null)
        {
            itemPropsList.Sort(sort);
            refreshList(itemPropsList);
        }

        if (materialPropsList != null)
        {
            materialPropsList.Sort(sort);
            refreshList(materialPropsList, 2);
        }
    }

    private void smeltInfo()
    {
        // Asks for the current slot's smelt info. setData draws it when the mediator forwards the
        // reply.
        AppFacade.getInstance().SendNotification("InstrumentSmeltInfo", InstrumentUtil.getSmeltHash(InstrumentUtil.SelectIndex));
        this.CancelInvoke("smeltInfo");
    }


    public override void destroy()
    {
        // The summary info request is only sent when InstrumentUtil.jump is 0. It goes out before
        // the base teardown runs.
        if (InstrumentUtil.jump == 0)
            AppFacade.getInstance().SendNotification("sInstrumentInfo");
        base.destroy();
        // The two atlas images are cleaned and dropped, and the mediator is removed by name so it
        // no longer points at this closed window.
        if (nameImage != null)
        {
            nameImage.Clean();
            nameImage = null;
        }
        if (force != null)
        {
            force.Clean();
            force = null;
        }
        AppFacade.getInstance().RemoveMediator("InstrumentSmeltMediator");
    }
}
