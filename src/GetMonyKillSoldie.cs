/*
 * Builds a side panel for a box-delivery fuben scene once the fubenAtlas atlas has loaded. The
 * panel shows the scene name, counts of delivered white, green, blue and purple boxes, a
 * remaining-time label, a help button and a link that auto-routes the player to an NPC. Server
 * data kept in the static data field is applied by initUI, so a message that arrives before
 * loading finishes is not lost; later messages go through SetData. SetData restarts a countdown on
 * the shared default timer, and OnDestroy removes that timer and clears both statics.
 */
using Proto;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using AssemblyCSharp;

public class GetMonyKillSoldie : MonoBehaviour
{
    public static Proto80401411 data;
    public static GetMonyKillSoldie instance;
    private UIAtlas atlas;
    private UILabel lblName;
    private string strHp = LanUtil.getValue("102368");
    private UILabel lblBallTitle;
    private UILabel lblBall;
    private UILabel lblTime;
    private UILabel lblGiveBall;
    private UISprite titleBg;
    private UISprite bg;
    //计时器
    private int myTime = 100;
    public static int haveThingId = 0;
    private Button btnChoose;
    Dictionary<int, int> dic = new Dictionary<int, int>();

    public GetMonyKillSoldie() 
    {
        instance = this;
    }

    private void Start()
    {
        gameObject.name = "GetMonyKillSoldie";
        // initUI runs only as the load callback, so every UI field stays null until the atlas is
        // loaded.
        LoadManager.getInstance().LoadModuleResource(UrlManager.ModuleAtlasPath("fubenAtlas", "", "uiatlas").Replace("?", ""), initUI, null, null, null, 2);
    }

    private void initUI(LoadParam param)
    {
        atlas = param.uiatlas;
        initBg();
        int sceneId = PlayerData.getInstance().data.sceneId;

        lblName = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        lblName.pivot = UIWidget.Pivot.Center;
        lblName.transform.localPosition = new Vector3(0, 158, 0);
        // Looks up the display name under the key sceneId.name in the scene config, e.g. 1001.name
        // for scene 1001.
        lblName.text = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("scene"), sceneId+".name");   

        lblBallTitle = UICreate.createLabel(gameObject, "", -93, 88, 100, 30, 20);
        lblBallTitle.color = new Color(1, 0.8745098f, 0.1764706f);
        lblBallTitle.text = "已交付宝箱：";
        lblBall = UICreate.createLabel(gameObject, "", -71, 73, 100, 30, 20);
        lblBall.pivot = UIWidget.Pivot.TopLeft;
        lblBall.spacingY = 2;
        lblTime = UICreate.createLabel(gameObject, "", -93, -51, 100, 30, 20);
        lblTime.color = Color.red;

        btnChoose = UICreate.createButton(gameObject, LanUtil.getValue(41), -29, -82, 75, 35,20);
        btnChoose.onClick = (GameObject go) =>
            {
                TipsPanel.getInstance().ShowWindow(LanUtil.getValue(110814), LanUtil.getValue(110815), 425, 300, 20, 0, 0, true);
            };
        btnChoose.setDepth(5);
        btnChoose.styleName = "Button2";

        if (data!=null)SetData(data);
    }

    private void initBg()
    {

        bg = UICreate.createUISprite(gameObject, "fuben_titile_bg", -6, 41, null, atlas);
        bg.SetDimensions(200, 290, 1);
        bg.depth = -1;

        titleBg = UICreate.createUISprite(gameObject, "titleBg5", -1, 158, null);
        titleBg.SetDimensions(216, 31, 1);
        titleBg.type = UISprite.Type.Sliced;

        lblGiveBall = UICreate.createLabel(gameObject, "[u]宝藏使者[/u]", 0, 0, 100, 30, 20);
        lblGiveBall.color = Color.green;
        lblGiveBall.transform.localPosition = new Vector3(-68, -27);
        BoxCollider bc = lblGiveBall.gameObject.AddComponent<BoxCollider>();
        // The collider matches the label's size, and its center is shifted right by half the
        // width, so the box spans from the label's position to its right edge.
        bc.size = new Vector3(lblGiveBall.width, lblGiveBall.height);
        bc.center = new Vector3(lblGiveBall.width/2, 0);
        UIEventListener.Get(lblGiveBall.gameObject).onClick = (GameObject go) =>
        {
            // Routes to an NPC talk action at fixed coordinates in the player's current scene.
            WorldMapUtil.endPoint = new AutoRouteVO { action = RolePlayer.NPC_TALK, thingId = 804000701, sceneId = PlayerData.getInstance().data.sceneId, absolute = new Vector2(3456, 910) };
            WorldMapUtil.moveTo(WorldMapUtil.endPoint);
        };
    }

    public void SetData(Proto80401411 msg)
    {
        // Box counts are shown only when exactly four entries arrive, one per colour in the order
        // white, green, blue, purple.
        if (msg.hand != null && msg.hand.Count == 4)
        {
            if (lblBall != null)
            {
                lblBall.text = string.Format("[ffffff]白色宝箱：{0}[-]\n[00ff00]绿色宝箱：{1}[-]\n[0000ff]蓝色宝箱：{2}[-]\n[ff00ff]紫色宝箱：{3}[-]",
                    msg.hand[0].obj_value, msg.hand[1].obj_value, msg.hand[2].obj_value, msg.hand[3].obj_value);
                lblBall.transform.localPosition = new Vector3(-71, 73);
            }
        }
        if (msg!=null && lblTime!=null)
        {
            // Restarts the countdown from the server value; removing first keeps a single SetTime
            // registration per panel.
            myTime = msg.left_time;
            FrameTimerManager.getTimer("default").remove(SetTime);
            FrameTimerManager.getTimer("default").add(1, 0, SetTime);
        }
    }

    private void SetTime()
    {
        // Each tick displays and then decrements, so from 2 the label shows 2, 1, 0, and the tick
        // that shows 0 also removes the timer.
        if (myTime <= 0)
        {
            FrameTimerManager.getTimer("default").remove(SetTime);
        }
        lblTime.text = string.Format("剩余时间:{0}", TimeTransform.getInstance().transSeconds5(myTime));
        myTime--;
    }

    public void Sort(List<ProtoPairObj> handList)
    {
        dic.Add(1, 1);
        dic.Add(3, 3);
        dic.Add(2, 2);
        // Orders the entries by value, largest first, so the log prints keys 3, 2, 1.
        var query = from objDic in dic orderby objDic.Value descending select objDic;
        foreach (var item in query)
        {
            Debug.Log("key:" + item.Key);
        }
    }

    private void Update()
    {

    }

    private void Destroy() 
    {
        instance = null;
        data = null;
    }

    private void OnDestroy()
    {
        // Removes the timer before clearing the statics, so no tick writes to a destroyed label.
        FrameTimerManager.getTimer("default").remove(SetTime);
        Destroy();
    }
}
