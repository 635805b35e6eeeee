/*
 * Header of a spin-event window. Start builds a title image and two labels. SetData writes the
 * event's start and end times and starts a repeating frame-timer countdown of the remaining time.
 * SetWindow adds a second image chosen by window kind. SetData must follow Start because it writes
 * to the labels Start creates. The countdown callback is removed when it reaches zero or when the
 * object is destroyed.
 */
using UnityEngine;

public class LuckSpinTitle : MonoBehaviour
{
    private UILabel lblTimeActivity;
    private UILabel lblTimeSurplus;

    private int leftTime = 0;
    // Use this for initialization
    void Start()
    {
        gameObject.name = "LuckSpinTitle";
        SimpleBg bg = UICreate.createSimpleBg(gameObject, UrlManager.GetImagesPath("LuckSpin/title.png"), 500, -87);

        bg.depth = 1;
        lblTimeActivity = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        lblTimeActivity.gameObject.name = "lblTimeActivity";
        lblTimeActivity.depth = 6;
        lblTimeActivity.effectStyle = UILabel.Effect.None;
        lblTimeActivity.transform.localPosition = new Vector3(36, -60);


        lblTimeSurplus = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        lblTimeSurplus.gameObject.name = "lblTimeSurplus";
        lblTimeSurplus.depth = 6;
        lblTimeSurplus.effectStyle = UILabel.Effect.None;
        lblTimeSurplus.transform.localPosition = new Vector3(36, -82);
    }

    public void SetData(long start, long end,long left)
    {
        // left is truncated to int, and CountDown decrements this copy once per tick.
        leftTime = (int)left;
        lblTimeActivity.text = string.Format("活动时间:{0}~{1}", TimeTransform.getInstance().transSeconds8(start), TimeTransform.getInstance().transSeconds8(end));
        lblTimeSurplus.text = string.Format("剩余时间:{0}", TimeTransform.getInstance().transSeconds11((int)left));
        FrameTimerManager.getTimer().add(1, 0, CountDown);
    }

    private void CountDown()
    {
        leftTime--;
        // The callback is removed at zero or below, but the label is still written on that tick.
        // For example, left = 1 ends showing 0, while left = 0 shows -1 on the first tick.
        if(leftTime<=0)
            FrameTimerManager.getTimer().remove(CountDown);
        lblTimeSurplus.text = string.Format("剩余时间:{0}", TimeTransform.getInstance().transSeconds11(leftTime));
    }

    public void SetWindow(string name)
    {
        SimpleBg bg;
        if (name == LuckySpinConfig.PurchaseSpin)
            bg = UICreate.createSimpleBg(gameObject, UrlManager.GetImagesPath("LuckSpin/purchase.png"), 500, -87);
        else
            bg = UICreate.createSimpleBg(gameObject, UrlManager.GetImagesPath("LuckSpin/recharge.png"), 500, -87);

        // This position overrides the coordinates passed to createSimpleBg. Depth 4 draws the
        // image above the title image, which has depth 1.
        bg.transform.localPosition = new Vector3(460, -96);
        bg.depth = 4;
    }

    void OnDestroy()
    {
        // Removing the callback here stops the timer from writing to labels of a destroyed object.
        FrameTimerManager.getTimer().remove(CountDown);
    }
}
