/*
 * Handles activities with one counted reward condition: time and content, the reward items as
 * icons, a progress bar, remaining claims and an action button. setData records the shared current
 * activity, reads the type and config, refreshes the labels and rebuilds the icons from
 * reward_info[0]. refreshLabelText waits until OnStart has created the widgets and set isCreate.
 * The button either sends a claim or opens the module named by config "link", with "consume"
 * resolved to one of two modules.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Proto;

public class SAOneLinePanel : BasePanel {
    private int type;

    private string activityInfo;
    
	private Proto.PActTypeItem data;
    
    private UILabel lblActivityInfo;
	
    private UILabel lblRewardTimes;
    
	private UILabel lblRewardCondition;

    private UIAtlasSimpleBg bg;

    private UISprite rightBg;//背景底版样式一
	
    private UISprite activityInfoBg;
    private UIAtlasSimpleBg getAwardConditionBg;
	
    private Button btnOperate;

    /// <summary>
    /// Icons built by createImage, kept so that the next call can clean and destroy them before
    /// making new ones.
    /// </summary>
    private List<ToolImage> imageList = new List<ToolImage>();
	
    private ProgressBar progressBar;

    private Dictionary<string, object> config;

    /// <summary>
    /// Set at the end of OnStart; refreshLabelText returns early until then because the widgets are
    /// not yet created.
    /// </summary>
    private bool isCreate = false;

    private UILabel lblRemark;

    protected override void OnStart(){

        rightBg = UICreate.createUISprite(gameObject, "defaultBaseboard1", 572, -370);
        rightBg.SetDimensions(764, 388);
        UISprite bottomplate = UICreate.createUISprite(gameObject, "bottomplate", 570, -370);
        bottomplate.depth = 1;
        bottomplate.SetDimensions(754, 372);

        lblActivityInfo = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        lblActivityInfo.overflowMethod = UILabel.Overflow.ShrinkContent;
        lblActivityInfo.SetDimensions(714, 95);
        lblActivityInfo.name = "lblActivityInfo";
        lblActivityInfo.effectStyle = UILabel.Effect.None;
        lblActivityInfo.depth = 3;
        lblActivityInfo.pivot = UIWidget.Pivot.TopLeft;
        lblActivityInfo.spacingY = 10;
        lblActivityInfo.transform.localPosition = new Vector3(223, -71);

        
        lblRewardCondition = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        lblRewardCondition.effectStyle = UILabel.Effect.None;
        lblRewardCondition.name = "lblRewardCondition";
        lblRewardCondition.depth = 3;
        lblRewardCondition.pivot = UIWidget.Pivot.Center;
        lblRewardCondition.transform.localPosition = new Vector3(580, -332);

        lblRewardTimes = UICreate.createLabel(gameObject, "", 679, -466, 100, 30, 20);
        lblRewardTimes.effectStyle = UILabel.Effect.None;
        lblRewardTimes.name = "lblRewardTimes";
        lblRewardTimes.depth = 3;

        lblRemark = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
		lblRemark.fontSize = 20;
		lblRemark.pivot = UIWidget.Pivot.Right;
		
		lblRemark.effectStyle = UILabel.Effect.None;
		lblRemark.name = "lblRemark";
		lblRemark.depth = 2;
        lblRemark.transform.localPosition = new Vector3(935, -140);

        btnOperate = UICreate.createButton(gameObject, "", 585, -445, 125, 60, 24);
        btnOperate.setSize(155, 58);
        btnOperate.setDepth(2);
        btnOperate.onClick = onBtnClick;

        activityInfoBg = UICreate.createUISprite(gameObject, "boardFrame", 572, -110);
        activityInfoBg.SetDimensions(764, 105);
        activityInfoBg.depth = 2;

        // Shows progress toward one cond[0] threshold; refreshLabelText sets its value, text and
        // max.
        progressBar = UICreate.createProgressBar(gameObject);
        progressBar.name = "progressBar";
        progressBar.setLocation(305,-383);
        progressBar.styleName = "ProgressBarGreen";
        progressBar.fgHeight = 20;
        progressBar.setSize(556, 30);
        progressBar.setDepth(3);

        isCreate = true;

        refreshLabelText();
	}
	
    private void onBtnClick(GameObject go) {
        // Flag 0 sends the claim, then uses MonoBehaviour.Invoke to schedule setButtonText by name
        // 0.1 seconds later.
        if (data.reward_info[0].draw_flag == 0)
        {
            Hashtable ht = new Hashtable();
            ht["act_index"] = ServingActivityUtil.currActivityData.act_index;
            ht["reward_index"] = data.reward_info[0].index;
            ht["reward_count"] = data.reward_info[0].reward_set.Count;
            AppFacade.getInstance().SendNotification("sGetActivityAward", ht);
            Invoke("setButtonText", 0.1f);
        }
        else if (data.reward_info[0].draw_flag == 2 || ServingActivityUtil.isRepeated())
        {
            string linkHash = config["link"] as string;
            // "consume" picks a module by the parity of elapsed milliseconds: Time.time 12.346
            // gives 12346, which is even, so "Treasure"; 12.345 gives "Mall". Treasure falls back
            // to Mall when IsOpenedFunction reports it closed.
            if (config["link"] as string == "consume")
            {
                linkHash = ((int)(Time.time * 1000)) % 2 == 0 ? "Treasure" : "Mall";
                if (linkHash == "Treasure" && !MainWinUtil.IsOpenedFunction(linkHash, false)) linkHash = "Mall";
            }
            // An empty link opens nothing; "PayWindow" opens even when the IsOpenedFunction check
            // fails.
            if (!string.IsNullOrEmpty(linkHash) && (MainWinUtil.IsOpenedFunction(linkHash, true) || linkHash == "PayWindow"))
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam(linkHash, 0, ModuleParam.ACTION_AUTO, null));
        }
    }

    public override void setData(object obj)
    {
		data = obj as Proto.PActTypeItem;
		ServingActivityUtil.currActivityData = data;
        type = ServingActivityUtil.getType();
        config = ServingActivityConfig.getActivity();
        setActivityLabel();
		// Only the first reward entry's items become icons, so reward_info must not be empty.
		createImage(data.reward_info[0].reward_set);
	}

	public override void dispose() {
	}

    private void setActivityLabel()
    {
        string startTime = TimeTransform.getInstance().transSeconds10(data.start_tick);
        string stopTime = TimeTransform.getInstance().transSeconds10(data.stop_tick);
        activityInfo = LanUtil.getValue(108200) + startTime + "-" + stopTime + "\n";
        activityInfo = activityInfo + LanUtil.getValue(108201) + data.content;
        refreshLabelText();
    }

    private void refreshLabelText()
    {
        if (!isCreate) return;
        ServingActivityUtil.tickTimeLabel(lblActivityInfo, LanUtil.getValue(108200), data, LanUtil.getValue(108201) + data.content, "");
        // Remaining claims are arrive minus drawed; arrive 3 and drawed 1 shows 2.
        lblRewardTimes.text = LanUtil.getValue(108202) + (data.reward_info[0].arrive - data.reward_info[0].drawed);
        lblRewardCondition.text = data.reward_info[0].content;

        // The go-to state covers flag 2, or flag 1 when isRepeated() is true: the button is
        // enabled with the config "getway" text. Otherwise the button is disabled only for flag 1,
        // and its text key is 110060 plus the flag.
        if (data.reward_info[0].draw_flag == 2||
            (ServingActivityUtil.isRepeated() && data.reward_info[0].draw_flag == 1))
        {
            btnOperate.enable = true;//前往
            btnOperate.setText(config["getway"] as string);
        }
        else
        {
            btnOperate.enable = data.reward_info[0].draw_flag != 1;
            btnOperate.setText(LanUtil.getValue(110060 + data.reward_info[0].draw_flag));
        }

        // Unclaimed count times the threshold, plus the part of sub_value past the last full
        // threshold. With cond[0] 100, arrive 3, drawed 1 and sub_value 350, this gives 2*100 + 50
        // = 250. The operands are integral, so a cond[0] of 0 throws DivideByZeroException.
        long value = (data.reward_info[0].arrive - data.reward_info[0].drawed) * data.reward_info[0].cond[0] 
            + data.sub_value % data.reward_info[0].cond[0];
        progressBar.setValue(value);
        progressBar.setText(LanUtil.StringProfile(new string[] { value.ToString(), "/", data.reward_info[0].cond[0].ToString() }));
        progressBar.setMax(data.reward_info[0].cond[0]);

        string str = "";
        // Unlike SANoLinePanel, the remark is cleared to empty when config has no "remark".
        if (config.ContainsKey("remark")) str = string.Format(config["remark"] as string, "[ffb400]" + data.second_sub + "[-]");
        lblRemark.text = str;
    }

    /// <summary>
    /// Each ProtoItem's id is passed as a string to MoreUtil.PackVo, and index, amount and bind are
    /// copied onto the returned ToolVO; the first new ToolVO only carries the id.
    /// </summary>
    private void createImage(List<ProtoItem> itemList) {
    	
    	List<ToolVO> list = new List<ToolVO>();
    	for(int i=0;i<itemList.Count;i++) {
    		ProtoItem item = itemList[i];
    		ToolVO vo = new ToolVO();
    		vo.id = item.id+"";
    		vo = MoreUtil.PackVo(vo.id);
    		vo.index = item.index;
    		vo.counts = item.amount;
    		vo.bind = item.bind;
    		list.Add(vo);
    	}

        //清理旧的图片
        for (int i = 0; i < imageList.Count; ++i)
        {
            // The old icons are cleaned first; Object.Destroy removes their GameObjects at the end
            // of the frame.
            imageList[i].Clean();
            UnityEngine.Object.Destroy(imageList[i].gameObject);
        }
        imageList.Clear();

    	// Icons are spaced 100 apart, starting at 612 minus 47 per item, which keeps the row near
    	// x 570; 3 items give x 471, 571 and 671.
    	int xdel = 612-47*list.Count;
    	for (int i=0;i<list.Count;i++) {
            ToolImage image = UICreate.create<ToolImage>(this.gameObject, xdel + 100 * i, -244);
            // Names are zero-padded to two digits: image00, image01 and so on.
            image.name = "image" + i.ToString("D2");
            // NGUI's UIDragPanelContents passes drags that start on the icon on to the enclosing
            // drag panel.
            image.gameObject.AddComponent<UIDragPanelContents>();
            image.cellType = CellType.Cell_Prop;
            image.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            image.setPackImageDepth(3);
            image.Value = list[i];
            imageList.Add(image);					

			//加光效
            if (ServingActivityUtil.showLighEffect(list[i].id))
            {
				UIEffect effect = UICreate.createEffect(image.gameObject, UrlManager.ModelPath("GUI_qianghua_gold", "effects/equipEffect"), 0, 0, 0, null);
            }				
    	}

    }
}
