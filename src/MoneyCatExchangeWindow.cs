/*
 * Builds and runs a fixed-size dialog for converting dried fish into gold. A caller gets the
 * single shared window through getInstance and passes the fish cap, gold amount and both ratios to
 * showWindow. OnStart then builds every widget, so the rate and amount labels show the fields as
 * they stand at that point. Editing the count input re-clamps it and recomputes the gold preview.
 * Pressing the button sends the count out as a notification and closes the window.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

public class MoneyCatExchangeWindow : Window
{
    #region UI对象
    /// <summary>
    /// Shared window held by getInstance; once it is set, it is returned instead of building a new
    /// object.
    /// </summary>
    public static MoneyCatExchangeWindow instance;

    /// <summary>
    /// Upper limit for the count input and also its starting value; confirmInputValue clamps
    /// entries down to it.
    /// </summary>
    private int maxFishNum;
    private int maxGoldNum;
    /// <summary>
    /// Fish and gold sides of the exchange rate: the gold preview multiplies the count by goldRatio
    /// / fishRatio, and fishRatio is also the smallest count the input keeps.
    /// </summary>
    private float fishRatio;
    private float goldRatio;

    private UILabel lblTitle;
    private UILabel lblExchangeRateText;
    private UILabel lblFishRate;
    private UILabel lblGoldRate;
    private UILabel lblFishExchange;
    private UILabel lblGoldExchange;
    private NumTextInput inputExchangeNum;
    private UISprite bgTitle;
    private UISprite bgBlue;
    private Button btnExchange;
    private List<UIAtlasSimpleBg> cloudList;
    private UIAtlasSimpleBg fishIcon1;
    private UIAtlasSimpleBg fishIcon2;
    private UISprite goldIcon1;
    private UISprite goldIcon2;
    
    #endregion

    protected override void OnStart ()
    {
        initUI();
    }

    private void initUI()
    {
        setSize(340, 350);
        setBGStyle("defaultBaseboard0");
        // Depths layer the window, with the base background at -2, the blue panel at -1, the inner
        // panel at 0, icons at 1 and labels at 3, so text draws over the art.
        base.bg.depth = -2;

        bgTitle = UICreate.createUISprite(imageContain.gameObject, "titleBg1", 170, -34, null, null);
        bgTitle.name = "bgTitle";
        bgTitle.SetDimensions(290, 33);

        lblTitle = UICreate.createLabel(content, LanUtil.getValue(112602), 128, 14, 100, 30, 20);
        lblTitle.depth = 3;
        lblTitle.name = "lblTitle";
        lblTitle.effectStyle = UILabel.Effect.None;

        lblExchangeRateText = UICreate.createLabel(content, LanUtil.getValue(112612), 0, 0, 100, 30, 20);
        lblExchangeRateText.depth = 3;
        lblExchangeRateText.name = "lblExchangeRate";
        lblExchangeRateText.effectStyle = UILabel.Effect.None;
        lblExchangeRateText.transform.localPosition = new Vector3(55, -30);

        fishIcon1 = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("moneyCat", "driedFish", "uiatlas"), 167, -30, 1, 1);
        fishIcon1.depth = 1;
        fishIcon1.name = "fishIcon1";
        
        lblFishRate = UICreate.createLabel(content, string.Format(LanUtil.getValue(112613), fishRatio), 0, 0, 100, 30, 20);
        lblFishRate.depth = 3;
        lblFishRate.name = "lblFishRate";
        lblFishRate.effectStyle = UILabel.Effect.None;
        lblFishRate.transform.localPosition = new Vector3(187, -30);
        
        // The gold icon's x comes from the fish-rate label's width, measured once here, so the
        // icon sits after that text. A 40-wide label puts the icon at 177+40+29 = 246 and
        // lblGoldRate at 265.
        goldIcon1 = UICreate.createUISprite(content, "money_3", 177+lblFishRate.width+29, -30, null, null);
        goldIcon1.depth = 1;
        goldIcon1.name = "goldIcon1";

        lblGoldRate = UICreate.createLabel(content, string.Format(LanUtil.getValue(112614), goldRatio), 0, 0, 100, 30, 20);
        lblGoldRate.depth = 3;
        lblGoldRate.name = "lblGoldRate";
        lblGoldRate.effectStyle = UILabel.Effect.None;
        lblGoldRate.transform.localPosition = new Vector3(177+lblFishRate.width+48, -30);

        fishIcon2 = UICreate.createUIAtlasSimpleBg(imageContain, UrlManager.ModuleAtlasPath("moneyCat", "driedFish", "uiatlas"), 70, -148, 1, 1);
        fishIcon2.depth = 1;
        fishIcon2.name = "fishIcon1";

        goldIcon2 = UICreate.createUISprite(imageContain, "money_3", 70, -193, null, null);
        goldIcon2.depth = 1;
        goldIcon2.name = "goldIcon2";

        lblFishExchange = UICreate.createLabel(content, LanUtil.getValue(112615), 0, 0, 100, 30, 20);
        lblFishExchange.depth = 3;
        lblFishExchange.name = "lblLingqiExchange";
        lblFishExchange.effectStyle = UILabel.Effect.None;
        lblFishExchange.transform.localPosition = new Vector3(91, -100);

        lblGoldExchange = UICreate.createLabel(content, string.Format(LanUtil.getValue(112616), maxGoldNum), 0, 0, 100, 30, 20);
        lblGoldExchange.depth = 3;
        lblGoldExchange.name = "lblXianqiExchange";
        lblGoldExchange.effectStyle = UILabel.Effect.None;
        lblGoldExchange.transform.localPosition = new Vector3(91, -145);

        // confirmInputValue is handed to the input as its callback, so values typed there go back
        // through the clamping and the preview.
        inputExchangeNum = UICreate.CreateNumTextInput(content, "numInput", 128, 27, 166, -100, confirmInputValue);
        inputExchangeNum.text = maxFishNum;

        bgBlue = UICreate.createUISprite(imageContain.gameObject, "defaultBaseboard10", 170, -153, null, null);
        bgBlue.depth = -1;
        bgBlue.name = "bgBlue";
        bgBlue.SetDimensions(290, 197);

        UISprite bg = UICreate.createUISprite(imageContain.gameObject, "defaultBaseboard7",  170, -170, null, null);
        bg.depth = 0;
        bg.SetDimensions(270, 126);

        btnExchange = UICreate.createButton(content, LanUtil.getValue(108016), 0, 0, 125, 60, 24);
        btnExchange.name = "btnExchange";
        btnExchange.FontSize = 22;
        btnExchange.transform.localPosition = new Vector3(168, -245);
        btnExchange.onClick = onBtnClick;

        cloudList = new List<UIAtlasSimpleBg>();
    }

    /// <summary>
    /// A zero count only shows an alert and keeps the window open. Any other count is sent as the
    /// body of the sMoneyCatConvert notification, and the window is destroyed right after.
    /// </summary>
    private void onBtnClick(GameObject go)
    {
        if(inputExchangeNum.text == 0)
        {
            OperateAlert.getInstance().show(LanUtil.getValue(LanUtil.getValue(108017)));
        }
        else
        {
            AppFacade.getInstance().SendNotification("sMoneyCatConvert", inputExchangeNum.text);
            destroy();
        }
    }
    
    /// <summary>
    /// Clamps the count to the top limit first and to the fishRatio floor second, so if maxFishNum
    /// is below fishRatio the floor wins. With fishRatio 10, goldRatio 1 and maxFishNum 100, an
    /// entry of 150 becomes 100 and previews 10 gold, and an entry of 5 becomes 10 and previews 1.
    /// </summary>
    void confirmInputValue()
    {
        if(inputExchangeNum.text > maxFishNum)
        {
            inputExchangeNum.text = maxFishNum;
        }
        
        if(inputExchangeNum.text < fishRatio)
        {
            inputExchangeNum.text = (int)fishRatio;
        }
        
        lblGoldExchange.text = string.Format(LanUtil.getValue(112616), inputExchangeNum.text * (goldRatio / fishRatio));
    }

    /// <summary>
    /// Creates a new GameObject carrying the window component on the first call; later calls reuse
    /// the cached instance.
    /// </summary>
    public static MoneyCatExchangeWindow getInstance()
    {
        if(instance == null)
        {
            GameObject scene = new GameObject();
            instance = scene.AddComponent<MoneyCatExchangeWindow>();
            scene.name = "MoneyCatExchangeWindow";
        }

        return instance;
    }
    
    /// <summary>
    /// initUI reads these four fields when it builds the labels and the input, so they are stored
    /// before show() runs.
    /// </summary>
    public void showWindow(int _fishNum, int _goldNum, float _fishRatio, float _goldRatio)
    {
        maxFishNum = _fishNum;
        maxGoldNum = _goldNum;
        fishRatio = _fishRatio;
        goldRatio = _goldRatio;
        
        show();
    }
    
    /// <summary>
    /// After the base teardown, every cell in cloudList is cleaned and the list is emptied, so a
    /// later pass finds nothing left to clean.
    /// </summary>
    public override void destroy()
    {
        base.destroy();
        
        foreach(UIAtlasSimpleBg cell in cloudList)
        {
            cell.Clean();
        }
        cloudList.Clear();
    }
}
