/*
 * Holds the fashion box's shared state in a lazily created singleton: the pack index used for
 * requests, the window depth, and a preview map from equipment part to EquipVO. SetData turns a
 * server reply into FashionBoxVO items, and ShowFashion updates the preview; each broadcasts its
 * result as a PureMVC notification.
 */
using System;
using System.Collections.Generic;
using Proto;
using AssemblyCSharp;

public class FashionBoxDataControl
{
    private static FashionBoxDataControl instance;

    /// <summary>
    /// -1 means no pack is selected, and FashionBoxProxy sends no info request while it holds that
    /// value.
    /// </summary>
    public int packIndex = -1;
    public int windowDepth = 0;
    public Dictionary<int, EquipVO> preFashionList = new Dictionary<int, EquipVO>();

    public int fashionIndex = 0;

    private FashionBoxDataControl() { }

    public static FashionBoxDataControl Instance
    {
        get {
            if (instance == null) {
                instance = new FashionBoxDataControl();
            }
            return instance;
        }
    }

    public void SetData(Proto51400657 data) {
        List<Object> list = new List<Object>();

        // Pairs fashion_id and is_owner by index, so is_owner needs at least as many entries as
        // fashion_id.
        for (int i = 0; i < data.fashion_id.Count; i++) {
            FashionBoxVO item = new FashionBoxVO();
            item.fashionId = data.fashion_id[i];
            item.isOwner = data.is_owner[i];

            list.Add(item);
        }

        AppFacade.getInstance().SendNotification("rGetBoxInfo", list);
    }

    public void ShowFashion(EquipVO equipVO) {
        // Keeps one entry per part, so a new fashion replaces the one previewed for the same part.
        preFashionList[equipVO.fashionVo.part] = equipVO;
        AppFacade.getInstance().SendNotification("rShowFashion", preFashionList);
    }

    public void InitData() {
        preFashionList.Clear();
        EquipVO value;
        if (PlayerData.getInstance().data.fashionList.TryGetValue(ToolUtil.PART_CLOTH, out value)) {
            preFashionList[ToolUtil.PART_CLOTH] = value;
        }

        if (PlayerData.getInstance().data.fashionList.TryGetValue(ToolUtil.PART_WEAPON, out value)) {
            preFashionList[ToolUtil.PART_WEAPON] = value;
        }
    }
}
