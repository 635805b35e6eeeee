/*
 * Shows a failure notice with one exit button and counts down to an automatic exit. show sets
 * FuBenUtil.isfail from the current mode, resets the count to 5 and registers onFresh with the
 * frame timer. Each onFresh tick lowers the count and rewrites the label, and at zero it takes the
 * same onExit path as the button.
 */
using UnityEngine;
using AssemblyCSharp;

public class FubenFailPopup : Window
{
    public static FubenFailPopup instance = null;
    UILabel desLabel;
    Button btnExit;
    string desStr = LanUtil.getValue(107419);
    int leftCount = 0;



    protected override void OnStart()
    {
        initUI();
        setBGStyle("defaultBaseboard0");
        closeBtn.gameObject.SetActive(false);
    }

    void initUI()
    {
        z = -500;
        setSize(400, 250);
        // The text is formatted with leftCount, which is still 0 here; show sets the real count
        // before the timer updates the label.
        desLabel = UICreate.createBlackLabel(content, string.Format(desStr, leftCount), 0, 0, 100, 30, 20);
        desLabel.fontSize = 24;
        desLabel.name = "desLabel";
        desLabel.alignment = NGUIText.Alignment.Center;
        desLabel.overflowMethod = UILabel.Overflow.ClampContent;
        desLabel.SetDimensions(415, 200);
        desLabel.transform.localPosition = new Vector3(5, -35, 0);

        btnExit = UICreate.createButton(content, "button", 0, 0, 125, 60, 24);
        btnExit.setText(LanUtil.getValue(107420));
        btnExit.setLocation(200, -145, -10);
        btnExit.setSize(100, 55);
        btnExit.onClick = onExit;
        btnExit.setDepth(2);

        BoxCollider bc = NGUITools.AddWidgetCollider(content);
        //设置区域
        bc.center = new Vector3(0, 0, this.transform.localPosition.z + 1);
        // The collider spans 1500 by 1000, far larger than the 400 by 250 window.
        bc.size = new Vector3(1500, 1000, 0);
    }

    public override void show()
    {
        base.show();
        refreshBg();
        setBGStyle("defaultBaseboard0");
        if (FuBenUtil.isQuartetChase(0) || FuBenUtil.isQuartetEscape(0) || FuBenUtil.isQuartetResuce(0))
        {
            FuBenUtil.isfail = false;
        }
        else FuBenUtil.isfail = true;
        // Starting from 5, the fifth onFresh writes 0 into the label and calls onExit.
        leftCount = 5;
        FrameTimerManager.getInstance().add(30, leftCount, onFresh);
    }

    void onExit(GameObject g)
    {
        AppFacade.getInstance().SendNotification ("sFubenExit");
        // Stops further onFresh ticks when the button closes the popup before the count runs out.
        FrameTimerManager.getInstance().remove(onFresh);
        destroy();
    }

    public override void destroy()
    {
        base.destroy();
        instance = null;
    }

    void onFresh()
    {
        leftCount--;
        if (desLabel != null)
            desLabel.text = string.Format(desStr, leftCount);
        if (leftCount <= 0)
            onExit(null);
    }

    public static FubenFailPopup getInstance()
    {
        if (instance == null)
        {
            GameObject go = new GameObject();
            instance = go.AddComponent<FubenFailPopup>();
            go.name = "fubenFail";
        }
        return instance;
    }
}
