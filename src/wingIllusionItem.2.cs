/*
 * Builds one cell in the wing illusion grid. setData stores a ProtoAIllusion, looks up its item
 * record and builds a colored status string. Start then builds the name label, status label,
 * background, icon, expired mark and click collider from that stored state, so setData must run
 * before Start. Later setData calls update the existing widgets in place. A single static
 * selection frame is shared by every cell, so selecting one cell moves the highlight there.
 */
using UnityEngine;
using Proto;
using PureMVC.Interfaces;
using AssemblyCSharp;

public class wingIllusionItem : MonoBehaviour
{
	private UILabel lblWingName;
	private UILabel lblLeftTime;
	private UIAtlasSimpleBg overdue;
	private ToolImage itemImage = null;
    private string timeStr = "";
	private ProtoAIllusion data;
	private ToolVO vo;
	/// <summary>
	/// Stays true until the cell auto-selects itself, so a cell auto-selects at most once.
	/// </summary>
	private bool isFirstSetData = true;
    private int height = 40;

	void Start ()
    {
        // The name comes from the wing_illusion config key "<id>.name", so data must already be
        // set.
        lblWingName = UICreate.createLabel(this.gameObject, JsonUtil.getString(ConfigManager.getInstance().getMiniJson("wing_illusion"), data.id + ".name"), 0, 0, 100, 30, 20);
        lblWingName.effectStyle = UILabel.Effect.Outline;
        lblWingName.effectColor = new Color(100.0f / 255.0f, 58.0f / 255.0f, 31.0f / 255.0f);
        lblWingName.depth = 2;
        lblWingName.name = "lblWingName";
        lblWingName.pivot = UIWidget.Pivot.Center;
        lblWingName.transform.localPosition = new Vector3(2f, 64f);

        lblLeftTime = UICreate.createLabel(this.gameObject, timeStr, 0,0,100,30,20);
        lblLeftTime.effectStyle = UILabel.Effect.Outline;
        lblLeftTime.effectColor = new Color(100.0f / 255.0f, 58.0f / 255.0f, 31.0f / 255.0f);
        lblLeftTime.pivot = UIWidget.Pivot.Center;
        lblLeftTime.overflowMethod = UILabel.Overflow.ShrinkContent;
        lblLeftTime.SetDimensions(120, 50);
        lblLeftTime.transform.localPosition = new Vector3(0,-57f);
        lblLeftTime.depth = 3;
        lblLeftTime.name = "lblLeftTime";
 
        UIAtlasSimpleBg itemBg = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("wingIllusion", "itemBg", "uiatlas"), 0f, 0f, 1, 1);
        itemBg.SetDimensions(150, 175);
        itemBg.depth = 1;
        // The icon's value and gray state are set here from vo and data.unlock, and setData keeps
        // them current after Start.
        if (this.itemImage == null)
        {
            this.itemImage = UICreate.create<ToolImage>(this.gameObject);
            this.itemImage.name = "itemImage";
            this.itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            this.itemImage.setLocation(0, 10f, 0);
            this.itemImage.ShowSingleGrid = false;
            this.itemImage.cellType = CellType.Cell_Prop;
            this.itemImage.setPackImageDepth(2);
            this.itemImage.Value = vo;
            // Locked illusions are drawn gray.
            this.itemImage.setToGray((data.unlock ? 0 : 1) == 1);
            this.itemImage.showItemCount = false;
        }

        overdue = UICreate.createUIAtlasSimpleBg(this.itemImage.gameObject, UrlManager.ModuleAtlasPath("mountIllusion", "overdue", "uiatlas"), 0f, 0f, 1, 1);
        overdue.depth = 8;
        // The expired mark shows only for unlocked timed illusions (type 1) whose remaining
        // seconds reached 0.
        overdue.gameObject.SetActive(data.unlock && data.last_sec == 0 && data.type == 1);


        BoxCollider collider = this.gameObject.AddComponent<BoxCollider>();
        collider.size = new Vector3(146,170);
        UIEventListener.Get(this.gameObject).onClick = onAllClick;
    }

    /// <summary>
    /// Static, so one frame serves all cells and is re-parented to whichever cell was selected
    /// last.
    /// </summary>
    private static UISprite selectFrame;
    private void onAllClick(GameObject go)
    {
        // The first call only creates the frame. Once a frame exists, each click also asks for
        // this illusion's model to be shown.
        if (selectFrame != null)
            AppFacade.getInstance().SendNotification("LookWingIllusionInfo", data.id);
        if (selectFrame == null)
        {
            selectFrame = UICreate.createUISprite(this.gameObject,"cellSelect");
            selectFrame.SetDimensions(150, 175);
            selectFrame.depth = 3;
        }
        selectFrame.transform.parent = this.transform;
        selectFrame.transform.localPosition = Vector3.zero;
    }

    public void setData(ProtoAIllusion item)
    {
        this.data = item;
        vo = new ToolVO();
        vo.id = item.item_id.ToString();
        // The id string is built from item_id, and vo is then replaced by the record MoreUtil
        // returns for it.
        vo = MoreUtil.getVoById(vo.id);
        if (data.last_sec != 0 && data.type == 1 && data.unlock)    //限时
        {
            // Splits the remaining seconds into days, hours and minutes. For example, 90061 s
            // gives 1 day, 1 hour and 1 minute.
            int day = data.last_sec / 86400;
            int hour = (data.last_sec / 3600) % 24;
            int minute = (data.last_sec / 60) % 60;
            this.timeStr = string.Format(LanUtil.getValue(110752),day,hour,minute);
            this.timeStr = "[00ff00]" + this.timeStr + "[-]";
            height = 50;
        }
        else if (data.type == 0 && data.unlock)     //永久
        {
            // Unlocked permanent illusions (type 0) get a fixed orange label.
            this.timeStr = "[ff8844]" + LanUtil.getValue(101006) + "[-]";
            height = 35;
        }
        else if(!data.unlock)
        {
            // Checked before the expired case, so a locked timed illusion shows the locked text.
            this.timeStr = LanUtil.getValue(110766);
            height = 35;
        }
        else if (data.last_sec == 0 && data.type == 1 && data.unlock)    //限时过期
        {
            this.timeStr = "[ff0000]" + LanUtil.getValue(110767);
            height = 35;
        }
        // overdue exists only after Start, so this branch refreshes the widgets on later calls. On
        // the first call, Start reads timeStr and vo itself.
        if (overdue != null)
        {
            overdue.gameObject.SetActive(data.unlock && data.last_sec == 0 && data.type == 1);
            this.lblLeftTime.text = timeStr;
            this.itemImage.Value = vo;
            this.itemImage.setToGray((data.unlock ? 0 : 1) == 1);
        }
        if (isFirstSetData)
        {
            // Selects the equipped illusion. If nothing is equipped (currEquipId 0), it selects
            // the one currently shown, but only while no frame exists. onAllClick ignores its
            // argument, so null is passed.
            if (data.id == wingIllusionWindow.currEquipId || (wingIllusionWindow.currEquipId == 0 && wingIllusionWindow.currShowId == data.id && selectFrame == null))
            {
                onAllClick(null);
                isFirstSetData = false;
            }
        }
    }

    /// <summary>
    /// Releases the expired mark's atlas background when the cell is destroyed.
    /// </summary>
    void OnDestroy()
    {
        if (overdue != null)
        {
            overdue.Clean();
            overdue = null;
        }
    }
}
