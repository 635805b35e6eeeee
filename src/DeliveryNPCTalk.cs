/*
 * Shows the OK and Cancel buttons of the delivery NPC dialog as a singleton under the main UI. OK
 * closes open windows, reopens npcTalk with argument 2 and opens SelfDeliveryWindow; Cancel only
 * reopens npcTalk. Both then destroy the object and clear the singleton, so the next GetInstance
 * builds a fresh one.
 */
using UnityEngine;
using AssemblyCSharp;
using Proto;

public class DeliveryNPCTalk : MonoBehaviour
{
    private static DeliveryNPCTalk instance;

    private Button OKBtn;
    private Button cancleBtn;

    /// <summary>
    /// Creates the object lazily, with its own UIPanel at a depth taken from PopupUtil.getNewDepth.
    /// </summary>
    public static DeliveryNPCTalk GetInstance()
    {
        if (instance == null)
        {
            instance = UICreate.create<DeliveryNPCTalk>(DataUtils.getMainUIGo, 0, 0, 0);
            instance.gameObject.name = "DeliveryNPCTalk";
            instance.gameObject.AddComponent<UIPanel>().depth = PopupUtil.getNewDepth();
        }
        return instance;
    }

    void OnOKBtnClick(GameObject obj)
    {
        PopupUtil.closeAllWin();
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("npcTalk", 2));
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("SelfDeliveryWindow"));
     
        DistroySubviews();
    }

    void OnCancleBtnClick(GameObject obj)
    {
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("npcTalk", 2));
        DistroySubviews();
    }

    /// <summary>
    /// The buttons are built only once per instance; repeated Show calls leave them as they are.
    /// </summary>
    public void Show()
    {
        if (OKBtn == null)
        {
            OKBtn = UICreate.createButton(this.gameObject, LanUtil.getValue(102411), -90, -290, 180, 50, 24);
            OKBtn.setDepth(10);
            OKBtn.onClick = OnOKBtnClick;
        }

        if (cancleBtn == null)
        {
            cancleBtn = UICreate.createButton(this.gameObject, LanUtil.getValue(102412), 133, -290, 180, 50, 24);
            cancleBtn.setDepth(10);
            cancleBtn.onClick = OnCancleBtnClick;
        }
    }

    public void DistroySubviews()
    {
        OKBtn = null;
        cancleBtn = null;
        instance = null;
        Destroy(this.gameObject);
        
    }
}
