/*
 * Keeps the ranking screen's selection as static state and drives the category icon cells.
 * RankDataCenter holds the selected icon and the selected list row, both shared by every cell, and
 * loads the "rankHang" config once. Each RankImageCell shows an icon from its data. When clicked,
 * it clears the previous icon and row selection, marks itself and requests that ranking with
 * "sGetRankList".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;

public class RankDataCenter
{
    /// <summary>
    /// -1 means no list row is selected; an icon click resets it to -1.
    /// </summary>
    public static int currentSelectedIndex = -1;                        //当前选中index
    public static int currentSelectedImage = -1;                        //现在选中的图标
    public static RankingListCell currentSelectedIndexCell = null;    //当前选中的cell
    public static RankImageCell currentSelectedImageCell = null;        //当前图标
    static Dictionary<string, object> config = null;

    public static Dictionary<string, object> getConfig()
    {
        // Loaded on the first call and cached. A null result is loaded again on the next call.
        if (config == null)
        {
            Dictionary<string, object> dic = ConfigManager.getInstance().getMiniJson("rankHang");
            config = dic;
        }
        return config;
    }
}

public class RankImageCell : DragListCell
{
    UIAtlasSimpleBg btnImage = null;
    UIAtlasSimpleBg imageSelect = null;
    /// <summary>
    /// The ranking type this icon stands for, sent as rankType when the icon is clicked.
    /// </summary>
    public int currenCellIndex = 1;

    public override void clean()
    {
        if (btnImage != null)
        {
            btnImage.Clean();
            btnImage = null;
        }

        if (imageSelect != null)
        {
            imageSelect = null;
        }

        base.clean();
    }

    protected override void createChildren()
    {
        imageSelect = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("ranking", "select_effect", "uiatlas"), 0f, -4f);
        imageSelect.gameObject.SetActive(false);
        imageSelect.depth = 2;

        onClick = onAllClick;
        btnImage = UICreate.createUIAtlasSimpleBg(this.gameObject, "", 0, 0);
        btnImage.setDepth(1);
        btnImage.gameObject.transform.localPosition = new Vector3(0, -5, -1);

        base.createChildren();
    }

    protected override void setData(object v)
    {
        if (v == null || btnImage == null)
            return;
        Hashtable hashtable = v as Hashtable;
        // The data must be a Hashtable with a boxed int under "index" and an atlas name under
        // "name"; the unboxing cast fails for any other value type.
        currenCellIndex = (int)hashtable["index"];
        btnImage.Url = UrlManager.ModuleAtlasPath("ranking", hashtable["name"] as string, "uiatlas");

        // The cell with index 1 selects itself when its data arrives, so the first category starts
        // highlighted without a click.
        if (currenCellIndex == 1)
        {
            RankDataCenter.currentSelectedImage = 1;
            RankDataCenter.currentSelectedImageCell = this;
            resetSelecte(true);
        }
    }

    /// <summary>
    /// 图片cell点击
    /// </summary>
    /// <param name="gameObject"></param>
    void onAllClick(GameObject gameObject)
    {
        AudioUtil.playClickBtnSound();

        // Clicking the icon that is already selected does nothing and sends no request.
        if (currenCellIndex == RankDataCenter.currentSelectedImage)
        {
            return;
        }
        if (RankDataCenter.currentSelectedImageCell != null)
        {
            RankDataCenter.currentSelectedImageCell.resetSelecte(false);
        }
        if (RankDataCenter.currentSelectedIndexCell != null)
        {
            RankDataCenter.currentSelectedIndexCell.resetSelecte(false);
            RankDataCenter.currentSelectedIndexCell = null;
        }
        // The row selection is dropped because it belonged to the previous ranking.
        RankDataCenter.currentSelectedIndex = -1;

        RankDataCenter.currentSelectedImage = currenCellIndex;
        RankDataCenter.currentSelectedImageCell = this;
        resetSelecte(true);

        Hashtable hashtable = new Hashtable();
        hashtable.Add("rankType", currenCellIndex);
        hashtable.Add("isFirstTime", 0);
        AppFacade.getInstance().SendNotification("sGetRankList", hashtable);
    }

    public void resetSelecte(bool light)
    {
        imageSelect.gameObject.SetActive(light);
    }
}
