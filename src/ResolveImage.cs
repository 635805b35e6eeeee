/*
 * A DragList cell for the resolve result list. createChildren adds a ToolImage and a centered name
 * label 55 units below it. setData expects a ToolVO, shows it in the image and puts its name in
 * the label.
 */
using AssemblyCSharp;
using UnityEngine;


/// <summary>
/// 回炉结果展示界面
/// </summary>
public class ResolveImage : DragListCell
{
    protected override void createChildren()
    {
        base.createChildren();
        GameObject resultObj = new GameObject();
        image = resultObj.AddComponent<ToolImage>();
        resultObj.name = "image";
        resultObj.transform.parent = gameObject.transform;
        image.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        image.setLocation(0, 0, 0);
        image.setPackImageDepth(3);
        image.cellType = CellType.Cell_Prop;
        // UIDragPanelContents lets drags that start on the icon scroll the surrounding list.
        image.gameObject.AddComponent<UIDragPanelContents>();
        nameLabel = UICreate.createLabel(gameObject, "", 0, 0);
        nameLabel.name = "nameLabel";
        nameLabel.fontSize = 18;
        nameLabel.pivot = UIWidget.Pivot.Center;
        nameLabel.transform.localPosition = new Vector3(0, -55, -3.1f);
        nameLabel.depth = 2;
    }
    protected override void setData(object data)
    {
        base.setData(data);
        vo = data as ToolVO;
        image.Value = vo;
        nameLabel.text = vo.name;
    }
    
    private UILabel nameLabel;
    private ToolImage image;
    private ToolVO vo;

    public override void clean()
    {
        base.clean();
        if (image != null)
        {
            image.Clean();
            image = null;
        }
    }
}
