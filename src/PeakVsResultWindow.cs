/*
 * Shows the outcome of one peak combat from the shared PeakVSData state. initUI reads
 * combatResultData, which must be non-null when the window opens, to choose win or lose art for
 * the two sides. A half-second check waits for PeakVSData.result to become 1 or 2 and writes the
 * tip. A one-second countDown closes the window on its own. destroy unloads the module atlas and
 * resets result and combatResultData.
 */
using Proto;
using UnityEngine;
using AssemblyCSharp;
 

public class PeakVsResultWindow : Window 
{
    /// <summary>
    /// The seconds shown on the OK button; countDown lowers it by one each second.
    /// </summary>
    int left = 5;
    PeakMemberResultCell cell1;
    PeakMemberResultCell cell2;

    Button btnOK;
    UILabel lblTips;
    protected override void OnStart()
    {
        initUI();
    }

    void initUI()
    {
        setSize(908, 433);
        base.bg.depth = -1;

        setBGStyle("defaultBaseboard0");
        UICreate.createUISprite(content, "defaultBaseboard10", 454, -160).SetDimensions(858, 302);
        UICreate.createUISprite(content, "defaultBaseboard6", 202, -144).SetDimensions(335, 235);
        UICreate.createUISprite(content, "defaultBaseboard6", 704, -144).SetDimensions(335, 235);

        UICreate.createUISprite(content, "titleBg1", 454, 14).SetDimensions(300, 30);
        UICreate.createLabel(content,  LanUtil.getValue(111743) , 400, 14, 100, 30, 26);
        
        UIAtlasSimpleBg Bg = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("peakVS", "opponent", "uiatlas"), 454, -147);
        Bg.depth = 1;

        UISprite line1 = UICreate.createUISprite(content.gameObject, "cutoffRule", 202, -140);
        line1.SetDimensions(316, 2);
        line1.depth = 3;

        UISprite line2 = UICreate.createUISprite(content.gameObject, "cutoffRule", 704, -140);
        line2.SetDimensions(316, 2);
        line2.depth = 3;

        long winTeamID = PeakVSData.combatResultData.win_team_id;

        // The left side shows the win art when is_winner is 1 and the right side takes the
        // opposite art, so exactly one side shows as the winner.
        UIAtlasSimpleBg title1 = UICreate.createUIAtlasSimpleBg(content.gameObject, UrlManager.ModuleAtlasPath("peakVS", (PeakVSData.combatResultData.is_winner == 1 ) ? "win_2" : "lose_2", "uiatlas"), 195, -84);
        title1.depth = 2;

        UIAtlasSimpleBg title2 = UICreate.createUIAtlasSimpleBg(content.gameObject, UrlManager.ModuleAtlasPath("peakVS", (PeakVSData.combatResultData.is_winner != 1) ? "win_2" : "lose_2", "uiatlas"), 705, -84);
        title2.depth = 2;

        lblTips = UICreate.createNormalLabel(content, "", 0, 0, 500, 30, 24);
        lblTips.pivot = UIWidget.Pivot.Center;
        lblTips.transform.localPosition = new Vector3(440, -291, 0);

        // A separate UIPanel, placed three depth steps above the parent, so the member cells draw
        // over the backgrounds.
        GameObject panel = UICreate.createGameObject(content, 0, 0, 0);
        UIPanel pan = panel.AddComponent<UIPanel>();
        pan.depth = getParentDepth()  + 3;

        cell1 = UICreate.create<PeakMemberResultCell>(panel, 93, -196, 0);
        // The cells mirror the title art: cell1 takes is_winner == 1 and cell2 takes its negation.
        cell1.isWin = (PeakVSData.combatResultData.is_winner == 1) ? true : false;
        cell2 = UICreate.create<PeakMemberResultCell>(panel, 598, -196, 0);
        cell2.isWin = (PeakVSData.combatResultData.is_winner != 1) ? true : false;

        btnOK = UICreate.createButton(content, string.Format("确 定({0}s)", left), 443, -340, 120, 50, 24);
        btnOK.setDepth(1);
        btnOK.onClick = onClose;

        // check polls for the stage result while countDown closes the window; both repeat until
        // cancelled or destroyed.
        InvokeRepeating("check", 0.5f, 0.5f);
        InvokeRepeating("countDown", 1, 1);

    }

    private void check()
    {
        // Each outcome cancels check after writing its tip once. While result stays 0, polling
        // continues.
        if (PeakVSData.result == 1)
        {
            lblTips.text = "恭喜您，您的战队成功进入晋级赛 16 强";
            lblTips.color = Color.green;
            CancelInvoke("check");
        }
        if (PeakVSData.result == 2)
        {
            lblTips.text = "很遗憾，您的战队己输3场，被淘汰";
            lblTips.color = Color.red;
            CancelInvoke("check");
        }
    }

    void countDown()
    {
        // While the loading screen is up, the countdown pauses and left does not change.
        if (LoadingScreen.isShow) return;
        btnOK.setText(string.Format("确 定{0}s", left));
        // Trace from left 5: the ticks show 5, 4, 3, 2, 1, and on the sixth tick the button shows
        // 0 and the window is destroyed.
        if (left <= 0)
            destroy ();
        left--;
    }

    public override void destroy()
    {
        LoadManager.getInstance().RemoveResourceNow(UrlManager.ModelPath("peakVS", "uiatlas"));
        base.destroy();
        // Resetting the shared fields after teardown means the next result window reads fresh
        // data.
        PeakVSData.result = 0;
        PeakVSData.combatResultData = null;
    }

}
