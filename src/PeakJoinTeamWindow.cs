/*
 * Shows a paged list of teams the player can join. initUI requests the first page with
 * "sPeakTeamList" {0,0}, and OnStart registers a mediator that passes each page to setData.
 * setData appends the page to the stored data and to the list, and scrolling to the end calls
 * refreshCallBack for the next page. The checkbox hides teams whose teamer_amount is 3 and
 * rebuilds the list from every stored page. destroy unregisters the mediator.
 */
using AssemblyCSharp;
using Proto;
using System.Collections.Generic;
using UnityEngine;

public class PeakJoinTeamWindow : Window
{
    private DragList lstTeam;
    private CheckBox chkBox;
    private PeakJoinTeamMediator mediator;
    private List<ProtoTravelTeam> data;

    protected override void OnStart()
	{
		initUI();
        mediator = new PeakJoinTeamMediator(this);
        AppFacade.getInstance().RegisterMediator(mediator);
	}
	
	private void initUI()
	{
		setSize(700,462);
        base.bg.depth = -1;

		setBGStyle("defaultBaseboard0");

        UICreate.createUISprite(content, "defaultBaseboard10", 350, -180).SetDimensions(652, 325);
        UICreate.createUISprite(content, "defaultBaseboard6", 350, -196).SetDimensions(635, 273);
        UICreate.createUISprite(content, "titleBg1", 350, -39).SetDimensions(635, 33);
        UICreate.createUISprite(content,"titleBg1",350,14).SetDimensions(300,33);

        UICreate.createLabel(content, LanUtil.getValue(111713),294,13, 100, 30, 28).depth = 1;

        UICreate.createNormalLabel(content, LanUtil.getValue(111714), 63, -30, 130, 30, 20);
        UICreate.createNormalLabel(content, LanUtil.getValue(111715), 173, -30, 130, 30, 20);
        UICreate.createNormalLabel(content, LanUtil.getValue(111716), 313, -30, 130, 30, 20);
        UICreate.createNormalLabel(content, LanUtil.getValue(111717), 448, -30, 130, 30, 20);
        UICreate.createNormalLabel(content, LanUtil.getValue(111718), 580, -30, 130, 30, 20);

        lstTeam = new DragList(gameObject, new Vector4(0, -115, 635, 269), DragList.Horizontal,"dragList");
        lstTeam.setCell<JoinTeamListCell>(45, 635, 1, 1);
        lstTeam.setLocation(341, -131);
        // Turns on next-page loading, which is what makes the list call refreshCallBack.
        lstTeam.isNeedToLoadNextData = true;
        lstTeam.autoRefreshNextPageCallBack = refreshCallBack;
        lstTeam.setAutoRefreshPos(323, -435);
        lstTeam.depth = PopupUtil.z + 1;    

        chkBox = UICreate.createCheckBox(content, LanUtil.getValue(111704), 39, -368);
        chkBox.setLabelEffect(UILabel.Effect.None);
        chkBox.onSelect = onSelect;
     
        // PeakVSCommand passes the two elements to getTeamList as ints, here 0 and 0, while later
        // pages send 1 and the checkbox state.
        AppFacade.getInstance().SendNotification("sPeakTeamList", new List<object> { 0,0});
	}

    public void setData(List<ProtoTravelTeam> data)
    {
        // Every page received is kept, so toggling the checkbox re-filters everything already
        // loaded.
        if (this.data == null)
            this.data = new List<ProtoTravelTeam>();
        this.data.AddRange(data);
        List<object> temp = new List<object>();
        for (int i = 0; i < data.Count; i++)
        {
            // Only the new page is filtered here; for example, a team with teamer_amount 3 is
            // skipped while the box is checked but is still kept in this.data.
            if (chkBox.Selected && data[i].teamer_amount == 3)
            {
                continue;
            }
            temp.Add(data[i]);
        }
        // The first page is installed with setListData, and later pages are appended with
        // addNewData.
        if (lstTeam.list.items.Count == 0)
            lstTeam.setListData(temp);
        else
            lstTeam.addNewData(temp);
    }

    public void update()
    {
        // Every cell is cast to JoinTeamListCell, the type given to setCell, and refreshed in
        // place.
        for(int i = 0;i< lstTeam.list.cellList.Count;i++)
        {       
            (lstTeam.list.cellList[i] as JoinTeamListCell).update();
        }      
    }

    private void refreshCallBack()
    {
        // A checked box sends {1, 1} and an unchecked one sends {1, 0}.
        AppFacade.getInstance().SendNotification("sPeakTeamList", new List<object> { 1, chkBox.Selected?1:0});
    }

    private void onSelect(CheckBox box, bool state)
    {
        // Clearing items and rebuilding from every stored page.
        if (data == null)
            return;
        // Items are cleared before the filtered list from every stored page is installed again.
        lstTeam.list.items.Clear();
        List<object> temp = new List<object>();
        for (int i = 0; i < data.Count; i++)
        {
            if (chkBox.Selected && data[i].teamer_amount == 3)
            {
                continue;
            }
            temp.Add(data[i]);
        }
        lstTeam.setListData(temp);
    }
  
    public override void destroy()
	{
		base.destroy();
        AppFacade.getInstance().RemoveMediator(PeakJoinTeamMediator.NAME);
    }
}
