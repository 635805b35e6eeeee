/*
 * Pack cell that holds one draggable item image, sized from PackUtil, and shows the tool object it
 * is given.
 */
using AssemblyCSharp;
using Proto;
using UnityEngine;


/// <summary>
/// 主背包控制器
/// </summary>
public class MainItemCell : DragListCell {


    //物品图像控件
    public PackImage packImage;

    protected override void createChildren() {

        GameObject image = new GameObject();
        packImage = image.AddComponent<PackImage>();
        image.name = "dragImage";
        image.transform.parent = this.gameObject.transform;
        packImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        packImage.setLocation(0, 0, 0);
        packImage.setPackImageDepth(3);
        packImage.cellType = CellType.Cell_Prop;
        // Lets a drag on the image pass to the enclosing draggable panel.
        packImage.gameObject.AddComponent<UIDragPanelContents>();


    }

    protected override void setData(object obj) {
        // Any object that is not an IToolVO is assigned as null.
        packImage.Value = obj as IToolVO;

    }

    public override void clean() {
        if (packImage != null) {
            // The image is cleaned and then nulled, so a second clean call does nothing.
            packImage.Clean();
            packImage = null;
        }
    }

}
