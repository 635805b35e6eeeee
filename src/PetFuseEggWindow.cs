/*
 * Shows a 2×5 grid of bag items whose ids come from the "petID" list in the "pet" config, plus the
 * pet's progress bar. OnStart loads that id list, builds the layout and starts a one-frame-delayed
 * coroutine to fill the cells. The fill keeps only items held at least once and packs them into
 * the first cells in config order. The progress bar and a loaded effect marker on it are then
 * placed from PetFuse.instance.petInfoVO. The marker loads asynchronously, and the callback and
 * fill each handle the other having not run yet.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using AssemblyCSharp;

/// <summary>
/// 使用资质蛋
/// </summary>
public class PetFuseEggWindow : Window
{
    //标准容器宽高
    private int width = 544;
    private int height = 288;
    private UISprite spriteBg1;
    private UISprite spriteBg2;
    private UILabel lblTips;
    private ProgressBar petAddProgress;
    private GameObject myContent;
    private ToolImage thingImage;
    public static PetFuseEggWindow Instance;
    public static long petId = 0;
    private GameObject progressLoadingUpGo;

    /// <summary>
    /// Ten cells, filled row by row: index j*5+i for row j and column i.
    /// </summary>
    private List<ToolImage> imageList;
    /// <summary>
    /// Static, so it is shared by every instance; it is reloaded on each OnStart.
    /// </summary>
    private static List<object> petID;
    private List<ToolVO> toolList;
    protected override void OnStart()
    {
        petID = (JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("pet"), "petID")as List<object>);
        // Set before base.OnStart, so Instance is available to anything that runs during base
        // start-up.
        Instance = this;
        base.OnStart();

        setSize(width, height);
        setBGStyle("cellbg1");
        InitUI();
        UpdateDataItem();
    }

    private void InitUI()
    {
        myContent = UICreate.createGameObject(content, width / 2, -1 * height / 2);
        myContent.gameObject.name = "myContent";
        spriteBg1 = UICreate.createUISprite(myContent, "defaultBaseboard10", 0, 81);
        spriteBg1.SetDimensions(520, 194);
        spriteBg1.depth = 1;
        spriteBg1.gameObject.name = "bg1";
        spriteBg2 = UICreate.createUISprite(myContent, "defaultBaseboard6", 0, 82);
        spriteBg2.SetDimensions(498, 178);
        spriteBg2.depth = 2;
        spriteBg2.gameObject.name = "bg2";
        //标题
        lblTips = UICreate.createLabel(gameObject, "使用宠物蛋直接增加资质经验", 0, 0, 100, 30);
        lblTips.transform.localPosition = new Vector3(65, -262);
        lblTips.effectStyle = UILabel.Effect.None;
        lblTips.color = Color.black;
        lblTips.gameObject.name = "tips";
        //进度条
        petAddProgress = UICreate.createProgressBar(myContent);
        petAddProgress.setLocation(-245, -38);
        petAddProgress.styleName = "ProgressBarGreen";
        petAddProgress.setSize(490, 26);
        petAddProgress.setMax(0);
        petAddProgress.setValue(0);
        petAddProgress.setText("");
        petAddProgress.name = "petAddProgress";
        InitPackImage();
        // Loads asynchronously. If the load finishes after SetData has run, the marker stays
        // hidden until UpdateDataItem is called again.
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_VIP_loadingUp", "effects/vip"), progressLoadingUpComplete, null);

    }
    /**
         * 初始化所有图片格子
         */
    private void InitPackImage()
    {
        // Rows j 0 to 1 and columns i 0 to 4 at 90 px spacing, so cell x runs 0 to 360 and y is 0
        // or -90, relative to the container at (-180, 125).
        imageList = new List<ToolImage>();
        var box = UICreate.createGameObject(myContent);
        box.name = "ToolContain";
        //(0,0)为TopLeft
        box.transform.localPosition = new Vector3(-180, 125);
        for (int j = 0; j < 2; j++)
        {

            for (int i = 0; i < 5; i++)
            {

                ToolImage item = UICreate.create<ToolImage>(box);

                item.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
                item.showBind = true;
                item.showItemCount = true;
                item.cellType = 34;
                item.setPackImageDepth(5);
                item.setLocation(i * (90), j * (-90));
                imageList.Add(item);

            }

        }
    }

    /// <summary>
    /// Public so the grid and bar can be refreshed while the window stays open.
    /// </summary>
    public void UpdateDataItem()
    {
        StartCoroutine(SetData());
    }

    /// <summary>
    /// Waits one frame before reading the bag and the pet info.
    /// </summary>
    private IEnumerator SetData()
    {
        yield return 0;
        toolList = new List<ToolVO>();
        for (int i = 0; i < petID.Count; i++)
        {
            ToolVO vo = PackListUtil.getInstance().getVoInBag(petID[i].ToString());
            // Keeps only held items, in config order, with no gaps. For example, with ids A, B and
            // C where only A and C are held, cells 0 and 1 show A and C and the other eight are
            // cleared; held items beyond ten are not shown.
            if (vo != null && vo.counts >= 1)
                toolList.Add(vo);
        }

        for (int j = 0; j < imageList.Count; j++)
        {

            ToolImage m = imageList[j];
            if (toolList.Count > j)
            {
                //吧有的放在最前面
                m.Value = toolList[j];
            }
            else
            {
                //不是有效果，清空掉
                m.Value = null;
            }
        }
        // The bar comes from PetFuse's current pet info, not from a server reply; without it the
        // bar keeps its previous values.
        if (PetFuse.instance != null && PetFuse.instance.petInfoVO != null)
        {
            PetDetailInfoVO vo = PetFuse.instance.petInfoVO;
            petAddProgress.setMax(vo.total_value);
            petAddProgress.setValue(vo.conbine_value);
            petAddProgress.setText(vo.conbine_value + "/" + vo.total_value);
            if (progressLoadingUpGo != null)
            {
                progressLoadingUpGo.gameObject.SetActive(true);
                // The marker x is 3 + ratio × (bg.width − 7); with 50/100 and a 490-wide
                // background that is 3 + 0.5 × 483 = 244.5. A total of 0 skips the move rather
                // than divide by zero.
                if (vo.total_value != 0)
                    progressLoadingUpGo.transform.localPosition = new Vector3(3 + 1.0f * vo.conbine_value / vo.total_value * (petAddProgress.bg.width - 7), 0, 0);
            }

        }
    }

    //ProgressBardown加载完成
    private void progressLoadingUpComplete(LoadParam param)
    {
        // Parented to the bar, so the local x set in SetData is measured along it. It starts
        // hidden, and SetData activates it.
        progressLoadingUpGo = UnityEngine.Object.Instantiate(param.assetbundle.Load("GUI_VIP_loadingUp", typeof(GameObject))) as GameObject;
        progressLoadingUpGo.transform.parent = petAddProgress.transform;
        progressLoadingUpGo.transform.localScale = Vector3.one;
        progressLoadingUpGo.transform.eulerAngles = new Vector3(45f, 180, 180);
        progressLoadingUpGo.gameObject.SetActive(false);
    }

    public override void destroy()
    {
        // Only Instance is cleared; petId and the static id list stay set after the window closes.
        base.destroy();
        Instance = null;
    }

}
