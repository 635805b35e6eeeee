using UnityEngine;
using Proto;
using PureMVC.Interfaces;
using AssemblyCSharp;


/// <summary>
/// Panel for one wing type; button handling is by object name.
/// </summary>
public class XuanJiaWingPanel : WingPanel
{

    protected override void OnStart()
    {
        // This name is the fixed English title, which differs from the class name.
        this.gameObject.name = getEnglishTitle();
    }

    public override void init()
    {
        CreateChildren();
        AppFacade.getInstance().SendNotification("S_GetWingInfo");
    }


    void OnBtnClick(GameObject go)
    {
        switch (go.name)
        {
            // Activating and levelling up send the same request.
            case "activityBtn":
            case "lvlUpBtn":
                AppFacade.getInstance().SendNotification("S_LvlUpWing", this.data.wingId);
                break;
            case "hideBtn":
                // Wing id 0 hides the wing.
                AppFacade.getInstance().SendNotification("S_ChangeWing", 0);
                break;
            case "equipBtn":
                AppFacade.getInstance().SendNotification("S_ChangeWing", this.data.wingId);
                break;
        }
    }

    public override void SetData(WingInfo data)
    {
        base.SetData(data);
    }

    public override void rChangeWing()
    {
        base.rChangeWing();
    }

    public override void dispose()
    {
        base.dispose();
    }

    public override bool isCreated()
    {
        return true;
    }

    public override string getTitle()
    {
        return LanUtil.getValue(106521);
    }

    public override string getEnglishTitle()
    {
        return "XuanTianWing";
    }


    internal void SetData()
    {

    }
}
