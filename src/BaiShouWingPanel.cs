/*
 * A wing panel that sets its own identity: OnStart renames the game object to the English title,
 * init builds the children before sending S_GetWingInfo, and getTitle reads localized text 106520.
 * Its other overrides pass straight through to WingPanel.
 */
using Proto;
using PureMVC.Interfaces;
using AssemblyCSharp;


public class BaiShouWingPanel : WingPanel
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
        return LanUtil.getValue(106520);
    }

    public override string getEnglishTitle()
    {
        return "BaiShouWing";
    }
}
