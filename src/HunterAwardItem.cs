/*
 * Shows one hunter reward inside a DragList: setData turns a HunterAwardVO into a ToolVO for a
 * ToolImage, and a click on the cell is passed on to that image's own click handling.
 */
using UnityEngine;
using AssemblyCSharp;

public class HunterAwardItem : DragListCell
{
    private ToolImage thingImage;
    private ToolVO toolVO;
    private HunterAwardVO vo;

    protected override void createChildren()
    {
        onClick = ClickBtn;

        base.createChildren();

        thingImage = UICreate.create<ToolImage>(gameObject, 0, 0, 0);
        thingImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        thingImage.showBind = true;
        thingImage.showItemCount = false;
        thingImage.cellType = CellType.Cell_Prop;
        thingImage.setPackImageDepth(5);
        thingImage.setBoxColliderPro(Vector3.zero, Vector3.zero);
    }

    protected override void setData(object data)
    {
        base.setData(data);
        // data must be a HunterAwardVO; anything else leaves vo null, and the next read of vo.id
        // throws.
        vo = data as HunterAwardVO;
        toolVO = new ToolVO();
        // Item details are looked up by id through PackVo; bind and count then overwrite the
        // looked-up values with the reward's own.
        toolVO = MoreUtil.PackVo(vo.id);
        toolVO.bind = vo.bind;
        toolVO.counts = vo.count;
        thingImage.Value = toolVO;
    }

    private void ClickBtn(GameObject go)
    {
        thingImage.OnClick();
    }
}

public class HunterAwardVO
{
    public string id;
    public int count;
    public int bind = 0;
    public HunterAwardVO()
    { }
}
