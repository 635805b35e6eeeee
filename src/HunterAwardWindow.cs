/*
 * Window that lists hunter rewards from the "hunter" config in a horizontal DragList of
 * HunterAwardItem cells. OnStart sets the size and background and registers HunterAwardMediator.
 * OnLaterStart then builds the title, backdrop and list, and fills the list once from config.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;
using AssemblyCSharp;

public class HunterAwardWindow : Window
{
    private HunterAwardMediator mediator;
    private UISprite titleBg;
    private UILabel lblTitle;
    private UISprite bg;
    private Dictionary<string, object> dic;
    private DragList dragList;
    private List<object> configList;

    protected override void OnStart()
    {
        base.OnStart();
        setSize(654, 396);
        setBGStyle("defaultBaseboard0");
        mediator = new HunterAwardMediator(this);
        AppFacade.getInstance().RegisterMediator(mediator);
    }

    protected override void OnLaterStart()
    {
        
        base.OnLaterStart();
        InitUI();
    }

    private void InitUI()
    {
        titleBg = UICreate.createUISprite(content, "titleBg7", 328, 19);
        titleBg.SetDimensions(314, 39);
        titleBg.depth = 1;

        lblTitle = UICreate.createLabel(content, LanUtil.getValue(110424), 279, 17, 100, 30, 20);
        lblTitle.fontSize = 24;
        lblTitle.effectStyle = UILabel.Effect.None;
        lblTitle.depth = 2;

        bg = UICreate.createUISprite(content, "defaultBaseboard10", 161, 0);
        bg.SetDimensions(618, 318);
        bg.transform.localPosition = new Vector3(327,-166f,0f);

        dragList = new DragList(content, new Vector4(246f,-104f,640f,282f), DragList.Horizontal,"dragList");
        dragList.setCell<HunterAwardItem>(100, 100, 6,1);
        dragList.setLocation(77,-63,-1);
        dragList.depth=getParentDepth()+6;

        dic = ConfigManager.getInstance().getMiniJson("hunter");
        // The config's "id" entry should be a list of reward ids; if it isn't, configList is null
        // and the loop in SetData throws.
        configList = JsonUtil.getMiniObject(dic, "id") as List<object>;

        SetData();
    }

    private void SetData()
    {
         List<object> data = new List<object> ();
        // Each id is read as a string and used as a key prefix: id 5 reads "5.bind" and "5.count".
        // The VOs keep config order.
        for (int i = 0; i < configList.Count; i++) {
             HunterAwardVO vo = new HunterAwardVO();
             vo.id = configList[i].ToString();
            vo.bind = JsonUtil.getInt(dic, vo.id+".bind");
            vo.count = JsonUtil.getInt(dic, vo.id + ".count");
              data.Add(vo);
        }
        dragList.setListData(data);
    }

    public override void destroy()
    {
        base.destroy();

       
    }

}
