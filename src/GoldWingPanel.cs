/*
 * A panel for one wing type. OnStart renames its game object to the English title, and init builds
 * the children before requesting wing info. A button click becomes a level-up or equip
 * notification for the wing held in the base class's data field. Its other overrides defer to
 * WingPanel.
 */
using UnityEngine;
using Proto;
using PureMVC.Interfaces;
using AssemblyCSharp;


public class GoldWingPanel : WingPanel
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


    internal void SetData()
    {

    }

    /// <summary>
    /// Routes by the clicked object's name. activityBtn and lvlUpBtn share the level-up path,
    /// hideBtn sends S_ChangeWing with 0 instead of a wing id, and equipBtn sends this wing's id.
    /// Any other name does nothing.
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
        return LanUtil.getValue(106530);
    }

    public override string getEnglishTitle()
    {
        return "GoldWing";
    }
}
