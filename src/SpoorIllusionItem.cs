/*
 * Draws one illusion tile. setData stores the record and works out the time text, and Unity's
 * Start, which runs later, builds the labels, icon and overdue badge from them. A later setData
 * updates the label and badge in place, since overdue is non-null only after Start. One static
 * selection frame is shared by all tiles and moved to whichever tile is clicked. A click also asks
 * the window, through a notification, to show that illusion.
 */
using UnityEngine;
using AssemblyCSharp;

public class SpoorIllusionItem:MonoBehaviour
{
    private string timeStr="";
    private UILabel lblSpoorName;
    private UILabel lblLeftTime;
    private UIAtlasSimpleBg headIcon;
    private UIAtlasSimpleBg overdue;
    private Proto.SpoorIllusionInfo data;
    /// <summary>
    /// Static, so only one frame exists across all tiles; when the tile holding it is destroyed,
    /// Unity reports it as null and the next click makes a new one.
    /// </summary>
    private static UISprite selectFrame;
    private bool isFirstSetData=true;

    private void Start ()
    {
        lblSpoorName=UICreate.createLabel(gameObject,JsonUtil.getString(SpoorUtil.getConfig(), "spoorIllusion."+data.illusion_id+".cname"),0,0);
        lblSpoorName.effectStyle=UILabel.Effect.None;
        lblSpoorName.depth=2;
        lblSpoorName.name="lblSpoorName";
        lblSpoorName.pivot=UIWidget.Pivot.Center;
        lblSpoorName.transform.localPosition=new Vector3(2,72);
        lblLeftTime=UICreate.createLabel(gameObject,timeStr,0,0);
        lblLeftTime.effectStyle=UILabel.Effect.None;
        lblLeftTime.pivot=UIWidget.Pivot.Center;
        lblLeftTime.overflowMethod=UILabel.Overflow.ClampContent;
        lblLeftTime.SetDimensions(118,48);
        lblLeftTime.transform.localPosition=new Vector3(2,-61);
        lblLeftTime.depth=2;
        lblLeftTime.name="lblLeftTime";
        UISprite back=UICreate.createUISprite(gameObject,"defaultBaseboard3",0,0);
        back.SetDimensions(140,190);
        back.depth=1;
        UISprite cell=UICreate.createUISprite(gameObject,"single_grid",0,13);
        cell.depth=2;
        // The last decimal digit of the illusion id is appended to the icon name; for example, id
        // 2002 uses suffix 2.
        string iconUrl=UrlManager.ModuleAtlasPath("toolIcon","20140000"+(data.illusion_id%10),"uiatlas");
        headIcon= UICreate.createUIAtlasSimpleBg(cell.gameObject,iconUrl,0,0);
        headIcon.depth=3;
        headIcon.setGray(!SpoorUtil.unlock(data.illusion_id));
        overdue=UICreate.createUIAtlasSimpleBg(cell.gameObject,UrlManager.ModuleAtlasPath("mountIllusion","overdue","uiatlas"),0,0);
        overdue.depth=4;
        overdue.gameObject.SetActive(SpoorUtil.unlock(data.illusion_id) && data.left_sec==0 && !data.forever);
        BoxCollider collider=gameObject.AddComponent<BoxCollider>();
        collider.size=new Vector3(146,195);
        UIEventListener.Get(this.gameObject).onClick=onAllClick;
    }

    private void onAllClick (GameObject go)
    {
        // No notification is sent on the call that creates the frame, only when the frame already
        // exists.
        if(selectFrame != null) AppFacade.getInstance().SendNotification("loockSpoorIllusionInfo",data.illusion_id);
        if (selectFrame == null) {
            selectFrame = UICreate.createUISprite (gameObject, "cellSelect", 0, 0);
            selectFrame.SetDimensions (150, 200);
            selectFrame.depth = 3;
        }
        selectFrame.transform.parent = transform;
        selectFrame.transform.localPosition = Vector3.zero;
    }

    public void setData(Proto.SpoorIllusionInfo data)
    {
        this.data=data;
        if(data.left_sec!=0 && !data.forever && SpoorUtil.unlock(data.illusion_id)){
            // For example, 200000 seconds gives 2 days, 200000/3600 = 55 % 24 = 7 hours and 3333 %
            // 60 = 33 minutes.
            long day = data.left_sec /86400;
            long hour = data.left_sec / 3600 % 24;
            long minite = data.left_sec / 60 % 60;
            timeStr=string.Format(LanUtil.getValue(110752),day,hour,minite);
            timeStr="[00ff00]"+timeStr+"[-]";
        }else if(data.forever && SpoorUtil.unlock(data.illusion_id)){
            timeStr="[ff8844]"+LanUtil.getValue(101006)+"[-]";
        }else if(!SpoorUtil.unlock(data.illusion_id))
        {
            timeStr=LanUtil.getValue(110766);
        }else if(data.left_sec == 0){timeStr="";}
        // overdue is set only in Start, so before Start this branch is skipped and Start uses
        // timeStr instead.
        if(overdue!=null)
        {
            overdue.gameObject.SetActive(SpoorUtil.unlock(data.illusion_id) && data.left_sec==0 && !data.forever);
            lblLeftTime.text=timeStr;
        }
        // Auto-selection runs at most once per tile: for the id the window is showing, or, when
        // nothing is equipped, for the first tile to get data while no frame exists.
        if(isFirstSetData && (data.illusion_id==SpoorIllusionWindow.currShowId ||(SpoorIllusionWindow.currEquipId==0 && selectFrame==null))){
            onAllClick(null);
            isFirstSetData=false;
        }
    }

    private void OnDestroy ()
    {
        if(headIcon!=null){
            headIcon.Clean();
            headIcon=null;
        }
        if(overdue!=null){
            overdue.Clean();
            overdue=null;
        }
    }

}
