using UnityEngine;
using Proto;
using PureMVC.Interfaces;
using AssemblyCSharp;


/// <summary>
/// Panel for one wing type; clicks are routed by the button's object name.
/// </summary>
public class YanMoWingPanel : WingPanel
{

    protected override void OnStart()
    {
        // The object name stays the same in every language.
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
            // Activate and level up share one request.
            case "activityBtn":
            case "lvlUpBtn":
                AppFacade.getInstance().SendNotification("S_LvlUpWing", this.data.wingId);
                break;
            case "hideBtn":
                // Id 0 hides the wing.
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
        return LanUtil.getValue(106522);
    }

    public override string getEnglishTitle()
    {
        return "YanMoWing";
    }
}
