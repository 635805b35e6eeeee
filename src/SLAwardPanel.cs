/*
 * Shows the ladder award tab: the player's honor value, a list of honor-award cells, and two
 * scrollable text boxes for division and ranking rewards. init builds the widgets once, then
 * requests award data each time it runs. The reply reaches the panel through ISetData.setData. A
 * Proto50102002 fills the label and the list and is also stored in SpanLadderUtil.AwardMsg. A
 * Proto50102003 is a claim reply and redraws one cell picked by its index, so it assumes the list
 * has already been filled.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Proto;

public class SLAwardPanel : MonoBehaviour, ITabbed, ISetData
{
    /// <summary>
    /// Set once createChildren has run, so switching back to this tab reuses the widgets instead of
    /// creating them again.
    /// </summary>
    private bool isCreate = false;
    private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();

    private UILabel lblRule, lblHonor, lblDivisionAward, lblRankingAward;
    private UILabel lblDivisionAwardContent, lblRankingAwardContent;

    private UISprite topBg, titleBg, bb1, bb2, titleBg1, titleBg2;

    private DragList dragList;

    private Proto50102002 msg;

    /// <summary>
    /// Widgets must exist before the request goes out, because the reply is written straight into
    /// lblHonor and dragList.
    /// </summary>
    public void init()
    {
        if (!isCreate)
        {
            createChildren();
            isCreate = true;
        }
        // Sent on every init, not only the first, so the award data is fetched again each time the
        // tab is shown.
        AppFacade.getInstance().SendNotification("sSpanLadderAward");
    }

    protected void createChildren()
    {
        // Widget coordinates are fixed pixel offsets from the panel origin; the two titleBg
        // sprites at x 164 and 623 sit under the two "award" title labels at x 40 and 500.
        lblRule = UICreate.CreateUnderlineLabel(gameObject, LanUtil.getValue(100582), 837, -430, showRule, 100, 30, 20);
        lblRule.name = "lblRule";
        lblRule.effectStyle = UILabel.Effect.Outline;
        lblRule.depth = 1;
        lblRule.color = Color.green;

        lblHonor = UICreate.createLabel(gameObject, LanUtil.getValue(112330), 40, -38, 100, 30, 20);
        lblHonor.name = "lblHonor";
        lblHonor.effectStyle = UILabel.Effect.None;
        lblHonor.depth = 3;

        lblDivisionAward = UICreate.createLabel(gameObject, LanUtil.getValue(112331), 40, -193, 100, 30, 20);
        lblDivisionAward.name = "lblDivisionAward";
        lblDivisionAward.effectStyle = UILabel.Effect.None;
        lblDivisionAward.depth = 3;

        lblRankingAward = UICreate.createLabel(gameObject, LanUtil.getValue(112332), 500, -193, 100, 30, 20);
        lblRankingAward.name = "lblRankingAward";
        lblRankingAward.effectStyle = UILabel.Effect.None;
        lblRankingAward.depth = 3;

        topBg = UICreate.createUISprite(gameObject, "defaultBaseboard7", 460, -89, null, null);
        topBg.depth = 1;
        topBg.SetDimensions(908, 150);

        titleBg = UICreate.createUISprite(gameObject, "titleBg1", 165, -37, null, null);
        titleBg.SetDimensions(300, 33);
        titleBg.depth = 2;

        bb1 = UICreate.createUISprite(gameObject, "defaultBaseboard7", 230, -288, null, null);
        bb1.depth = 2;
        bb1.SetDimensions(450, 235);

        bb2 = UICreate.createUISprite(gameObject, "defaultBaseboard7", 689, -288, null, null);
        bb2.depth = 2;
        bb2.SetDimensions(450, 235);

        titleBg1 = UICreate.createUISprite(gameObject, "titleBg1", 164, -192, null, null);
        titleBg1.depth = 3;
        titleBg1.SetDimensions(300, 33);

        titleBg2 = UICreate.createUISprite(gameObject, "titleBg1", 623, -192, null, null);
        titleBg2.depth = 3;
        titleBg2.SetDimensions(300, 33);

        // Holds one SLAwardListCell per honor award; updateAward reaches these cells later by
        // position through getTileList.cellList.
        dragList = new DragList(gameObject, new Vector4(409, -5, 900, 124), DragList.Vertical, "dragList");
        dragList.setCell<SLAwardListCell>(110, 135, 1, 1, 0, 0);
        dragList.setLocation(49, -89, 0);
        dragList.isHorizontalPage = false;
        dragList.setBarVisible(false);
        dragList.depth = PopupUtil.getNewDepth();

        createDragLabel();
    }

    /// <summary>
    /// Builds two matching scroll areas, left for division rewards and right for ranking rewards,
    /// each a soft-clipped UIPanel with a UIDraggablePanel whose scale of Vector3.up limits
    /// dragging to the vertical axis.
    /// </summary>
    private void createDragLabel()
    {
        UIPanel panel = UICreate.create<UIPanel>(gameObject, 15, -325, 0);
        panel.depth = PopupUtil.getNewDepth();
        panel.clipping = UIDrawCall.Clipping.SoftClip;
        panel.baseClipRegion = new Vector4(215, 19, 442, 192);
        panel.name = "dragLabel";

        UIDraggablePanel draggable = panel.gameObject.AddComponent<UIDraggablePanel>();
        draggable.scale = Vector3.up; ;
        draggable.disableDragIfFits = true;

        lblDivisionAwardContent = UICreate.createLabel(panel.gameObject, LanUtil.getValue(112303), 0, 0, 100, 30, 20);
        lblDivisionAwardContent.name = "lblDivisionAwardContent";
        lblDivisionAwardContent.effectStyle = UILabel.Effect.None;
        lblDivisionAwardContent.depth = 3;

        // UIDragPanelContents passes drags on the label to the draggable panel; it needs the
        // BoxCollider added below to receive input.
        lblDivisionAwardContent.gameObject.AddComponent<UIDragPanelContents>();
        lblDivisionAwardContent.pivot = UIWidget.Pivot.Top;
        lblDivisionAwardContent.transform.localPosition = new Vector3(0, 110);

        // ResizeHeight keeps the width fixed at 430 and lets the height grow with the text, so
        // long reward text scrolls inside the 192-high clip region.
        lblDivisionAwardContent.overflowMethod = UILabel.Overflow.ResizeHeight;
        lblDivisionAwardContent.width = 430;
        lblDivisionAwardContent.spacingY = 3;

        BoxCollider collider = lblDivisionAwardContent.gameObject.AddComponent<BoxCollider>();

        // The collider is sized from the label's height at creation, after its text is set; for
        // example a height of 100 gives a center of (215, -50) and a size of (430, 130).
        collider.center = new Vector3(lblDivisionAwardContent.width * 0.5f, lblDivisionAwardContent.height * -0.5f);
        collider.size = new Vector3(lblDivisionAwardContent.width, lblDivisionAwardContent.height * 1.3f);


        // Same setup as the left box, shifted 459 pixels to the right so it lines up with bb2 and
        // titleBg2.
        panel = UICreate.create<UIPanel>(gameObject, 474, -325, 0);
        panel.depth = PopupUtil.getNewDepth();
        panel.clipping = UIDrawCall.Clipping.SoftClip;
        panel.baseClipRegion = new Vector4(215, 19, 442, 192);
        panel.name = "dragLabel";

        draggable = panel.gameObject.AddComponent<UIDraggablePanel>();
        draggable.scale = Vector3.up; ;
        draggable.disableDragIfFits = true;

        lblRankingAwardContent = UICreate.createLabel(panel.gameObject, LanUtil.getValue(112304), 0, 0, 100, 30, 20);
        lblRankingAwardContent.name = "lblRankingAwardContent";
        lblRankingAwardContent.effectStyle = UILabel.Effect.None;
        lblRankingAwardContent.depth = 3;

        lblRankingAwardContent.gameObject.AddComponent<UIDragPanelContents>();
        lblRankingAwardContent.pivot = UIWidget.Pivot.Top;
        lblRankingAwardContent.transform.localPosition = new Vector3(0, 110);

        lblRankingAwardContent.overflowMethod = UILabel.Overflow.ResizeHeight;
        lblRankingAwardContent.width = 430;
        lblRankingAwardContent.spacingY = 3;

        collider = lblRankingAwardContent.gameObject.AddComponent<BoxCollider>();

        collider.center = new Vector3(lblRankingAwardContent.width * 0.5f, lblRankingAwardContent.height * -0.5f);
        collider.size = new Vector3(lblRankingAwardContent.width, lblRankingAwardContent.height * 1.3f);
    }
    private void showRule(GameObject go) {
        TipsPanel.getInstance().ShowWindow(LanUtil.getValue(112301),LanUtil.getValue(107406),425,300, 20, 0, 0, true);
    }

    /// <summary>
    /// Both award replies arrive here: the claim result is checked first, and any other data is
    /// cast to Proto50102002.
    /// </summary>
    void ISetData.setData(object data) {
        if (data is Proto50102003)
        {
            updateAward(data as Proto50102003);
            return;
        }
        msg = data as Proto50102002;
        SpanLadderUtil.AwardMsg = msg;
        // The honor value is appended directly to the language text, so the label reads that text
        // followed by the number.
        lblHonor.text = LanUtil.getValue(112330) + msg.honor;

        // Copied into a List<object> because setListData takes untyped items; an empty honor_award
        // gives an empty list.
        List<object> temp = new List<object>();
        for (int i = 0; i < msg.honor_award.Count; i++)
        {
            temp.Add(msg.honor_award[i]);
        }
        // The static count is set before the list builds its cells, so each new cell can read the
        // total.
        SLAwardListCell.Count = temp.Count;
        dragList.setListData(temp);
    }

    private void updateAward(Proto50102003 msg)
    {
        // A result of 0 leaves the cells unchanged; any other value redraws the claimed cell.
        if (msg.result == 0) return;
        // msg.index is used as a position in the current cell list, so it must fall inside the
        // range of cells built by the last setData.
        SLAwardListCell cell = dragList.getTileList.cellList[msg.index] as SLAwardListCell;
        cell.drawAward();
    }

    private void OnDestroy()
    {
        dispose();
    }

    /// <summary>
    /// Runs from OnDestroy; it cleans each tracked background and empties the list, so a second
    /// call does nothing.
    /// </summary>
    public void dispose()
    {
        for (int i = 0; i < cleanList.Count; i++)
        {
            cleanList[i].Clean();
        }
        cleanList.Clear();
    }


    /// <summary>
    /// Lets the tab container ask whether init has already built the widgets.
    /// </summary>
    public bool isCreated()
    {
        return isCreate;
    }

    public string getTitle()
    {
        return LanUtil.getValue(112333);
    }


    public string getEnglishTitle()
    {
        return "Award";
    }
}
