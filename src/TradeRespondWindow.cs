/*
 * A popup that asks the player to accept or refuse a trade request. It sends the answer as an
 * sRespondTradeRequest notification: 1 to accept, 0 to refuse. getInstance creates one instance on
 * demand on a new GameObject. showWindow stores the requester's name and shows the popup, and
 * OnStart builds the UI.
 */
using UnityEngine;
using AssemblyCSharp;

/** <summary>
 * 交易申请应答窗口
 * </summary>
 */

public class TradeRespondWindow : Window
{
    /// <summary>
    /// Read only once, when initUI formats the heading, so showWindow must set it before the UI is
    /// built. Later changes do not update the label.
    /// </summary>
    private string name = "";

    private static TradeRespondWindow instance;

    protected override void OnStart()
    {
        initUI();
    }

    private void initUI()
    {
        setSize(353, 220);
        setBGStyle("defaultBaseboard0");

        UISprite nameBG = UICreate.createUISprite(content, "defaultBaseboard10", 177f, -30f);
        nameBG.SetDimensions(310, 125);

        UISprite titleBG = UICreate.createUISprite(content, "titleBg7", 177f, 11f);
        titleBG.SetDimensions(300, 30);
        titleBG.depth = 1;

        UILabel lblTitle = UICreate.createLabel(content, LanUtil.getValue(110105), 136 , 11, 100, 30, 20);
        lblTitle.depth = 2;
        lblTitle.name = "lblTitle";
        lblTitle.effectStyle = UILabel.Effect.None;

        UILabel headLabel = UICreate.createYellowLabel(content, "", 38, -51, 100, 30, 20);
        headLabel.fontSize = 22;
        headLabel.depth = 2;
        headLabel.text = string.Format(LanUtil.getValue(110106), name) ;
        headLabel.spacingY = 10;
        headLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
        headLabel.SetDimensions(274, 60);

        Button btnOK = UICreate.createButton(content, LanUtil.getValue(101023), 101, -128, 125, 60, 24);
        btnOK.setSize(105, 50);
        btnOK.name = "btnOK";
        // Accept sends a boxed int 1, matching the int unboxing in TradeCommand, and then closes
        // the popup.
        btnOK.onClick = go =>
        {
            AppFacade.getInstance().SendNotification("sRespondTradeRequest", 1);
            this.onClose(null);
        };

        Button btnNO = UICreate.createButton(content, LanUtil.getValue(101024), 254, -128, 125, 60, 24);
        btnNO.setSize(105, 50);
        btnNO.name = "btnNO";
        btnNO.onClick = reject;
        // The close button also refuses, so dismissing the popup still sends an answer.
        base.closeBtn.onClick = reject;
    }


    void reject(GameObject go)
    {
        AppFacade.getInstance().SendNotification("sRespondTradeRequest", 0);
        onClose(go);
    }

    public void showWindow(string name)
    {
        this.name = name;
        show();
    }

    public override void destroy()
    {
        base.destroy();
    }

    public static TradeRespondWindow getInstance()
    {
        if (instance == null)
        {
            GameObject go = new GameObject();
            instance = go.AddComponent<TradeRespondWindow>();
            go.name = "TradeRespondWindow";
        }

        return instance;
    }
}
