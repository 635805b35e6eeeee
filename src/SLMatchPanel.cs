/*
 * Shows the ladder match tab: the player's own card, an opponent card, a match button with a
 * count-up timer, and a countdown once a match is found. The window forwards server replies to
 * ISetData.setData. Proto50102000 gives the player's state and starts the remaining-time timer.
 * Proto50102004 is a found opponent. null means a fight has ended, and a bool means matching
 * failed. The frame timers registered here all run on FrameTimerManager and are removed in
 * dispose. The static second counter is shared by the match count-up and the post-match countdown.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Proto;

public class SLMatchPanel : MonoBehaviour, ITabbed, ISetData
{
    /// <summary>
    /// Guards createChildren, and also guards the one-time "my info" request in init.
    /// </summary>
    private bool isCreate = false;
    /// <summary>
    /// Set when the server reports status 3, and cleared when a null fight-finished message
    /// arrives; while it is set, the button only sends the match request and does not show the
    /// local matching UI.
    /// </summary>
    private bool isFighting = false;
    private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
    private UILabel lblLeftHonorTimes, lblLeftTime, lblRule, lblMatch, lblMatchTime,
        lblMatchSucceed, lblAvatarFighting;

    private CustomInlayButton btnMatch;
    private SimpleBg vs;
    private UIAtlasSimpleBg title1Bg, title2Bg, player1Bg, player2Bg, matchSuccess;
    private UISprite add;
    private SLPlayerView self, opponent;
    private Button btnCancelMatch;
    private Proto50102000 selfMsg;
    /// <summary>
    /// Static, so the last opponent reply outlives this panel instance; avatarFighting reads it
    /// again when status 2 arrives.
    /// </summary>
    private static Proto50102004 opponentMsg;

    private GameObject matchGroup;

    /// <summary>
    /// setLabel runs on every init, but it returns early until the first Proto50102000 reply has
    /// filled selfMsg.
    /// </summary>
    public void init()
    {
        if (!isCreate)
        {
            createChildren();
            isCreate = true;
            AppFacade.getInstance().SendNotification("sSpanLadderMyInfo");
        }

        setLabel();
    }

    protected void createChildren()
    {
        // Groups the matching-in-progress widgets (the waiting text, elapsed time and cancel
        // button) so match() can show or hide them together.
        matchGroup = UICreate.createGameObject(gameObject, 0, 0, 0);
        matchGroup.gameObject.SetActive(false);

        lblLeftHonorTimes = UICreate.createLabel(gameObject, "", 42, -430, 100, 30, 20);
        lblLeftHonorTimes.name = "lblLeftHonorTimes";
        lblLeftHonorTimes.effectStyle = UILabel.Effect.Outline;
        lblLeftHonorTimes.depth = 1;
        lblLeftHonorTimes.gameObject.SetActive(false);

        lblLeftTime = UICreate.createLabel(gameObject, "", 320, -430, 100, 30, 20);
        lblLeftTime.name = "lblLeftTimes";
        lblLeftTime.effectStyle = UILabel.Effect.None;
        lblLeftTime.depth = 1;

        // The rule link and the match button share onClick, which tells them apart by GameObject
        // name.
        lblRule = UICreate.CreateUnderlineLabel(gameObject, LanUtil.getValue(100582), 837, -430, onClick, 100, 30, 20);
        lblRule.name = "lblRule";
        lblRule.effectStyle = UILabel.Effect.Outline;
        lblRule.depth = 1;
        lblRule.color = Color.green;

        lblMatch = UICreate.createLabel(matchGroup.gameObject, LanUtil.getValue(112320), 634, -142, 100, 30, 20);
        lblMatch.name = "lblMatch";
        lblMatch.effectStyle = UILabel.Effect.None;
        lblMatch.depth = 1;

        lblMatchTime = UICreate.createLabel(matchGroup.gameObject, "", 690, -171, 100, 30, 20);
        lblMatchTime.name = "lblMatchTime";
        lblMatchTime.effectStyle = UILabel.Effect.None;
        lblMatchTime.depth = 1;
        lblMatchTime.pivot = UIWidget.Pivot.Center;
        lblMatchTime.transform.localPosition = new Vector3(707, -171);

        lblMatchSucceed = UICreate.createLabel(gameObject, "", 419, -317, 100, 30, 20);
        lblMatchSucceed.name = "lblMatchSucceed";
        lblMatchSucceed.effectStyle = UILabel.Effect.None;
        lblMatchSucceed.depth = 5;
        lblMatchSucceed.pivot = UIWidget.Pivot.Center;
        lblMatchSucceed.effectStyle = UILabel.Effect.DropShadow;
        lblMatchSucceed.effectColor = new Color32(109, 64, 15, 255);
        lblMatchSucceed.gameObject.SetActive(false);

        lblAvatarFighting = UICreate.createLabel(gameObject, LanUtil.getValue(112321), 559, -271, 100, 30, 20);
        lblAvatarFighting.name = "lblAvatarFighting";
        lblAvatarFighting.effectStyle = UILabel.Effect.None;
        lblAvatarFighting.depth = 5;
        lblAvatarFighting.gameObject.SetActive(false);
        lblAvatarFighting.color = Color.red;

        btnMatch = UICreate.createCustomInlayButton(gameObject, "btnMatch", "match1", "match2", "match1", 709, -186, onClick, "spanLadder");
        btnMatch.setDepth(1);

        vs = UICreate.createSimpleBg(gameObject, UrlManager.GetImagesPath("spanLadder/vs.png"), 459, -187, 0, 0);
        vs.depth = 3;

        add = UICreate.createUISprite(gameObject, "plus", 263, -430, onClick, null);
        add.depth = 3;
        add.gameObject.SetActive(false);

        title1Bg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("spanLadder", "bb2", "uiatlas"), 258, -31, 510, 32);
        cleanList.Add(title1Bg);
        player1Bg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("spanLadder", "bb", "uiatlas"), 252, -229, 1, 1);
        player1Bg.transform.localRotation = new Quaternion(0, 0, 180, 0);
        cleanList.Add(player1Bg);

        title2Bg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("spanLadder", "bb2", "uiatlas"), 665, -385, 510, 32);
        title2Bg.transform.localRotation = new Quaternion(0, 0, 180, 0);
        cleanList.Add(title2Bg);
        player2Bg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("spanLadder", "bb", "uiatlas"), 670, -188, 1, 1);
        cleanList.Add(player2Bg);

        // Parented to lblMatchSucceed, so this background appears and disappears together with the
        // match-success text.
        matchSuccess = UICreate.createUIAtlasSimpleBg(lblMatchSucceed.gameObject, UrlManager.ModuleAtlasPath("spanLadder", "bb1", "uiatlas"), 0, 0, 1, 1);
        matchSuccess.depth = 4;
        cleanList.Add(matchSuccess);

        // Both views start at the origin; setting self to false on the second one is the only
        // difference made here between the player and the opponent cards.
        self = UICreate.create<SLPlayerView>(gameObject, 0, 0, 0);
        opponent = UICreate.create<SLPlayerView>(gameObject, 0, 0, 0);
        opponent.self = false;

        btnCancelMatch = UICreate.createButton(matchGroup.gameObject, LanUtil.getValue(112322),707,-220,125,60,24);
        btnCancelMatch.onClick = onClick;
        btnCancelMatch.setDepth(2);

    }

    /// <summary>
    /// Shared by startMatch, which counts up, and enterScene, which counts down, so whichever of
    /// those timers runs last sets its value.
    /// </summary>
    private static int second = 0;

    /// <summary>
    /// The "plus" case returns without doing anything, so clicking the add sprite has no effect.
    /// </summary>
    private void onClick(GameObject go)
    {
        switch (go.name)
        {
            case "plus":
                return;
            case "btnMatch":
                AppFacade.getInstance().SendNotification("sSpanLadderMatch");
                // The match request is sent even when the local UI does not change; the matching
                // view opens only if the player is not fighting and SpanLadderUtil.isOpen has been
                // set.
                if (!isFighting && SpanLadderUtil.isOpen) match(true);
                break;
            case "mybutton":
                AppFacade.getInstance().SendNotification("sSpanLadderCancelMatch");
                match(false);
                break;
            case "lblRule":
                TipsPanel.getInstance().ShowWindow(LanUtil.getValue(112300), LanUtil.getValue(107406), 425, 300, 20, 0, 0, true);
                break;
        }
    }

    /// <summary>
    /// Shows the button and hides the matching group when start is false, and does the reverse when
    /// it is true; the elapsed-time timer is added or removed to match.
    /// </summary>
    private void match(bool start)
    {
        btnMatch.gameObject.SetActive(!start);
        matchGroup.gameObject.SetActive(start);
        if (start)
        {
            second = 0;
            // Post-increment shows 0 and leaves second at 1, so the first timer tick shows 1.
            lblMatchTime.text = (second++) + LanUtil.getValue(26);
            FrameTimerManager.getInstance().add(30, 0, startMatch, null);
        }
        else
        {
            FrameTimerManager.getInstance().remove(startMatch);
        }
    }

    private void startMatch()
    {
        lblMatchTime.text = (second++) + LanUtil.getValue(26);
    }

    private void showRule(GameObject go)
    {
        string rule = JsonUtil.getString(SpanLadderUtil.config, "rule");
        TipsPanel.getInstance().ShowWindow(rule, LanUtil.getValue(107406), 425, 300, 20, 0, 0, true);
    }

    /// <summary>
    /// The type checks decide the branch; a null value fails every is-check and reaches the null
    /// branch, and a bool of either value means matching failed.
    /// </summary>
    void ISetData.setData(object data)
    {
        if (data is Proto50102000)
        {
            selfMsg = data as Proto50102000;
            self.setData(selfMsg);
            setMatchStatus(selfMsg.status);
        }
        else if (data is Proto50102004)
        {
            opponentMsg = data as Proto50102004;
            opponent.setData(opponentMsg);

            lblMatchSucceed.gameObject.SetActive(true);
            matchGroup.gameObject.SetActive(false);

            // Counts down from 10: this line shows 10 and leaves second at 9, enterScene then
            // shows 9 down to 0, and the timer is removed once second goes below 0.
            second = 10;
            lblMatchSucceed.text = string.Format(LanUtil.getValue(112323), second--);

            // The count-up timer is stopped before the countdown starts, because both read and
            // write the same static second.
            FrameTimerManager.getInstance().remove(startMatch);
            FrameTimerManager.getInstance().add(30, 0, enterScene, null);
        }
        else if (data == null)
        {
            isFighting = false;
            lblAvatarFighting.gameObject.SetActive(false);
            OperateAlert.getInstance().show(LanUtil.getValue(112324));
        }
        else if (data is bool) {
            match(false);
        }
        else
            DebugManager.Log("no type");
        // Runs after every branch, including the failure and finish branches, and still returns
        // early until selfMsg exists.
        setLabel();
    }

    /// <summary>
    /// Restores the view from the server's status when the tab reopens; status 0 changes nothing,
    /// and values other than 0 to 3 are ignored.
    /// </summary>
    private void setMatchStatus(int status)
    {
        switch (status)
        {
            case 0://未匹配
                break;
            case 1://匹配中
                joinMatch();
                break;
            case 2:// 匹配成功，等待进入
                avatarFighting();
                break;
            case 3:// 战斗
                fighting();
                break;
        }
    }

    private void joinMatch() {
        match(true);
    }

    /// <summary>
    /// Separate from second, so the restored countdown does not disturb the match timers that use
    /// the shared static.
    /// </summary>
    private int tick;
    private bool isTicking = false;
     private void avatarFighting() {
        lblMatchSucceed.gameObject.SetActive(true);
        matchGroup.gameObject.SetActive(false);

        // Starts its own countdown from 10, the same length a match reply uses.
        tick = 10;
        lblMatchSucceed.text = string.Format(LanUtil.getValue(112323), tick--);
        FrameTimerManager.getInstance().add(30, 0, tickMatchSucceed, null);

        opponent.setData(opponentMsg);
    }

     /// <summary>
     /// Shows tick and then decrements it; starting from 9 after avatarFighting, it shows 9 through
     /// 0 and removes itself once tick reaches -1.
     /// </summary>
     private void tickMatchSucceed()
     {
         lblMatchSucceed.text = string.Format(LanUtil.getValue(112323), tick--);
         if (tick < 0) FrameTimerManager.getInstance().remove(tickMatchSucceed);
     }

    private void fighting() {
        isFighting = true;
        lblAvatarFighting.gameObject.SetActive(true);
    }

    /// <summary>
    /// Same countdown as tickMatchSucceed, but driven by the shared second set in the Proto50102004
    /// branch.
    /// </summary>
    private void enterScene() {
        lblMatchSucceed.text = string.Format(LanUtil.getValue(112323), second--);
        if (second < 0) FrameTimerManager.getInstance().remove(enterScene);
    }

    /// <summary>
    /// Decrements selfMsg.left_tick each time it runs, so the stored message itself holds the
    /// remaining time.
    /// </summary>
    private void setLabel()
    {
        if (!isCreate || selfMsg == null) return;

        lblLeftHonorTimes.text = LanUtil.getValue(112326) + selfMsg.honor_times;
        lblLeftTime.text = LanUtil.getValue(112327) + TimeTransform.getInstance().transSeconds6(selfMsg.left_tick--);
        // Registers setLeftTime as a timer; it stops itself when left_tick drops below 0.
        FrameTimerManager.getInstance().add(30, int.MaxValue, setLeftTime, null);
    }

    private void setLeftTime()
    {
        lblLeftTime.text = LanUtil.getValue(112327) + TimeTransform.getInstance().transSeconds6(selfMsg.left_tick--);
        // The display goes down by one per tick; with left_tick at 2, the ticks show 2, 1 and 0,
        // and the timer is removed after the tick that shows 0.
        if (selfMsg.left_tick < 0) FrameTimerManager.getInstance().remove(setLeftTime);
    }

    private void OnDestroy()
    {
        dispose();
    }

    /// <summary>
    /// Runs from OnDestroy; it tells the server to cancel if the matching group is still showing,
    /// then removes all four frame timers so none of them touches destroyed labels.
    /// </summary>
    public void dispose()
    {
        for (int i = 0; i < cleanList.Count; i++)
        {
            cleanList[i].Clean();
        }
        cleanList.Clear();

        if (matchGroup.gameObject.activeSelf) AppFacade.getInstance().SendNotification("sSpanLadderCancelMatch");
        FrameTimerManager.getInstance().remove(startMatch);
        FrameTimerManager.getInstance().remove(enterScene);
        FrameTimerManager.getInstance().remove(setLeftTime);
        FrameTimerManager.getInstance().remove(tickMatchSucceed);
    }


    public bool isCreated()
    {
        return isCreate;
    }

    public string getTitle()
    {
        return LanUtil.getValue(112328);
    }


    public string getEnglishTitle()
    {
        return "Match";
    }
}
