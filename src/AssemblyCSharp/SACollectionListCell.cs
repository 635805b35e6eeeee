/*
 * Shows one required item with its owned and required counts and an optional glow effect.
 * createChildren builds the icon once plus the count label; setData binds a ToolVO, reads the
 * owned count from the pack and decides the effect. The effect is visible only when
 * ServingActivityUtil.showLighEffect accepts the item id and showTogether is set, and showEffect
 * adds the caller's flag to that test.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class SACollectionListCell : DragListCell
    {
        public LockImage itemImage;
        public ToolVO data;
		public UISlicedSprite itemBg;
		public UILabel lblCount;
		UIEffect effect;
		public bool showTogether = false;
		private bool haveEffect = false;
		public override void clean (){
			base.clean ();
		}
		protected override void createChildren ()
		{
            
            if (itemImage == null)
			{
				
				GameObject g = new GameObject();
                // UIDragPanelContents lets drags on the icon scroll the enclosing panel.
                g.AddComponent<UIDragPanelContents>();
				itemImage = g.AddComponent<LockImage>();
				g.name = "itemImage";
				g.layer = gameObject.layer;
				g.transform.parent = gameObject.transform;
				itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
				itemImage.setBoxColliderPro(new Vector3(), new Vector3(100, PackUtil.packImageHeight, 0f));
				itemImage.setLocation(40, 3, -1);
				itemImage.cellType = CellType.Cell_Prop;
				itemImage.setPackImageDepth(2);
				itemImage.showItemCount = false;
				
				itemBg = UICreate.createImageGrid(itemImage.gameObject, 0, 0);
				itemBg.depth = 1;
			}
			// Unlike the icon, the count label is created on every call.
			lblCount = UICreate.createLabel(gameObject, "", 0, 0, 100,
					30, 20);
			lblCount.name = "lblCount";
			lblCount.effectStyle = UILabel.Effect.None;
			lblCount.depth = 10;
			lblCount.pivot = UIWidget.Pivot.Right;
			lblCount.transform.localPosition = new Vector3(71,-22);
			
			base.createChildren ();
        }

        protected override void setData(object data)
        {
            this.data = data as ToolVO;
			base.setData(data);
			itemImage.Value = this.data;

        	// The effect is created the first time an item qualifies and is only toggled
        	// afterwards.
        	haveEffect = ServingActivityUtil.showLighEffect(this.data.id);
			
			if(effect == null && haveEffect)
			{

				effect = UICreate.createEffect(itemImage.gameObject, UrlManager.ModelPath("GUI_qianghua_gold","effects/equipEffect"), 0, 0, 0);
			}
			if(effect != null)
				effect.gameObject.SetActive(haveEffect && showTogether);
			//增加道具的总数和改变颜色
            int count = PackListUtil.getInstance().getDragInfoVO(this.data.id).counts;
			// Owned count is red when below the required amount; e.g. own 3, need 5 gives
			// [ff0000]3[-]/5, while own 6 gives white 6/5.
			lblCount.text = (count < this.data.counts? "[ff0000]":"[ffffff]")+count+"[-]/"+this.data.counts;

			//屏蔽点道具，tip
			bgCollider.enabled = false;

        }
		
		/// <summary>
		/// Shows the effect only when the caller's flag, showTogether and this item's eligibility
		/// all hold.
		/// </summary>
		public override void showEffect(bool canSelfShow)
		{
			if(effect != null)
				effect.gameObject.SetActive(canSelfShow && showTogether && haveEffect);
		}
    }
}
