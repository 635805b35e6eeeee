/*
 * Builds the panel for a collection activity with a single reward entry: the required items with
 * needed-versus-owned counts, the reward items, a claim counter, and a button that either claims
 * the reward or opens the activity's linked module. setData publishes the activity as
 * ServingActivityUtil.currActivityData, loads the type and config, rebuilds the item images and
 * then refreshes the labels. Only reward_info[0] is ever read, so at least one entry is required.
 * The widgets exist only after OnStart, so refreshLabelText does nothing until isCreate is set,
 * and OnStart then calls it once itself.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;

/// <summary>
/// serving activity collee panel.
/// </summary>
public class SACollectionPanel : BasePanel
{

	private string activityInfo;
	private Proto.PActTypeItem data;
	private UILabel lblActivityInfo;
    private UILabel lblRewardTimes;
    private UIAtlasSimpleBg bg;
    private UISprite activityInfoBg;
    private Button btnOperate;
    private List<ToolImage> imageList = new List<ToolImage>();
    private List<UILabel> processList = new List<UILabel>();

    private int type;
    private Dictionary<string,object> config;

	protected override  void OnStart ()
	{
        activityInfoBg = UICreate.createUISprite(gameObject, "boardFrame", 572, -110);
        activityInfoBg.SetDimensions(764, 105);
        activityInfoBg.depth = 1;

		lblActivityInfo = UICreate.createLabel (activityInfoBg.gameObject, activityInfo, 0, 0, 100, 30, 20);
        lblActivityInfo.fontSize = 20;
        lblActivityInfo.pivot = UIWidget.Pivot.TopLeft;
		lblActivityInfo.transform.localPosition = new Vector3 (-357, 36);
        lblActivityInfo.overflowMethod = UILabel.Overflow.ShrinkContent;
        lblActivityInfo.SetDimensions(714, 95);
		lblActivityInfo.name = "lblActivityInfo";
		lblActivityInfo.effectStyle = UILabel.Effect.None;
        lblActivityInfo.depth = 2;

        lblRewardTimes = UICreate.createLabel(gameObject, "", 655, -526, 100, 30 , 20);
        lblRewardTimes.effectStyle = UILabel.Effect.None;
        lblRewardTimes.name = "lblRewardTimes";
        lblRewardTimes.depth = 3;

        lblRemark = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        lblRemark.fontSize = 18;
        lblRemark.pivot = UIWidget.Pivot.Right;
        lblRemark.effectStyle = UILabel.Effect.None;
        lblRemark.name = "lblRemark";
        lblRemark.depth = 2;
        lblRemark.transform.localPosition = new Vector3(935, -157);

        //创建领取按钮
        btnOperate = UICreate.createButton(gameObject, "", 571, -512, 125, 60, 24);
        btnOperate.setSize(135, 60);
        btnOperate.setDepth(2);
        btnOperate.onClick = onBtnClick;
        bg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("servingActivity", "bb1", "uiatlas"), 571, -369, 768, 389);
        bg.depth = 1;
        frame = UICreate.createUISprite(gameObject, "defaultBaseboard6", 567, -244);
        frame.depth = 2;

        UISprite arrow = UICreate.createUISprite(gameObject, "rightArrow", 571, -342);
        arrow.transform.localEulerAngles = new Vector3(0, 180, -90);
        arrow.SetDimensions(93, 60);
        arrow.depth = 2;
        // Marks the widgets as built so that refreshLabelText stops returning early.
        isCreate = true;
        refreshLabelText();
	}

    void onBtnClick(GameObject go)
    {
        // Type 1032 checks limits first: once sub_value reaches the entry's times it shows alert
        // text 108214, and with nothing arrived it shows 108213; both end the click.
        if (data.first_type == 1032)
        {
            if (data.sub_value >= data.reward_info[0].times)
            {
                OperateAlert.getInstance().show(LanUtil.getValue(108214));
                return;
            }
            if (data.reward_info[0].arrive == 0)
            {
                OperateAlert.getInstance().show(LanUtil.getValue(108213));
                return;
            }
        }
        // Flag 0 claims the reward. The request uses the shared activity index, and the labels
        // refresh 0.2 s later through Invoke.
        if (data.reward_info[0].draw_flag == 0)
        {
            Hashtable ht = new Hashtable();
            ht["act_index"] = ServingActivityUtil.currActivityData.act_index;
            ht["reward_index"] = data.reward_info[0].index;
            ht["reward_count"] = data.reward_info[0].reward_set.Count;
            AppFacade.getInstance().SendNotification("sGetActivityAward", ht);
            Invoke("refreshLabelText", 0.2f);
        }
        else if (data.reward_info[0].draw_flag == 2 || ServingActivityUtil.isRepeated())
        {
            // Reached for flag 2, or for any nonzero flag on a repeatable activity; flag 1 on a
            // non-repeatable activity does nothing. The target module name comes from the config's
            // link entry.
            string temp = config["link"] as string;
            if (config["link"] as string == "consume")
            {
                // For consume links the target depends on the parity of whole milliseconds since
                // startup: Time.time 12.5 gives 12500, which is even, so Treasure. Treasure falls
                // back to Mall when that function is not open.
                temp =(int)(Time.time * 1000) % 2 == 0 ? "Treasure" : "Mall";
                if (temp == "Treasure" && !MainWinUtil.IsOpenedFunction(temp, false))
                    temp =  "Mall";
            }
            // The module opens only when the name is non-empty and the function is open; PayWindow
            // is accepted without that check.
            if (!string.IsNullOrEmpty(temp)
                && (MainWinUtil.IsOpenedFunction(temp, true) || temp == "PayWindow"))
            {
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam(temp, 0, ModuleParam.ACTION_AUTO));
            }
        }
    }

   public override void setData(object obj)
    {
        data = obj as Proto.PActTypeItem;
        ServingActivityUtil.currActivityData = data;
        type = ServingActivityUtil.getType();
        config = ServingActivityConfig.getActivity();
        createImage(data.reward_info[0].reward_set, data.reward_info[0].cond);
        setActivityLabel();
    }
    void createImage(List<Proto.ProtoItem> itlist, List<long> list)
    {
        //刷新前清理掉之前保存的图片
        for (int i = 0; i < imageList.Count; i++)
        {
            imageList[i].Clean();
            UnityEngine.Object.Destroy(imageList[i].gameObject);
        }
        // The count labels are children of the destroyed images and go with them, so clearing
        // processList only drops the references.
        processList.Clear();
        imageList.Clear();
        // Conditions are triples (id, bind, needed count). Their row starts at 612 - 47*count/3,
        // evaluated left to right in integers, and steps by 100: three conditions (count 9) give
        // 612 - 423/3 = 471, placing images at 471, 571 and 671.
        int x = 612 - 47 * list.Count / 3; 
        for (int i = 0; i < list.Count; i += 3)
        {
            ToolVO vo = new ToolVO();
            vo.id = list[i].ToString();
            vo = MoreUtil.PackVo(vo.id);
            vo.bind = Convert.ToInt32(list[i + 1]);
            ToolImage image = UICreate.create<ToolImage>(gameObject, x + 100 * i / 3, -244, 0);
            image.name = "image" + i.ToString("D2");
            image.gameObject.AddComponent<UIDragPanelContents>();
            image.cellType = CellType.Cell_Prop;
            image.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            image.setPackImageDepth(3);
            image.showItemCount = false;
            image.Value = vo;
            imageList.Add(image);
            // Items accepted by showLighEffect get an extra effect object on top of their image.
            if (ServingActivityUtil.showLighEffect(vo.id))
            {
                UIEffect effectShop = UICreate.createEffect(image.gameObject, UrlManager.ModelPath("GUI_qianghua_gold", "effects/equipEffect"));
            }
            UILabel count = UICreate.createLabel(image.gameObject, "", 0, 0, 100, 30, 20);
            count.pivot = UIWidget.Pivot.Right;
            count.transform.localPosition = new Vector3(32, -25);
            count.effectStyle = UILabel.Effect.Outline;
            count.depth = 7;
            processList.Add(count);
            // The bag quantity is compared with the need: 5 owned of 3 needed shows
            // 3/[00ff00]5[-], and 2 owned shows 3/[ff0000]2[-].
            IToolVO bag = PackListUtil.getInstance().getVoInBag(vo.id);
            int need = Convert.ToInt32(list[i + 2]);
            string col = bag.counts >= need ? "[00ff00]" : "[ff0000]";
            count.text = need + "/" + col + bag.counts + "[-]";
        }
        // Rewards use their full count on the lower row: two rewards give x = 620 - 94 = 526, so
        // the images sit at 526 and 626.
        x = 620 - 47 * itlist.Count;
        for (int i = 0; i < itlist.Count; i++)
        {
            ToolVO vo = new ToolVO();
            vo.id = itlist[i].id.ToString();
            vo = MoreUtil.PackVo(vo.id);
            vo.index = itlist[i].index;
            vo.counts = 0;
            vo.bind = itlist[i].bind;
            vo.counts = itlist[i].amount;
            ToolImage image = UICreate.create<ToolImage>(gameObject, x + 100 * i, -433, 0);
            image.name = "award image";
            image.gameObject.AddComponent<UIDragPanelContents>();
            image.cellType = CellType.Cell_Prop;
            image.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            image.Value = vo;
            image.setPackImageDepth(3);
            imageList.Add(image);
        }
        // The arrive count is attached to the last image created, which is the last reward, or the
        // last condition if there are no rewards; at least one image is required here.
        UILabel count2 = UICreate.createLabel(imageList[imageList.Count - 1].gameObject, "", 0, 0, 100, 30, 20);
        count2.pivot = UIWidget.Pivot.Left;
        count2.transform.localPosition = new Vector3(40, -25);
        count2.effectStyle = UILabel.Effect.Outline;
        count2.depth = 7;
        processList.Add(count2);
        count2.text = "×" + data.reward_info[0].arrive;
    }

	public override void dispose ()
	{
	}

	/// <summary>
	/// Builds activityInfo from the start tick, the stop tick and the content. The refresh fills
	/// the label through tickTimeLabel instead, so this string shows only as the label's initial
	/// text in OnStart.
	/// </summary>
	private void setActivityLabel()
	{

		string start = TimeTransform.getInstance ().transSeconds10(data.start_tick);
		string stop = TimeTransform.getInstance ().transSeconds10(data.stop_tick);
		activityInfo = LanUtil.getValue(108200) + start + "-" + stop + "\n";
        activityInfo += LanUtil.getValue(108201) + data.content;//活动详细描述
		refreshLabelText();
	}
    private bool isCreate = false;

	private void refreshLabelText()
    {
        if (!isCreate) return;
        ServingActivityUtil.tickTimeLabel(lblActivityInfo, LanUtil.getValue(108200), data,
                LanUtil.getValue(108201) + data.content ,"");
        // Shows sub_value against the entry's times through format text 108212.
        lblRewardTimes.text = string.Format(LanUtil.getValue(108212), data.sub_value , data.reward_info[0].times);
        // The frame is 12 units wide plus 107 per condition: three conditions give 333.
        frame.SetDimensions(12 + data.reward_info[0].cond.Count / 3 * 107, 96);
        //设置活动领取按钮的状态
        if (data.reward_info[0].draw_flag == 2 || (ServingActivityUtil.isRepeated() && data.reward_info[0].draw_flag == 1))
        {
            // Same rule as the list rows but without their type exceptions: flag 2, or flag 1 on a
            // repeatable activity, shows the getway caption. Otherwise the caption comes from key
            // 110060 + flag, and flag 1 disables the button.
            btnOperate.enable = true;
            btnOperate.setText(config["getway"] as string);
        }
        else
        {
            btnOperate.enable = data.reward_info[0].draw_flag != 1;
            btnOperate.setText(LanUtil.getValue(110060 + data.reward_info[0].draw_flag));
        }

        string tempText = "";
        // remark is a format string with one slot, filled with second_sub in highlight colour;
        // without it the label is emptied.
        if (config.ContainsKey("remark"))
            tempText = string.Format(config["remark"] as string, "[ffb400]" + data.second_sub + "[-]");
        lblRemark.text = tempText;
    }

    private UILabel lblRemark;
    private UISprite frame;
}
