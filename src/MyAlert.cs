/*
 * Shows a singleton alert with a message, an optional title and an OK and/or cancel button, and
 * runs the caller's callbacks on confirm, cancel or close. Callers set the static options and then
 * call showWindow, which stores the text and callbacks in static fields. initUI reads those fields
 * when Unity runs Start, and on a reused instance showWindow writes the label text directly.
 * Without a confirm callback the OK button is hidden and a once-per-second countdown closes the
 * alert. destroy fires the close callbacks and resets the static options and texts to their
 * defaults.
 */
using UnityEngine;
using AssemblyCSharp;

/**
 * Alert窗口 提示信息
 ***/
public class MyAlert : Window
{
    public delegate void ConfirmCallback();

    /// <summary>
    /// Static, so it is shared across instances; initUI replaces it each time it runs.
    /// </summary>
    private static UILabel desLabel;
    public static MyAlert.ConfirmCallback callback;
    public static MyAlert.ConfirmCallback closeBack;
    public static MyAlert.ConfirmCallback btnCloseBack;

    private static MyAlert instance;

    /** 标题 **/
    UILabel titlelabel;
    /** 确定按钮 **/
    Button okBtn;

    public static string OK_STR = LanUtil.getValue(101210);
    public static string CANCEL_STR = LanUtil.getValue(101211);
    public static int spaceY = 0;
    public static int buttonWidth = 85;
    public static bool showClose = true;
    public static int txtHeight = 106;
    public static int txtYOffset = 0;
    public static NGUIText.Alignment align = NGUIText.Alignment.Center;

    /// <summary>
    /// Held statically between showWindow and initUI, because initUI runs later from Start.
    /// </summary>
    private static string descString = "";
    private static string titleStr = "";
    /// <summary>
    /// True from showWindow until destroy.
    /// </summary>
    public static bool isWinShow = false;
    public static bool cancelEnable = false;
    public static bool okBtnLeft = true;

    private bool _isColor;
    private int fontSize;
    private int ReaderQValue = 0;

    /// <summary>
    /// Seconds counted down by CloseCountDown; destroy restores it to 8.
    /// </summary>
    public int closeTime = 8;//default:8


    protected override void OnStart()
    {
        // Empty button labels are refilled from the language table before initUI uses them.
        if (string.IsNullOrEmpty(OK_STR))
            OK_STR = LanUtil.getValue(101210);
        if (string.IsNullOrEmpty(CANCEL_STR))
            CANCEL_STR = LanUtil.getValue(101211);
        initUI();
        setBGStyle("defaultBaseboard0");
    }
    void initUI()
    {
        closeBtn.gameObject.SetActive(showClose);
        this.name = "myAlert";

        // w and h come from showWindow, which sets them before Start runs initUI.
        setSize(w, h);

        UISprite pBackgroundBorder = UICreate.createUISprite(content, "defaultBaseboard10", 0, 0, null, null);
        pBackgroundBorder.pivot = UIWidget.Pivot.TopLeft;
        pBackgroundBorder.SetDimensions(w - 45, h - 110);
        pBackgroundBorder.transform.localPosition = new Vector3(22, 28, 0);

        // When _isColor is false the text is dark brown; when true the label effect is turned off
        // and the default colour is kept.
        if (!_isColor)
        {
            desLabel = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
            desLabel.color = new Color32(58, 38, 11, 255);
        }
        else
        {
            desLabel = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
            desLabel.effectStyle = UILabel.Effect.None;
        }


        // With no confirm callback there is no OK button, so the border grows by 65 into the
        // button row: for h 250 its height goes from 140 to 205.
        if (callback == null)
            pBackgroundBorder.SetDimensions(w - 45, h - 45);



        desLabel.gameObject.AddComponent<HreflLabel>();
        desLabel.text = descString;
        desLabel.name = "desLabel";
        desLabel.pivot = UIWidget.Pivot.Center;
        desLabel.alignment = align;
        desLabel.fontSize = fontSize;
        desLabel.multiLine = true;
        desLabel.spacingY = spaceY;
        desLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
        // The label takes the border's current height, so it also grows when the OK button is
        // hidden.
        desLabel.SetDimensions(w - 60, pBackgroundBorder.height);
        // For w 400, h 250, no callback and no title, the label is 340 by 205 and is centred at x
        // 170 + 30 = 200, y 30 - 102 = -72; a title moves it 20 lower.
        if (titleStr != "")
            desLabel.transform.localPosition = new Vector3(desLabel.width / 2 + 30, 10 - desLabel.height / 2, 0);
        else
            desLabel.transform.localPosition = new Vector3(desLabel.width / 2 + 30, 30 - (desLabel.height / 2), 0);

        titlelabel = UICreate.createLabel(content, "", 150, 23, 100, 30, 20);
        titlelabel.name = "Titlelabel";

        titlelabel.fontSize = 26;

        titlelabel.text = titleStr;
        titlelabel.color = new Color32(58, 38, 11, 255);
        titlelabel.pivot = UIWidget.Pivot.Center;
        titlelabel.alignment = NGUIText.Alignment.Center;
        titlelabel.transform.localPosition = new Vector3(w / 2, 2, 0);





        okBtn = UICreate.createButton(content, "button", 0, 0, 125, 60, 24);
        okBtn.setText(OK_STR);
        // Buttons sit 100 above the bottom edge, and a lone OK button is centred at w/2.
        okBtn.setLocation(w / 2, 100 - h, -10);
        okBtn.setSize(125, 60);
        okBtn.isClickSound = true;
        okBtn.onClick = onBtnClick;
        okBtn.gameObject.SetActive(callback != null);

        Button cancelBtn = UICreate.createButton(content, "button", 0, 0, 125, 60, 24);
        cancelBtn.setText(CANCEL_STR);
        cancelBtn.setLocation(w / 2, 100 - h, -10);
        cancelBtn.setSize(125, 60);
        cancelBtn.isClickSound = true;
        cancelBtn.onClick = onCancelBtnClick;
        cancelBtn.gameObject.SetActive(cancelEnable);
        // With both buttons shown they take the quarter points: for w 400, OK is at 100 and cancel
        // at 300 when okBtnLeft is true, swapped otherwise.
        if (cancelEnable)
        {
            if (okBtnLeft)
            {
                okBtn.setLocation(w / 4, 100 - h, -10);
                cancelBtn.setLocation(w * 3 / 4, 100 - h, -10);
            }
            else
            {
                okBtn.setLocation(w * 3 / 4, 100 - h, -10);
                cancelBtn.setLocation(w / 4, 100 - h, -10);
            }
        }

        //若该弹窗需要绑定新手，则将新手点击发送完毕
		if (NewBieUtil.IsGuiding("tips_ok"))
		{
			NewBieUtil.ShowGuiding(okBtn, NewBieUtil.callBack, 1, 0.01f);
			NewBieUtil.GuideOver();
		}
    }

    protected override void OnLaterStart()
    {
        base.OnLaterStart();
        if (ReaderQValue == 0)//如果没有指定新手，则自动弹窗都在优先级最下
            updateReaderQ(3460);

        setPanelLocation(new Vector3(0, 0, -150));

        setLocation(-w / 2, h / 2, -400);
        z = -500;

        okBtn.updateLabelZ(0);
        // Takes a new parent depth from PopupUtil and sets the close button's frame panel relative
        // to it.
        setParentDepth(PopupUtil.getNewDepth());
        setCloseBtnDepth(getParentDepth() + 5);
    }

    public void showWindow(string desc, ConfirmCallback _callback = null, string title = "",
        ConfirmCallback _closeBack = null, int ReaderQValue = 0, bool isColor = false,
        int fontsize = 24, int w = 400, int h = 250, ConfirmCallback _btnCloseBack = null)
    {
        // show runs before the fields are set; initUI reads them later from Start, and on a reused
        // instance the labels are updated below instead.
        show();
        this.ReaderQValue = ReaderQValue;


        isWinShow = true;
        callback = _callback;
        closeBack = _closeBack;
        btnCloseBack = _btnCloseBack;
        descString = desc;
        _isColor = isColor;
        titleStr = title;
        fontSize = fontsize;
        if (desLabel != null)
            desLabel.text = descString;
        if (titlelabel != null)
            titlelabel.text = titleStr;

        // Only alerts without a confirm callback close themselves, and the IsInvoking check keeps
        // a second showWindow from starting a second countdown.
        if (callback == null)
        {
            if (closeTime > 0 && !IsInvoking("CloseCountDown"))
                InvokeRepeating("CloseCountDown",1,1);
        }

        this.h = h;
        this.w = w;
    }

    private void CloseCountDown()
    {
        // Decrements before comparing: from 8 the ninth tick makes it -1, so with the one-second
        // start delay the alert closes about 9 seconds after showWindow.
        if ((closeTime = closeTime - 1) < 0)
        {
            if (IsInvoking("CloseCountDown"))
                CancelInvoke("CloseCountDown");

            destroy();
        }
    }

    private void onBtnClick(GameObject go)
    {
        if (callback != null)
        {
            // closeBack is cleared here so destroy does not treat a confirm as a cancel.
            closeBack = null;
            callback();
        }

        destroy();
    }

    private void onCancelBtnClick(GameObject go)
    {
        // closeBack is cleared after it runs, so destroy, which calls it when set, does not run it
        // twice.
        if (closeBack != null)
        {
            closeBack();
            closeBack = null;
        }

        destroy();
    }

    public override void destroy()
    {
        // Returns early when the alert is not showing, so the callbacks and resets below run once
        // per close.
        if (!isShow) return;

        // A close without OK or cancel, such as the close button or the countdown, still reports
        // through closeBack, but only while the cancel label is the default text.
        if (closeBack != null)
        {
            if (CANCEL_STR == LanUtil.getValue(101211))
            {
                closeBack();
            }
        }

        // btnCloseBack runs on every close path, including OK and cancel.
        if (btnCloseBack != null) {
            btnCloseBack();
        }

        closeTime = 8;

        // Stops the countdown if it is still running.
        CancelInvoke();

        // The next alert starts from defaults, so callers set these options again before each
        // showWindow.
        spaceY = 0;
        buttonWidth = 85;
        isWinShow = false;
        showClose = true;
        align = NGUIText.Alignment.Center;
        OK_STR = LanUtil.getValue(101210);
        CANCEL_STR = LanUtil.getValue(101211);
        cancelEnable = false;
        okBtnLeft = true;
        txtHeight = 106;
        txtYOffset = 0;

        if (desLabel != null)
            desLabel.text = "";
        descString = "";
        if (titlelabel != null)
            titlelabel.text = "";
        titleStr = "";

        callback = null;
        closeBack = null;
        if (NewBieUtil.IsGuiding("tips_ok"))
            NewBieUtil.GuideOver();
        base.destroy();
    }

    /// <summary>
    /// Unlike FubenFailPopup, destroy here does not clear instance.
    /// </summary>
    public static MyAlert getInstance()
    {
        if (instance == null)
        {
            GameObject go = new GameObject();
            instance = go.AddComponent<MyAlert>();
            go.name = "myAlert";
        }
        return instance;
    }
}
