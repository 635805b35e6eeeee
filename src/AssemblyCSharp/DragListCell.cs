/*
 * A list cell that can be clicked and dragged: createChildren gives the object a trigger
 * BoxCollider sized w by h, routes clicks through UIEventListener, and adds UIDragPanelContents so
 * that drags on the cell move its panel. setColliderZ and isAllowRoll change those components
 * afterwards, and showEffect is an empty hook for subclasses.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class DragListCell : ListCell
    {
        public UIEventListener.VoidDelegate onClick;
        protected BoxCollider bgCollider;
        protected UIDragPanelContents dragPanelCon;
        protected UISprite gh;
        private float bgColliderCenterZ = 1.0f;

        public DragListCell()
        {
        }

        protected override void createChildren()
        {
            if (bgCollider == null)
            {
                bgCollider = this.gameObject.AddComponent<BoxCollider>();
                bgCollider.isTrigger = true;
                bgCollider.center = new Vector3(bgColliderCenter.x, bgColliderCenter.y, bgColliderCenterZ);
                bgCollider.size = new Vector3(w, h, 0);
                var uieListener = UIEventListener.Get(this.gameObject);
                // The onClick delegate is copied into the listener at this point, so it must be
                // assigned before createChildren runs; the click sound is chained after it.
                uieListener.onClick = onClick;
                uieListener.onClick += onPlayerSoundClick;
            }
            dragPanelCon = this.gameObject.AddComponent<UIDragPanelContents>();
        }

        public void onPlayerSoundClick(GameObject go)
        {
            AudioUtil.biaoqianClickBtnSound();
        }
        /// <summary>
        /// The Z value is stored even before the collider exists, so a later createChildren uses
        /// it; it defaults to 1.
        /// </summary>
        public void setColliderZ(float cz)
        {
            bgColliderCenterZ = cz;
            if (bgCollider != null)
            {
                bgCollider.center = new Vector3(bgColliderCenter.x, bgColliderCenter.y, bgColliderCenterZ);
            }
        }

        /*是否允许拉动*/
        public virtual void isAllowRoll(bool isAllow = true)
        {

            // This needs createChildren to have run first, because dragPanelCon is null until
            // then.
            if (isAllow)
            {
                dragPanelCon.enabled = true;
            }
            else
            {
                dragPanelCon.enabled = false;
            }
        }

        /*显示选中动画*/
        public virtual void showEffect(bool show)
        {

        }
    }
}
