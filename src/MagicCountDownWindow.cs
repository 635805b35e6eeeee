/*
 * Countdown popup under the main UI. Instance builds its GameObject on first access. SetData
 * stores total time, score and the countdown length. InitUI draws the panel, disables the map
 * click collider and starts a repeating countdown. When the count runs out, if
 * FuBenUtil.isZhenMoFuben is true and isZhenMoLastFuben is false, it sends sExchallengeFuben for
 * the next scene id. Half a second later it destroys itself, re-enables the collider and clears
 * the singleton. SetData must come before InitUI for the labels to show the passed values.
 */
using UnityEngine;
using AssemblyCSharp;

public class MagicCountDownWindow : MonoBehaviour
{
    /// <summary>
    /// Remaining count, default 10. SetData replaces it, and CountDown decrements it.
    /// </summary>
    private int timeNum = 10;//局内倒计时

    private int sumTime = 0;//总时间

    private int sumScore = 0;//总分

    private UISprite spriteBg;
    private UILabel lblTitle;
    private UILabel lblContent;
    private static MagicCountDownWindow instance;
    /// <summary>
    /// Creates the GameObject and component on first access. Clean resets the singleton, so the
    /// next access builds a fresh window.
    /// </summary>
    public static MagicCountDownWindow Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = UICreate.createGameObject(DataUtils.getMainUIGo, 0, 0, 0);
                instance = go.AddComponent<MagicCountDownWindow>();
            }
            return instance;
        }
    }

    private void Start()
    {
        gameObject.name = "MagicCountDownWindow";
    }

    void Clean()
    {
        // The singleton is cleared before destruction so Instance never returns a destroyed
        // component. The collider disabled in InitUI is restored here.
        instance = null;
        if (GlobalVar.mapClickCollider != null) GlobalVar.mapClickCollider.enabled=true;
        GameObject.Destroy(gameObject);
    }

    public void InitUI()
    {
        if (GlobalVar.mapClickCollider != null) GlobalVar.mapClickCollider.enabled = false;
        spriteBg = UICreate.createUISprite(gameObject, "defaultBaseboard0", 0, 0);
        spriteBg.SetDimensions(355, 219);
        lblTitle = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        lblTitle.pivot = UIWidget.Pivot.Center;
        lblTitle.transform.localPosition = new Vector3(0, 39, 0);

        lblContent = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        lblContent.pivot = UIWidget.Pivot.Center;
        lblContent.transform.localPosition = new Vector3(0, -38, 0);

        SetLabel();
        // CountDown needs timeNum + 1 ticks: one for each number shown from timeNum down to 1,
        // plus one for the closing branch. For example, 3 shows 3, 2, 1 and then closes. The
        // closing branch also removes the timer itself.
        FrameTimerManager.getTimer().add(1, timeNum + 1, CountDown);
    }

    private void CountDown()
    {
        if (timeNum >= 1)
        {
            // The first tick replaces the text SetLabel wrote, using another language entry with
            // the value before it is decremented.
            lblContent.text = string.Format(LanUtil.getValue("110491"), timeNum);
            timeNum--;
        }
        else
        {
            FrameTimerManager.getTimer().remove(CountDown);
            if (FuBenUtil.isZhenMoFuben() && !FuBenUtil.isZhenMoLastFuben())
            {
                int sceneId = PlayerData.getInstance().data.sceneId;
                // The next scene id is the current one plus 100; for example, 5001 becomes 5101.
                sceneId = GetNextSceneId(sceneId);
                AppFacade.getInstance().SendNotification("sExchallengeFuben", new System.Collections.Generic.List<int>()
                                { System.Convert.ToInt32(sceneId), 0, 0 });
            }
            // Clean is called by name after 0.5 seconds, so the final text stays visible briefly.
            Invoke("Clean",0.5f);
        }
    }

    private int GetNextSceneId(int sceneId)
    {
        sceneId += 100;
        return sceneId;
    }

    public void SetData(int _sumTime,int _sumScore,int _timeNum)
    {
        sumScore = _sumScore;
        sumTime = _sumTime;
        timeNum = _timeNum;
    }

    void SetLabel()
    {
        lblTitle.text = string.Format(LanUtil.getValue("110492"), sumTime, sumScore);
        lblContent.text = string.Format(LanUtil.getValue("110493"), timeNum);
    }
}
