/*
 * Team page that shows either the create/join choice or the player's own team. setTeamInfo is the
 * entry point. It switches between the two containers, fills the team header and three member
 * cells, and runs the sign-up countdown that turns the entry button from enrol into enter. The
 * entry button's label also serves as its mode, because onEntry compares it with the enter text to
 * choose the request. Buttons only post AppFacade notifications, and results come back through
 * later setTeamInfo and setModelInfo calls.
 */
using System;
using AssemblyCSharp;
using Proto;
using UnityEngine;

public class MyTeamPanel:MonoBehaviour
{
    private GameObject container1;
    private GameObject container2;
    private UILabel lblTeamName;
    private UILabel lblTeamBattle;
    private UILabel lblLeftTimes;
    private UILabel lblTime;
    private UIAtlasSimpleBg teamIcon;
    private PeakTeamCell cell1;
    private PeakTeamCell cell2;
    private PeakTeamCell cell3;
    private Button btnEntry;
    private Button btnDissolve;
    private Button btnQuit;
    /// <summary>
    /// Seconds left in sign-up, counted down once per second by countDown.
    /// </summary>
    private int count = 0;

    void Start()
    {
        initUI();
    }

    void initUI()
    {
        container1 = UICreate.createGameObject(gameObject, 0, 0, 0);
        container2 = UICreate.createGameObject(gameObject, 0, 0, 0);
        // Both containers start hidden, and only the first setTeamInfo call reveals one of them.
        container1.SetActive(false);
        container2.SetActive(false);

        UICreate.createUIAtlasSimpleBg(container1, UrlManager.ModuleAtlasPath("peakVS", "title_Tips", "uiatlas"), 0, 85, 1, 1, 0);
        UICreate.createButton(container1, LanUtil.getValue(111711), -92, 0, 125, 60, 24).onClick = onCreate;
        UICreate.createButton(container1, LanUtil.getValue(111713), 92, 0, 125, 60, 24).onClick = onJoin;
        UICreate.createAtlasBtn(gameObject, UrlManager.ModuleAtlasPath("peakVS", "desc", "uiatlas"), "", -465, -195, 84, 91).onClick = openDesc;

        UICreate.createUIAtlasSimpleBg(container2, UrlManager.ModuleAtlasPath("peakVS", "bg3", "uiatlas"), 63, 202, 1, 1, 0).SetDimensions(247, 60);
        UICreate.createUIAtlasSimpleBg(container2, UrlManager.ModuleAtlasPath("peakVS", "fg1", "uiatlas"), -9, 202, 1, 1, 0).depth = 1;
        UISprite bg = UICreate.createUISprite(container2, "black_bg", 0, 204, null, null);
        bg.alpha = 0.5f;
        bg.SetDimensions(1055, 82);

        UICreate.createUISprite(container2, "single_grid", -99, 204, null, null).SetDimensions(76, 76);
        teamIcon = UICreate.createUIAtlasSimpleBg(container2, UrlManager.ModuleAtlasPath("peakVS", "team_1", "uiatlas"), -99, 204, 1, 1, 0);
        teamIcon.depth = 1;
        
        lblTeamName = UICreate.createNormalLabel(container2, LanUtil.getValue(111720), 39, 223, 150, 30, 20);
        lblTeamBattle = UICreate.createNormalLabel(container2, LanUtil.getValue(111721), 39, 197, 150, 30, 20);

        lblLeftTimes = UICreate.createNormalLabel(container2, "", -302, -223, 300, 30, 20);

        // cell1 is flagged as leader and gets teamer_info[0], so the first member entry fills the
        // leader slot.
        cell1 = UICreate.create<PeakTeamCell>(container2, -332, -225, 0);
        cell1.isLeader = true;
        cell2 = UICreate.create<PeakTeamCell>(container2, 0, -225, 0);
        cell3 = UICreate.create<PeakTeamCell>(container2, 326, -225, 0);

        btnEntry = UICreate.createButton(container2, LanUtil.getValue(111722), 0, -230, 125, 58, 24);
        btnEntry.onClick = onEntry;
        btnDissolve = UICreate.createButton(container2, LanUtil.getValue(111723), 330, -230, 125, 58, 24);
        btnDissolve.onClick = onDissolve;

        btnQuit = UICreate.createButton(container2, LanUtil.getValue(111724), 480, -230, 125, 58, 24);
        btnQuit.onClick = onQuit;

        lblTime = UICreate.createNormalLabel(gameObject, "", -511, 226, 300, 100, 20);
        lblTime.depth = 3;
        lblTime.spacingY = 10;
    }

    public void setTeamInfo(Proto50101501 data)
    {
        // Both ticks are seconds since the Unix epoch and are turned into local date text by
        // getDateStr.
        lblTime.text =string.Format("[00ff00]{0}进行淘汰赛\n{1}举行晋级赛[-]",getDateStr(data.knockout_tick),getDateStr(data.promot_tick));
        if (data.is_create == 0)
        {
            container2.SetActive(false);
            container1.SetActive(true);
        }
        else
        {
            container1.SetActive(false);
            container2.SetActive(true);
            count = data.left_signup_tick;
            // Stops any countdown from an earlier call before a new one may start, so repeated
            // updates never stack timers.
            CancelInvoke();
            // -1 means no countdown runs; any other value starts countDown with a one-second delay
            // and a one-second period.
            if (data.left_signup_tick != -1)
                InvokeRepeating("countDown", 1, 1);
            teamIcon.Url = UrlManager.ModuleAtlasPath("peakVS", "team_" + (data.team_icon + 1), "uiatlas");
            lblTeamName.text = data.team_name;
            lblTeamBattle.text = data.team_force.ToString();
            
            PeakVSData.isLeader = data.leader_id == PlayerData.getInstance().data.roleId;
            lblLeftTimes.gameObject.SetActive(PeakVSData.isLeader);
            // This second call decides visibility, so the label shows whenever left_signup_tick is
            // nonzero, whether or not the player is leader.
            lblLeftTimes.gameObject.SetActive(data.left_signup_tick != 0);
            PeakVSData.teamName = data.team_name;
            PeakVSData.isEnroll = data.is_signup == 1;
            // Not signed up: enrol is enabled only while count is above 0. Signed up: the button
            // shows the signed-up text and is disabled.
            if (data.is_signup == 0)
            {
                btnEntry.enable = count > 0;
				btnEntry.setText (LanUtil.getValue (111722));
            }
            else
            {
                btnEntry.enable = false;
                btnEntry.setText(LanUtil.getValue(111726));
            }
            // A sign-up time of exactly 0 turns the button into an enabled enter button,
            // overriding both branches above.
            if (data.left_signup_tick == 0)
            {
                btnEntry.enable = true;
                btnEntry.setText(LanUtil.getValue(111725));
            }
            btnDissolve.gameObject.SetActive(PeakVSData.isLeader);


            // Cells beyond teamer_info.Count are marked unfilled and get no setData call.
            cell1.apply_amount = cell2.apply_amount = cell3.apply_amount = data.apply_amount;
            cell1.setFilled(data.teamer_info.Count > 0);
            cell2.setFilled(data.teamer_info.Count > 1);
            cell3.setFilled(data.teamer_info.Count > 2);
            if (data.teamer_info.Count > 0) cell1.setData(data.teamer_info[0]);
            if (data.teamer_info.Count > 1) cell2.setData(data.teamer_info[1]);
            if (data.teamer_info.Count > 2) cell3.setData(data.teamer_info[2]);
        }
    }

    /// <summary>
    /// 展示模型
    /// </summary>
    /// <param name="b"></param>
    public void showModel(bool b)
    {
        cell1.showModel(b);
        cell2.showModel(b);
        cell3.showModel(b);
    }

    string getDateStr(int ticks)
    {
      // The epoch is moved into the local time zone, so adding the span gives a local clock time.
      DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)); // 当地时区
      // Appending seven zeros multiplies seconds by 10^7, turning them into 100-ns TimeSpan ticks;
      // for example, 90 becomes 900000000 ticks, which is 90 seconds.
      long ticks2 = long.Parse(ticks + "0000000");
      TimeSpan toNow = new TimeSpan(ticks2);
      startTime = startTime.Add(toNow);

        // The month is written without padding in front of the format, so 5 March 09:30 gives
        // "3月05日09:30".
        return startTime.Month + startTime.ToString("月dd日HH:mm");
    }

    public void setModelInfo(Proto50100156 data)
    {
        // A model reply goes to whichever cell holds the member with that role_id; cells with no
        // data are skipped.
        if(cell1.data != null && cell1.data.role_id == data.role_id)
            cell1.setModel(data);
        if (cell2.data != null && cell2.data.role_id == data.role_id)
            cell2.setModel(data);
        if (cell3.data != null && cell3.data.role_id == data.role_id)
            cell3.setModel(data);

    }

    void countDown()
    {
        lblLeftTimes.text = string.Format("报名剩余时间：{0}",TimeTransform.getInstance().transSeconds6(count));
        // The label is updated before the check, so the last tick shows 0. For example, count 2
        // shows 2, then 1, then 0; at 0 the button switches to enter and the timer stops.
        if (count < 1)
        {
			btnEntry.enable = true;
			btnEntry.setText(LanUtil.getValue(111725));
			CancelInvoke();
        }
        count--;
    }


    void onCreate(GameObject g)
    {
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("peakVsCreateTeam"));
    }

    void onJoin(GameObject g)
    {
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("peakVsJoinTeam"));
    }
    void onEntry(GameObject g)
    {
		// The visible text picks the request: the enter label sends sPeakEnter, and any other
		// label sends sPeakEnroll.
		if (btnEntry.getText () == LanUtil.getValue (111725))
			AppFacade.getInstance ().SendNotification ("sPeakEnter");
		else
        	AppFacade.getInstance().SendNotification("sPeakEnroll");
    }
    void onDissolve(GameObject g)
    {
        AppFacade.getInstance().SendNotification("sPeakDissolutionTeam");
    }

    void onQuit(GameObject g)
    {
        AppFacade.getInstance().SendNotification("sPeakExitTeam");
    }
    void openDesc (GameObject g)
    {
	      IntroduceWindow.getInstance (LanUtil.getValue ("101040"), -1).show ();
    }
}
