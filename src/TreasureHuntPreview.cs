/*
 * Builds a scrollable preview of treasure-hunt rewards, split into a mount list and a prop list
 * read from the treasure-hunt config. OnStart first runs initData, which turns each configured id
 * into a bound PropsVO and computes line, the row count of the longer list at six icons per row.
 * initUI then sizes the drag list from line, so it must run after initData. The setData coroutine
 * wraps both lists in TreasureHuntListData entries, each with its own row count, indent and
 * ToolType. It shows the mount entry first and appends the prop entry two frames later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Proto;
using AssemblyCSharp;

public class TreasureHuntPreview : Window
{
    /// <summary>
    /// Icons per row; every row count here is a ceiling division by this value, e.g. 13 items give
    /// (13 + 5) / 6 = 3 rows.
    /// </summary>
    public const int numPerLine = 6;

    /// <summary>
    /// Row count of whichever list needs more rows; set in initData and read by initUI and setData.
    /// </summary>
    private int line;

    private UILabel lblTitle;

    private UISprite titleBg;

    private UISprite bg;

    private DragList dragList;

    private List<string> toolTypes = new List<string>() {
            "mount",    // 坐骑
            "prop"      // 道具
        };

    private Dictionary<string, List<object>> toolDic;
    private List<ToolType> typeList = new List<ToolType> {
        ToolType.Mount, ToolType.Prop
    };
    /// <summary>
    /// Index 0 holds mounts and index 1 props, matching the order of typeList; each keeps all of
    /// its items under voDic key 0.
    /// </summary>
    private List<TreasureHuntListData> tempList;

    protected override void OnStart()
    {
        updateReaderQ(3400);
        initData();
        initUI();
        StartCoroutine(setData());
    }

    private void initData()
    {
        List<object> toolByType;

        toolDic = new Dictionary<string, List<object>>();  //根据类型存储数据   
        #region
        foreach (string toolType in toolTypes)
        {
            toolByType = JsonUtil.getMiniObject(TreasureHuntUtil.getConfig(), toolType) as List<object>;
            toolDic.Add(toolType, toolByType);    //加入坐骑和道具
        }

        tempList = new List<TreasureHuntListData>();
        for (int i = 0; i < 2; i++)
            tempList.Add(new TreasureHuntListData());

        int j;
        PropsVO tempPropVO;
        
        foreach (KeyValuePair<string, List<object>> itemList in toolDic)
        {
            // A null list is skipped, leaving that entry's voDic empty so getCount gives 0 and the
            // entry takes no rows.
            if (itemList.Value == null){
                continue;
            }
            switch (itemList.Key)
            {
                case "mount":
                    for (j = 0; j < itemList.Value.Count; j++)
                    {
                        tempPropVO = MoreUtil.getVoById(itemList.Value[j].ToString()) as PropsVO;
                        // Every preview item is marked bound before being stored.
                        tempPropVO.bind = ToolUtil.BINDED;
                        if (!tempList[0].voDic.ContainsKey(0))
                            tempList[0].voDic[0] = new List<ToolVO>();  //种类
                        tempList[0].voDic[0].Add(tempPropVO);
                    }
                    break;
                case "prop":
                    for (j = 0; j < itemList.Value.Count; j++)
                    {
                        tempPropVO = MoreUtil.getVoById(itemList.Value[j].ToString()) as PropsVO;
                        tempPropVO.bind = ToolUtil.BINDED;
                        if (!tempList[1].voDic.ContainsKey(0))
                            tempList[1].voDic[0] = new List<ToolVO>();
                        tempList[1].voDic[0].Add(tempPropVO);
                    }
                    break;
            }
        }
        #endregion

        // 行数最大
        line = Mathf.Max((getCount(tempList[0]) + (numPerLine) - 1) / (numPerLine), (getCount(tempList[1]) + (numPerLine) - 1) / (numPerLine));

    }

    private void initUI()
    {
		setBGStyle("cellbg1");
        // 大小
        setSize(718, 562);

        // 标题
        lblTitle = UICreate.createLabel(content, LanUtil.getValue(112104), 350, 22, 100, 30, 20);
        lblTitle.fontSize = 24;
        lblTitle.effectStyle = UILabel.Effect.None;
        lblTitle.depth = 2;
        lblTitle.pivot = UIWidget.Pivot.Center;
        lblTitle.transform.localPosition = new Vector3(350, 22, 0);

        // 标题背景
        titleBg = UICreate.createUISprite(content, "titleBg8", 359, 24);
        titleBg.SetDimensions(320, 33);
        titleBg.depth = 1;

        // 背景
        bg = UICreate.createUISprite(content, "defaultBaseboard10", 359, -246);
        bg.SetDimensions(696, 500);

        dragList = new DragList(content, new Vector4(130f, -144f, 686f, 492f), DragList.Horizontal, "dragList");
        // The sizes scale with line; with line = 3 the first value is 47 + 273 + 20 * (3 / 2 - 1)
        // = 320 under integer division, and the last is 77 - 135 = -58.
        dragList.setCell<TreasureHuntListCell>((47 + 91 * line + 20 * (line / 2 - 1)), 600, 1, 1, 175, 77 - 45 * line);
        dragList.setLocation(225, -101, -1);
        dragList.isHorizontalPage = false;
        dragList.setBarVisible(false);
        dragList.depth = getParentDepth() + 1;
        dragList.isNeedToLoadNextData = true;
    }

	/// <summary>
	/// Disposes the drag list and unloads the treasure UI atlas before the base window teardown.
	/// </summary>
	public override void destroy(){
		dragList.dispose();

		LoadManager.getInstance().removeResource(UrlManager.ModelPath("treasure","uiatlas"));

		base.destroy();
	}

    public IEnumerator setData()
    {
        List<object> dataList = new List<object>();
        List<object> configList = new List<object>();
        List<IToolVO> iconList = new List<IToolVO>();
        #region
        for (int i = 0; i < 2; i++)
        {
            configList.Add(new TreasureHuntListData());
            (configList[i] as TreasureHuntListData).voDic = tempList[i].voDic;

            int indent = 0;
            for (int j = i; j > 0; j--)  {
                // The indent of entry i is the sum, over earlier entries, of how many rows each
                // falls short of line; with 8 mounts and 13 props, line = 3 and the prop entry
                // gets 3 - 2 = 1.
                indent += line - (getCount(configList[j - 1]) + (numPerLine) - 1) / (numPerLine);
            }
            (configList[i] as TreasureHuntListData).indent = indent;
            (configList[i] as TreasureHuntListData).line = (getCount(configList[i]) + (numPerLine) - 1) / (numPerLine);
            (configList[i] as TreasureHuntListData).type = typeList[i];
        }
        dataList.Add(configList[0]);
        // Only the mount entry goes into the initial list data; configList is left holding the
        // prop entry for addNewData below.
        configList.Remove(configList[0]);
        dragList.setListData(dataList);

        for (int i = 0; i < 2; i++)
        {
            yield return null;
        }
        dragList.addNewData(configList);
        #endregion
    }

    private int getCount(object listData)
    {
        int count = 0;
        // Totals items across all voDic groups; listData must be a TreasureHuntListData.
        foreach(KeyValuePair<int, List<ToolVO>> kvp in (listData as TreasureHuntListData).voDic) {
            count += kvp.Value.Count;
        }
        return count;
    }


   
}
