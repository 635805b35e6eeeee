/*
 * A wing panel titled by localized text 106519. OnStart copies the English title into the game
 * object's name. init creates the children first and then sends S_GetWingInfo. Clicks are
 * translated into PureMVC notifications carrying the wing id from the inherited data field. The
 * other overrides only call the base versions.
 */
using UnityEngine;
using Proto;
using PureMVC.Interfaces;
using AssemblyCSharp;


public class QingLingWingPanel : WingPanel
{

    protected override void OnStart()
    {
        this.gameObject.name = getEnglishTitle();
    }

    public override void init()
    {
        CreateChildren();
        AppFacade.getInstance().SendNotification("S_GetWingInfo");
    }

    /// <summary>
    /// Both activityBtn and lvlUpBtn send S_LvlUpWing with this wing's id. hideBtn sends
    /// S_ChangeWing with 0 rather than an id, and equipBtn sends S_ChangeWing with this wing's id.
    /// Unknown names fall through silently.
    /// </summary>
    void OnBtnClick(GameObject go)
    {
        switch (go.name)
        {
            case "activityBtn":
            case "lvlUpBtn":
                AppFacade.getInstance().SendNotification("S_LvlUpWing", this.data.wingId);
                break;
            case "hideBtn":
                AppFacade.getInstance().SendNotification("S_ChangeWing", 0);
                break;
            case "equipBtn":
                AppFacade.getInstance().SendNotification("S_ChangeWing", this.data.wingId);
                break;
        }
    }

    internal void SetData()
    {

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
        return LanUtil.getValue(106519);
    }

    public override string getEnglishTitle()
    {
        return "QingLingWing";
    }
}
