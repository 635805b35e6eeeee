/*
 * Renders one HunterPanel list row from a HunterPanelItemVO, showing its name and number. A click
 * sends the player toward the row's position in the current scene.
 */
using AssemblyCSharp;
using UnityEngine;

public class HunterPanelItem : DragListCell
{
    private UILabel lblName;
    private UILabel lblNum;
    private HunterPanelItemVO vo;

    protected override void createChildren()
    {
        onClick = Click;
        base.createChildren();
        lblName = UICreate.createLabel(gameObject, "", -92, 0, 100, 30, 20);
        lblName.gameObject.name = "lblName";
        lblNum = UICreate.createLabel(gameObject, "", 38, 0, 100, 30, 20);
        lblNum.gameObject.name = "lblNum";
    }

    private void Click(GameObject go)
    {
        // An x of -1 marks a row with no position, so the click does nothing.
        if (vo.pos.x == -1)return;
        GlobalVar.player.moveToObject(vo.pos, RolePlayer.SCENE);
        // Also stores the target as the auto-route end point and starts routing through
        // WorldMapUtil.
        WorldMapUtil.endPoint = new AutoRouteVO { action = RolePlayer.SCENE, sceneId = PlayerData.getInstance().data.sceneId, absolute = new Vector2(vo.pos.x,vo.pos.y)};
        WorldMapUtil.moveTo(WorldMapUtil.endPoint);
    }

    protected override void setData(object data)
    {
        base.setData(data);
        vo = data as HunterPanelItemVO;
        lblName.text = vo.name;
        lblNum.text = vo.num;
    }
}
