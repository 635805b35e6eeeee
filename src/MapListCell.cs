using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// One marker of the current map's side list (BaseVo: an npc, a monster or an exit): its name;
/// a click walks the player there.
/// </summary>
public class MapListCell : DragListCell
{
	private BaseVo vo;
	private UILabel nameLabel;

	protected override void createChildren ()
	{
		base.createChildren ();
		nameLabel = UICreate.createLabel (gameObject, "", 10, -h / 2, w - 20, 30, 20);
		nameLabel.name = "name";
		bgCollider.center = new Vector3 (w / 2f, -h / 2f, 1f);
		UIEventListener.Get (gameObject).onClick += onCellClick;
	}

	protected override void setData (object obj)
	{
		base.setData (obj);
		vo = obj as BaseVo;
		nameLabel.text = vo != null ? vo.name : "";
	}

	private void onCellClick (GameObject go)
	{
		if (vo == null)
			return;
		WorldMapUtil.endVo = vo;
		WorldMapUtil.move (vo);
	}
}
