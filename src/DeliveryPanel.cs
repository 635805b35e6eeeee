/*
 * Draws a small backdrop with two centred labels showing a delivery's remaining time and progress.
 * Start builds the sprite and labels with zero values, and SetData reformats both from a time
 * count and a progress number.
 */
using UnityEngine;
using AssemblyCSharp;
using Proto;

public class DeliveryPanel : MonoBehaviour
{
    private UISprite bgSprite;
    private UILabel timeLabel;
    private UILabel progressLabel;

    public static DeliveryPanel instance;
    /// <summary>
    /// A MonoBehaviour constructor runs when the component is created, so instance points at the
    /// most recently created panel.
    /// </summary>
    public DeliveryPanel()
    {
        instance = this;
    }

    void Start()
    {
        bgSprite = UICreate.createUISprite(gameObject, "task_bg", 0, 0);
        bgSprite.SetDimensions(240, 80);
        bgSprite.transform.localPosition = new Vector3(159, -110, 2f);
        bgSprite.name = "BgSprite";

        timeLabel = UICreate.createLabel(bgSprite.gameObject, "", 0, 0);
        // Each label takes the next depth under the backdrop so that it draws above it.
        timeLabel.depth = NGUITools.CalculateNextDepth(bgSprite.gameObject);
        timeLabel.name = "TimeLabel";
        timeLabel.pivot = UIWidget.Pivot.Center;
        timeLabel.transform.localPosition = new Vector3(0, 10, 0);
        timeLabel.text = string.Format(LanUtil.getValue(102425), "0:0");
        timeLabel.color = Color.white;

        progressLabel = UICreate.createLabel(bgSprite.gameObject, string.Format(LanUtil.getValue(102426), 0), 0, 0);
        progressLabel.depth = NGUITools.CalculateNextDepth(bgSprite.gameObject);
        progressLabel.name = "ProgressLabel";
        progressLabel.pivot = UIWidget.Pivot.Center;
        progressLabel.transform.localPosition = new Vector3(0, -20, 0);
        progressLabel.color = Color.white;


    }

    /// <summary>
    /// Valid only after Start has run; before that both labels are null.
    /// </summary>
    public void SetData(int leftTime,int progerss)
    {
        timeLabel.text = string.Format(LanUtil.getValue(102425), TimeTransform.getInstance().transSeconds5(leftTime));
        progressLabel.text = string.Format(LanUtil.getValue(102426), progerss);
    }
 
}
