/*
 * A draggable list cell that shows one reward item as a LockImage over a grid background and can
 * overlay a glow effect on it. createChildren builds the image once. setData fills the image from
 * a ToolVO and uses the configured highlight list to decide whether the item gets the effect.
 * showEffect later toggles that same effect. The effect is visible only while the item is
 * highlighted and showTogether is true, and showEffect also requires canSelfShow.
 */
namespace AssemblyCSharp {
    public class SAAwardListCell : DragListCell
    {
        public LockImage itemImage;
        public ToolVO data;

        //Include item image boundary
        public UISlicedSprite itemBg;

        /// <summary>
        /// Created on the first highlighted item and reused for later items; for an item that is
        /// not highlighted it is hidden, not destroyed.
        /// </summary>
        UIEffect effect;
        bool haveEffect;
        public override void clean()
        {
            base.clean();
        }

        protected override void createChildren()
        {
            if (itemImage == null)
            {
                var container = new UnityEngine.GameObject();
                // NGUI's UIDragPanelContents lets a drag that starts on the item scroll the list
                // panel.
                container.AddComponent<UIDragPanelContents>();

                itemImage = container.AddComponent<LockImage>();
                itemImage.gameObject.name = "itemImage";
                // The layer is copied so the cameras that draw the cell also draw the image.
                container.layer = gameObject.layer;
                container.transform.parent = gameObject.transform;
                itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
                itemImage.setBoxColliderPro(UnityEngine.Vector3.zero, new UnityEngine.Vector3(100, PackUtil.packImageHeight));
                itemImage.setLocation(40, 3, -1);

                itemImage.cellType = PackAni.Item;
                itemImage.setPackImageDepth(2);

                itemBg = UICreate.createImageGrid(itemImage.gameObject, 0, 0);
                itemBg.depth = 1;
            }

            
            base.createChildren();
        }

        public bool showTogether = false;

        protected override void setData(object data)
        {
            // data must be a ToolVO: the as-cast gives null for any other type, and the id lookup
            // below would then fail.
            this.data = data as ToolVO;
            base.setData(data);

            itemImage.Value = this.data;
            haveEffect = ServingActivityUtil.showLighEffect( this.data.id);
            if (effect == null && haveEffect)
            {
                effect = UICreate.createEffect(itemImage.gameObject, UrlManager.ModelPath("GUI_qianghua_gold", "effects/equipEffect"), 0, 0, 0, null);
            }

            if (effect != null)
                effect.gameObject.SetActive(haveEffect && showTogether);
            // Turning off the base background collider stops it from receiving touches on this
            // cell.
            bgCollider.enabled = false;
        }

        public override void showEffect(bool canSelfShow)
        {
            if(effect != null)
                effect.gameObject.SetActive(canSelfShow && showTogether && haveEffect);
        }
    }
}
