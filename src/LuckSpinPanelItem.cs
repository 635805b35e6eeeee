/*
 * One slot of the spin wheel. Start builds the item icon and begins loading a glow effect without
 * waiting for it. SetTool fills the icon from a protocol item, and SetEnable shows or hides the
 * glow. SetTool needs Start to have run first, because it writes to the icon that Start creates.
 */
using UnityEngine;
using AssemblyCSharp;

public class LuckSpinPanelItem : MonoBehaviour
{
    private static UIEventListener.VoidDelegate ic;
    private GameObject content;
    private UISprite toolSelect;
    private ToolImage thingImage;
    private ToolVO toolVO;
    private GameObject effectObejct;
    string id = "";
    void Start()
    {
        thingImage = UICreate.create<ToolImage>(gameObject, 0, 0, 0);
        thingImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        thingImage.showBind = true;
        thingImage.ShowSingleGrid = false;
        thingImage.isCountLabelShow = true;
        thingImage.cellType = CellType.CELLTYPE_MIJI;
        thingImage.can_click = true;
        thingImage.setBoxColliderPro(Vector3.zero, new Vector3(100, 100, 1));
        thingImage.onClick = (GameObject go) =>
        {
         
        };

        #region 闪光效果
        // The effect loads asynchronously. Until loadUpDateEffectComplete runs, effectObejct is
        // null and SetEnable has no visible result.
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_luckeyRing", "effects"), loadUpDateEffectComplete);
        #endregion
    }

    private void loadUpDateEffectComplete(LoadParam param)
    {
        // If the bundle has no asset with this name, no effect is created and SetEnable stays a
        // no-op for this slot.
        if (param.assetbundle.Load("GUI_luckeyRing", typeof(GameObject)) == null)
            return;
        effectObejct = Instantiate(param.assetbundle.Load("GUI_luckeyRing", typeof(GameObject))) as GameObject;
        effectObejct.transform.parent = transform;
        effectObejct.transform.localScale = Vector3.one;
        effectObejct.transform.localPosition = new Vector3(0, 0, 0);
        // The effect is placed at the slot's local origin and starts hidden, so it appears only
        // after SetEnable(true).
        effectObejct.gameObject.SetActive(false);
    }

    public void SetTool(Proto.ProtoItem itemData)
    {
        id = itemData.id.ToString();
        toolVO = new ToolVO();
        // PackUtil-style lookup by id replaces the ToolVO built on the line above. Count and bind
        // are then taken from the server item.
        toolVO = MoreUtil.PackVo(id);
        toolVO.counts = itemData.amount;
        toolVO.bind = itemData.bind;
        thingImage.Value = toolVO;
    }

    public void SetEnable(bool isEnable)
    {
        if (effectObejct!=null)
            effectObejct.gameObject.SetActive(isEnable);
    }
}
