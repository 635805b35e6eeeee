/*
 * Shows the result screen after a fight. SLResultCell lays out one fighter's name, division,
 * power, remaining blood, score change, honor and a win/lose badge. SLResultWindow puts the local
 * player's cell on the left and the opponent's on the right, adds a promotion tip, and counts down
 * on the leave button before closing itself. In both classes data may arrive before or after
 * Start, so the fill method runs from both places and only acts once the UI and the data both
 * exist. Leaving by the button sends sFubenExit; closing when the countdown ends does not.
 */
using AssemblyCSharp;
using Proto;
using UnityEngine;

public class SLResultCell : MonoBehaviour
{
    /// <summary>
    /// This flag is set at the end of Start, so setUI calls before that return early and Start
    /// repeats the fill.
    /// </summary>
    private bool isCreate = false;
    /// <summary>
    /// This has to be set before Start runs. It picks the right-side background file and that
    /// background's x offset.
    /// </summary>
    public bool isRight = false;
    private UIAtlasSimpleBg winLose;
    private UIAtlasSimpleBg bg;
    private UILabel lblName;
    private UILabel lblDivision;
    private UILabel lblForce;
    private UILabel lblLeftBlood;
    private UILabel lblScore;
    private UILabel lblHonor;
    private ProtoLadderFightResult data;

    void Start()
    {
        string file = isRight ? "resultBg2" : "resultBg1";
        // For example, the left cell loads resultBg1 at x=-129 and the right cell loads resultBg2
        // at x=-183.
        bg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("spanLadder", file, "uiatlas"), isRight ? -183 : -129, 71);

        this.lblName = UICreate.createLabel(this.gameObject, "", -238, 100, 100, 30, 20);
        this.lblName.name = "lblName";
        this.lblName.effectStyle = UILabel.Effect.None;
        this.lblName.depth = 1;
        this.lblName.overflowMethod = UILabel.Overflow.ClampContent;
        this.lblName.SetDimensions(200, 20);

        this.lblDivision = UICreate.createLabel(this.gameObject, "", -238, 76, 100, 30, 20);
        this.lblDivision.name = "lblDivision";
        this.lblDivision.effectStyle = UILabel.Effect.None;
        this.lblDivision.depth = 1;

        this.lblForce = UICreate.createLabel(this.gameObject, "", -238, 52, 100, 30, 20);
        this.lblForce.name = "lblForce";
        this.lblForce.effectStyle = UILabel.Effect.None;
        this.lblForce.depth = 1;

        this.lblLeftBlood = UICreate.createLabel(this.gameObject, "", -238, 28, 100, 30, 20);
        this.lblLeftBlood.name = "lblLeftBlood";
        this.lblLeftBlood.effectStyle = UILabel.Effect.None;
        this.lblLeftBlood.depth = 1;

        this.lblScore = UICreate.createLabel(this.gameObject, "", -238, 4, 100, 30, 20);
        this.lblScore.name = "lblScore";
        this.lblScore.effectStyle = UILabel.Effect.None;
        this.lblScore.depth = 1;

        this.lblHonor = UICreate.createLabel(this.gameObject, "", -238, -20, 100, 30, 20);
        this.lblHonor.name = "lblHonor";
        this.lblHonor.effectStyle = UILabel.Effect.None;
        this.lblHonor.depth = 1;
        this.isCreate = true;
        this.setUI();
    }

    internal void setData(ProtoLadderFightResult result)
    {
        this.data = result;
        this.setUI();
    }

    private void setUI()
    {
        if (!this.isCreate || this.data == null)
            return;
        //胜负状态
        string winCrossLose = this.data.result == 1 ? "win" : "lose";
        // The badge art is chosen by result: 1 loads "win" and any other value loads "lose".
        this.winLose = UICreate.createUIAtlasSimpleBg(
            gameObject,
            UrlManager.ModuleAtlasPath("spanLadder", winCrossLose, "uiatlas"),
            -139, 144);
        this.winLose.depth = 1;
        this.winLose.MakePixelPerfect();

        //姓名
        this.lblName.text = LanUtil.getValue(112341) + this.data.role_name;
        //段位
        this.lblDivision.text = LanUtil.getValue(112342) + SpanLadderUtil.getDivision(this.data.lvl, this.data.sub_lvl);
        //战力
        this.lblForce.text = LanUtil.getValue(112343) + this.data.force;
        //剩余气血
        this.lblLeftBlood.text = string.Format(LanUtil.getValue(112344), this.data.blood);
        //积分
        this.lblScore.text = string.Format(LanUtil.getValue(112345), this.data.score >= 0 ? "+" : "", this.data.score);
        //荣誉
        this.lblHonor.text = string.Format(LanUtil.getValue(112346), this.data.honor);
    }
}

public class SLResultWindow : Window
{
    private static SLResultWindow instance;
    private Proto80102001 data;
    private SLResultCell result1;
    private SLResultCell result2;
    private Button btnClose;
    private UILabel lblTips;
    private int second;

    protected override void OnStart()
    {
        base.OnStart();
        this.setBGStyle("defaultBaseboard0");
        this.setSize(660, 425);

        //离开
        this.btnClose = UICreate.createButton(this.content, string.Format(LanUtil.getValue(112338), 5), 338, -330, 125, 60, 24);
        this.btnClose.onClick = (GameObject go) =>
        {
            // Leaving by hand sends the dungeon exit notification before the window is destroyed.
            AppFacade.getInstance().SendNotification("sFubenExit");
            this.destroy();
        };
        this.btnClose.setDepth(2);

        //标题文字
        UILabel lblTitle = UICreate.createLabel(this.content, LanUtil.getValue(112339), 286, 17, 100, 30, 20);
        lblTitle.depth = 3;
        lblTitle.effectStyle = UILabel.Effect.None;

        //标题遮罩
        UISprite titleBg = UICreate.createUISprite(this.content, "titleBg1", 338f, 17f);
        titleBg.SetDimensions(300, 34);

        this.result1 = UICreate.create<SLResultCell>(this.content, 322, -191);
        this.result1.name = "result1";

        this.result2 = UICreate.create<SLResultCell>(this.content, 650, -217);
        this.result2.name = "result2";
        // Unity calls Start later, before the first frame update, so setting isRight right after
        // creation still takes effect.
        this.result2.isRight = true;

        //底部提示
        this.lblTips = UICreate.createLabel(this.content, "", 213, -288, 100, 30, 20);
        this.lblTips.depth = 1;
        // This fills the cells when showWindow stored the message before OnStart ran.
        this.setData();
    }

    public override void destroy()
    {
        base.destroy();
    }

    internal void showWindow(Proto80102001 msg)
    {
        this.show();
        this.data = msg;
        this.setData();
    }

    private void setData()
    {
        // A null result2 means OnStart has not built the cells yet; OnStart calls this again
        // later.
        if (data == null || this.result2 == null)
            return;

        // The left cell always shows the local player. It gets the winner entry if the local role
        // id matches the winner's id, and the loser entry otherwise.
        var _isIWin = PlayerData.getInstance().data.roleId == data.win.role_id;
        if (_isIWin)
        {
            this.result1.setData(data.win);
            this.result2.setData(data.lose);
        }
        else
        {
            this.result1.setData(data.lose);
            this.result2.setData(data.win);
        }
        // A rise_lvl below 1 clears the tip. A tip is written only when the local player won and
        // rise_lvl is 1 or more.
        if (this.data.rise_lvl < 1)
        {
            this.lblTips.text = "";
        }
        else
        {
            if (_isIWin)
                this.lblTips.text = string.Format(LanUtil.getValue(112340), SpanLadderUtil.divisionArr[this.data.win.lvl], LanUtil.getValue(108430 + this.data.win.sub_lvl));
        }

        // setLabel shows the current second and then decrements it.
        this.second = 4;
        // The countdown runs on the "default" frame timer, which calls setLabel.
        FrameTimerManager.getInstance("default").add(30, 5, this.setLabel, null, 1);
    }

    private void setLabel()
    {
        // The button shows 4, 3, 2, 1 and 0. After showing 0, second becomes -1 and the window
        // closes.
        this.btnClose.setText(string.Format(LanUtil.getValue(112338), this.second--));
        if (this.second < 0)
        {
            // The timer callback is removed before destroying so that it does not fire on a
            // destroyed window.
            FrameTimerManager.getInstance("default").remove(this.setLabel);
            if (this != null && this.gameObject != null)
                this.destroy();
        }
    }

    //工厂方法
    public static SLResultWindow getInstance()
    {
        // The window is created once under the window root and reused afterwards.
        if (instance == null)
        {
            instance = UICreate.create<SLResultWindow>(DataUtils.getWindowUIGo);
            instance.name = "SLResultWindow";
        }
        return instance;
    }
}
