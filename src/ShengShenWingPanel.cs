/*
 * A wing panel whose title is localized text 106523. OnStart renames the object to the English
 * title, and init builds the children before requesting wing info. Clicks on named buttons become
 * level-up or change-wing notifications for the wing in the inherited data field.
 */
using UnityEngine;
using Proto;
using PureMVC.Interfaces;
using AssemblyCSharp;


public class ShengShenWingPanel : WingPanel
{

    protected override void OnStart()
    {
        this.gameObject.name = getEnglishTitle();
    }

    /// <summary>
    /// Dispatches on the button's object name. Activation and level-up share the S_LvlUpWing path.
    /// Hiding sends S_ChangeWing with 0 in place of a wing id, while equipping sends this wing's
    /// id. Any other name is ignored.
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

    public override void init()
    {
        CreateChildren();
        AppFacade.getInstance().SendNotification("S_GetWingInfo");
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
        return LanUtil.getValue(106523);
    }

    public override string getEnglishTitle()
    {
        return "ShengShenWing";
    }
}
