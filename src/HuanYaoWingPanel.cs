/*
 * A wing panel with no button handling of its own. OnStart names the game object after the English
 * title, and init builds the children and then sends S_GetWingInfo. The title is localized text
 * 106518, and the remaining overrides call WingPanel.
 */
using Proto;
using PureMVC.Interfaces;
using AssemblyCSharp;


public class HuanYaoWingPanel : WingPanel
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
        return LanUtil.getValue(106518);
    }

    public override string getEnglishTitle()
    {
        return "HuanYaoWing";
    }
}
