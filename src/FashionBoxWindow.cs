/*
 * Opens the fashion box window. OnStart registers the mediator, resets the preview from the
 * player's worn cloth and weapon, and starts InitUI. InitUI builds the preview and list panels,
 * records the window depth, waits one frame and then requests the box data. Replies return through
 * the mediator to rGetBoxInfo and rShowFashionView, and destroy unregisters the mediator and
 * clears the pack index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Proto;

public class FashionBoxWindow : Window
{
    //主界面
    private FashionBoxMediaor mediator;

    private BoxViewPanel boxViewPanel;

    private BoxToolPanel boxToolPanel;

    public static FashionBoxWindow Instance;
    protected override void OnStart()
    {
        base.OnStart();

        mediator = new FashionBoxMediaor(this);
        AppFacade.getInstance().RegisterMediator(mediator);
        Instance = this;

        FashionBoxDataControl.Instance.InitData();
        StartCoroutine(InitUI());
    }

    public IEnumerator InitUI() {
        setSize(978, 510);
        gameObject.name = "FashionBox";

        GameObject viewContainer = UICreate.createGameObject(gameObject, 0, 0, 0);
        viewContainer.name = "BoxViewPanel";
        boxViewPanel = viewContainer.AddComponent<BoxViewPanel>();


        GameObject toolContainer = UICreate.createGameObject(gameObject, 0, 0, 0);
        toolContainer.name = "BoxToolPanel";
        boxToolPanel = toolContainer.AddComponent<BoxToolPanel>();

        FashionBoxDataControl.Instance.windowDepth = getParentDepth();

        // Waiting one frame lets the new panels run Start, so the DragList exists before the reply
        // reaches BoxToolPanel.SetData.
        yield return 0;
        AppFacade.getInstance().SendNotification("sGetBoxInfo");

    }

    public void rGetBoxInfo(object data) { 
        boxToolPanel.SetData(data);
    }

    public void rShowFashionView(object data) {
        boxViewPanel.SetData(data);
    }


    public override void destroy()
    {
        base.destroy();

        AppFacade.getInstance().RemoveMediator(this.mediator.MediatorName);
        FashionBoxDataControl.Instance.packIndex = -1;
    }
}
