/*
 * Draws one reward item in the limited sale drag list: a ToolImage inside a grid frame, plus an
 * effect for items that ServingActivityUtil.showLighEffect accepts. setData hands the ToolVO to
 * the image, and showEffect creates the effect lazily and then toggles it.
 */
using UnityEngine;
using AssemblyCSharp;
using Proto;
public class LimitedSaleListItem : DragListCell
{
    ToolImage image;
    UIAtlasSimpleBg equip_grid;
    UILabel lblOrder;
    UIEffect effect;

    protected override void createChildren()
    {
        GameObject img = new GameObject("item");
        img.transform.parent = this.transform;
        // UIDragPanelContents lets drags on the item scroll the enclosing list.
        img.AddComponent<UIDragPanelContents>();
        image = img.AddComponent<ToolImage>();
        image.cellType = -1;
        image.cellType = CellType.Cell_Prop;
        image.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        image.setLocation(0, 0, 0);
        image.setPackImageDepth(2);
        image.ShowSingleGrid = false;
        equip_grid = UICreate.createUIAtlasSimpleBg(image.gameObject, UrlManager.ModuleAtlasPath("treasure", "small_grid", "uiatlas"), 0, 0, 1, 1, 0);
        equip_grid.depth = 1;
    }

    protected override void setData(object v)
    {
        image.Value = v as ToolVO;
    }

    /// <summary>
    /// equip_grid is nulled, so a second clean skips it.
    /// </summary>
    public override void clean()
    {
        if (equip_grid != null)
        {
            equip_grid.Clean();
            equip_grid = null;
        }

        base.clean();
    }

    /// <summary>
    /// The effect is created once, the first time show is true for a qualifying item; afterwards
    /// show only activates or hides it.
    /// </summary>
    public override void showEffect(bool show)
    {
        if (image != null && image.Value != null && ServingActivityUtil.showLighEffect(image.Value.id) && show==true
            && effect == null)
        {
            effect = UICreate.createEffect(image.gameObject, UrlManager.ModelPath("GUI_qianghua_gold", "effects/equipEffect"), 0, 0, 0);
        }
        if (effect != null)
        {
            effect.gameObject.SetActive(show);
        }
        base.showEffect(show);
    }

}
