/*
 * Shows a boss-challenge panel with difficulty stars, the time left at the current difficulty, the
 * boss's element icon and description, and an overall countdown placed in MainPanel's top-right
 * corner. setData takes the server message, redraws the stars and icon, and restarts a
 * once-a-second onFresh, which stopTimer and startTimer pause and resume. Each tick lowers both
 * counts, updates the labels and FubenStarPanel's bar. On even counts it also finds which of six
 * points the player is near and sends that index by notification when it changes. OnDestroy
 * removes the top-right label and releases the element atlas.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;


public class FiveInfoPanel : MonoBehaviour {

    public static FiveInfoPanel instance;
    private UISprite bg;
    private UISprite bg1;   //分割线
    private UISprite titleBg;  
    private UISprite starIcon;  
    private UIAtlasSimpleBg propertyIcon;  
    private UISprite titleBg1;   
    private UISprite titleBg2;   
    private UISprite titleBg3;   
    private UILabel titleLabel1; 
    private UILabel titleLabel2; 
    private UILabel titleLabel3; 
    private UILabel contentLabel1; 
    private UILabel contentLabel2; 
    private UILabel lblLeftTimes; 
    private List<UISprite> starIconList = new  List<UISprite>();
  
    /// <summary>
    /// Seconds left at the current difficulty; it can go below zero, but the label never shows less
    /// than 0.
    /// </summary>
    private int leftCount;
    /// <summary>
    /// Overall seconds left, from total_sec; it drives the top-right label and the star panel's
    /// bar.
    /// </summary>
    private int leftCount2;
    /// <summary>
    /// X position of the next star; starObj resets it to 62 on every call.
    /// </summary>
    private float pos_x = 62f; 
    object config;
    /// <summary>
    /// Kept so initUI can apply a message that arrived before Start.
    /// </summary>
    private Proto.Proto50400903 data903;
    /// <summary>
    /// Index of the last point announced; it starts at -1 so the first match always sends a
    /// notification.
    /// </summary>
    private int selectType = -1;
    /// <summary>
    /// Point 0 is the origin; the rest come from the map effects list for 24001 and are filled in
    /// initUI.
    /// </summary>
    private List<Vector2> point;

    public FiveInfoPanel()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        config = ConfigManager.getInstance().getMiniJson("fuben");
        initUI();
    }
    void initUI()
    {
        gameObject.name = "FiveInfoPanel";
        
        bg = UICreate.createUISprite(gameObject, "task_bg", 137f, -86f);
        bg.SetDimensions(260, 245,0);
        bg.depth = -1;
        titleBg1 = UICreate.createUISprite(gameObject, "titleBg5", 137f, 80f);
        titleBg1.SetDimensions(260,27);
        titleBg1.type = UISprite.Type.Sliced;

        UILabel lblName1 = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        lblName1.pivot = UIWidget.Pivot.Center;
        lblName1.transform.localPosition = new Vector3(131, 79, 0);
        lblName1.text = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("scene"), PlayerData.getInstance().data.sceneId + ".name");
        
        titleLabel1 = UICreate.createLabel(gameObject, "[fff100]当前BOSS难度星级", 15, 20, 200, 30, 20);
        titleLabel1.depth = 3;
        titleLabel1.color = Color.green;

        titleLabel2 = UICreate.createLabel(gameObject, "", 15, -25, 150, 30, 20);
        titleLabel2.depth = 3;
        titleLabel2.color = Color.red;

        titleLabel3 = UICreate.createLabel(gameObject, "[fff100]Boss五行属性", 15, -110, 150, 30, 20);
        titleLabel3.depth = 3;
        titleLabel3.color = Color.green;

        // The icon starts hidden and is shown once setData receives a non-zero boss_type.
        propertyIcon = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("FiveElementsAtlas", "ElementsBtn1", "uiatlas"), 50f, -158f, 1, 1, 0f);
        propertyIcon.SetDimensions(68, 68);
        propertyIcon.name = "satin2";
        propertyIcon.gameObject.SetActive(false);

        contentLabel1 = UICreate.createLabel(gameObject.gameObject, "", 0, 0, 100, 30, 20);
        contentLabel1.depth = 3;
        contentLabel1.fontSize = 18;
        contentLabel1.name = "contentLabel1";
        contentLabel1.overflowMethod = UILabel.Overflow.ClampContent; 
        contentLabel1.pivot = UIWidget.Pivot.TopLeft;
        contentLabel1.transform.localPosition = new Vector3(15f, -40f);
        contentLabel1.SetDimensions(252, 65);
        contentLabel1.text = "如果未在当前难度挑战时间内击败BOSS,则BOSS的伤害属性会提高,最高提升50%";
        contentLabel1.color = new Color(53f / 255, 230f / 255, 1f);


        contentLabel2 = UICreate.createLabel(gameObject.gameObject, "", 0, 0, 100, 30, 20);
        contentLabel2.depth = 3;
        contentLabel2.fontSize = 19;
        contentLabel2.name = "contentLabel2";
        contentLabel2.overflowMethod = UILabel.Overflow.ClampContent; 
        contentLabel2.pivot = UIWidget.Pivot.TopLeft;
        contentLabel2.transform.localPosition = new Vector3(85f, -130f);
        contentLabel2.SetDimensions(183, 100);
        contentLabel2.color = new Color(53f / 255, 230f / 255, 1f);

        //剩余时间(右上角显示)
        lblLeftTimes = UICreate.createLabel(MainPanel.topRight, "", -205, -100, 100, 30, 20);
        lblLeftTimes.color = new Color(49f / 255, 221f / 255, 101f / 255);

        // point is built just after this call, and onFresh's first tick comes one second after
        // setData, once this method has finished.
        if(data903 != null)
            setData(data903);

        point = new List<Vector2> { Vector2.zero};
        var effects = (MapUtil.getEffects(24001) as List<object>);
        for (int i = 0; i < effects.Count; i++)
            point.Add(new Vector2(JsonUtil.getInt(effects[i], "px"), JsonUtil.getInt(effects[i], "py")));
    }

    //难度星级,显示图标
    void starObj(int index)
    {
        if (starIconList.Count != 0)
        {
            foreach (UISprite var in starIconList)
            {
                UnityEngine.Object.Destroy(var.gameObject);
            }
            starIconList.Clear();
        }
        if (index <1)
        {
            index = 1;
        }
        pos_x = 62f;
        for (int i = 0; i < index; i++)
        {
            starIcon = UICreate.createUISprite(gameObject, "petSoulStar5", pos_x, 0f);
            starIcon.SetDimensions(22, 22);
            starIcon.type = UISprite.Type.Sliced;

            starIconList.Add(starIcon);
            pos_x += 22f;

        }
    }


    public void setData(Proto.Proto50400903 data)
    {
        this.data903 = data;

        // Levels 6 and above start the difficulty count at 0, so its label shows 0 from the first
        // tick.
        if (data.boss_level < 6)
            leftCount = data.left_sec;
        else
            leftCount = 0;

        leftCount2 = data.total_sec;

        starObj(data.boss_level);

        if (contentLabel2 != null && data.boss_type != 0)
        {
            // The key is "24000.desc" followed by the type, so type 2 reads "24000.desc2" and
            // selects sprite "ElementsBtn2"; type 0 leaves the previous text and icon unchanged.
            contentLabel2.text = JsonUtil.getString(config, "24000.desc" + data.boss_type);
        }
        if ((propertyIcon != null) && data.boss_type != 0)
        {
            propertyIcon.spriteName = "ElementsBtn" + data.boss_type;
            propertyIcon.gameObject.SetActive(true);
        }

        // Cancelling first keeps a single repeating onFresh, so repeated setData calls do not make
        // the counts fall faster.
        CancelInvoke("onFresh");
        InvokeRepeating("onFresh",1f,1f);
    }

     public void stopTimer()
     {
         
         this.CancelInvoke("onFresh");
     }

     public void startTimer()
     {
         // Resumes only while overall time remains, again cancelling first so that only one repeat
         // runs.
         if (leftCount2 > 0)
         {
             this.CancelInvoke("onFresh");
             InvokeRepeating("onFresh",1f,1f);
         }
     }
    void onFresh()
    {
       
        leftCount--;
        leftCount2--;

        titleLabel2.text = "[fff100]本难度挑战时间:" + Math.Max(0, leftCount) + "秒";

        if (leftCount2 % 60 >= 10)
            lblLeftTimes.text = string.Format(LanUtil.getValue("105302"),leftCount2 / 60,(leftCount2%60));
        else
            lblLeftTimes.text = string.Format(LanUtil.getValue("105302"),leftCount2 / 60,"0" + (leftCount2 % 60));
        // The bar divides by 1200, so 600 seconds left gives 0.5.
        if (FubenStarPanel.instance != null)
            FubenStarPanel.instance.setValue(leftCount2 / 1200f);
        // CancelInvoke with no name stops every Invoke on this component, and onFresh is the only
        // one.
        if (leftCount2 <= 0)
            this.CancelInvoke();

        // Runs only on even counts, so every other second. The first point within 218 units wins,
        // and a notification goes out only when its index differs from the last one sent. When no
        // point is near, nothing is sent and selectType keeps its value.
        if (leftCount % 2 == 0)
        {

            for (int i = 0; i < 6; i++)
            {
                if (Vector2.Distance(point[i], GlobalVar.player.currentPoint) < 218f)
                {
                    if (selectType != i)
                    {
                        selectType = i;
                        AppFacade.getInstance().SendNotification("sFiveSelectPropeety", i);
                    }
                    break;
                }
            }
        }
    }

    void OnDestroy()
    {
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("FiveElementsAtlas", "uiatlas"));
        // The top-right label lives under MainPanel, so destroying this object would not remove
        // it.
        UnityEngine.Object.Destroy(lblLeftTimes.gameObject);
        if (propertyIcon.atlas != null)
            Resources.UnloadAsset(propertyIcon.atlas.texture);

    }
}
