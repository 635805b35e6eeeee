/*
 * Reward cell inside a DragList that shows one ToolVO through a lock image and can add a gold
 * glow. The effect object is created the first time an item qualifies and is then reused. It is
 * visible only when the item qualifies and showTogether is set, and showEffect adds the caller's
 * flag as a third condition.
 */
using UnityEngine;

using AssemblyCSharp;

public class SpanRankListItem : DragListCell {

	public LockImage itemImage;
	public ToolVO data;
	public UISlicedSprite itemBg;

	private UIEffect effect;
	private bool haveEffect = false;
	
	public bool showTogether = false;
	
	public override void clean() {
		base.clean();
	}

	protected override void createChildren() {
		if (itemImage == null) {
			GameObject obj = new GameObject();
			// UIDragPanelContents lets drags that start on the item scroll the enclosing list.
			obj.AddComponent<UIDragPanelContents>();
			itemImage = obj.AddComponent<LockImage>();
			obj.name = "itemImage";
			obj.layer = gameObject.layer;
			obj.transform.parent = gameObject.transform;
			itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
			itemImage.setBoxColliderPro(Vector3.zero, new Vector3(100, PackUtil.packImageHeight));
			itemImage.setLocation(40, 3, -1);
			itemImage.cellType = CellType.Cell_Prop;
			itemImage.setPackImageDepth(2);

			itemBg = UICreate.createImageGrid(itemImage.gameObject, 0, 0);
			itemBg.depth = 1;
		}
		
		base.createChildren();
	}
	
	protected override void setData (object data) {
		this.data = data as ToolVO;
		base.setData(data);
		itemImage.Value = this.data;
		haveEffect = ServingActivityUtil.showLighEffect(this.data.id);
		if (effect == null && haveEffect) {
			effect = UICreate.createEffect(itemImage.gameObject, UrlManager.ModelPath("GUI_qianghua_gold", "effects/equipEffect"), 0, 0, 0);
		}
		if (effect != null)
			effect.gameObject.SetActive (haveEffect && showTogether);
		// The background collider is switched off, which leaves the item image's own box collider
		// to take input.
		bgCollider.enabled = false;
	}

	public override void showEffect(bool canSelfShow)
	{
		if (effect != null)
			effect.gameObject.SetActive (canSelfShow && showTogether && haveEffect);
	}
}
