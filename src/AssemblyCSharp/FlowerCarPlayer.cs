/*
 * Builds a mount body and then loads two rider models asynchronously. Each rider is attached at
 * its own mount point in the body and plays "mount_walk". The two loads finish independently, so
 * either rider may still be missing. setAlpha tints the riders together with the body.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class FlowerCarPlayer : AnimalPlayer
    {
        private GameObject husband;
        private GameObject wife;

        public override void initBody()
        {
            base.initBody();
            // Both loads start after the base body is set up, and their callbacks may arrive in
            // either order.
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(MarryUtil.getHubandSrc(), "roles"), loadHusBandComplete, null, null, null, 2);
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("xianlv3", "roles"), loadWifeComplete, null, null, null, 2);
        }

        void loadHusBandComplete(LoadParam param)
        {
            // If the body has gone or the mount point is missing, the rider is never created and
            // its field stays null.
            if (self == null || avatar == null) return;
            Transform target = self.transform.Find("root/mount_Point002");
            if (target == null) return;
            husband = UnityEngine.Object.Instantiate(param.assetbundle.Load(MarryUtil.getHubandSrc(), typeof(GameObject))) as GameObject;
            husband.transform.parent = target;
            // Zero offset and rotation with unit scale put the rider exactly on the mount point.
            husband.transform.localPosition = Vector3.zero;
            husband.transform.localEulerAngles = Vector3.zero;
            husband.transform.localScale = Vector3.one;
            husband.transform.animation.Play("mount_walk");
        }

        void loadWifeComplete(LoadParam param)
        {
            if (self == null || avatar == null) return;
            Transform target = self.transform.Find("root/mount_Point001");
            if (target == null) return;
            wife = UnityEngine.Object.Instantiate(param.assetbundle.Load("xianlv3", typeof(GameObject))) as GameObject;
            wife.transform.parent = target;
            wife.transform.localPosition = Vector3.zero;
            wife.transform.localEulerAngles = Vector3.zero;
            wife.transform.localScale = Vector3.one;
            wife.transform.animation.Play("mount_walk");
        }

        public override void setAlpha(bool isAlpha)
        {
            base.setAlpha(isAlpha);
            // Multiplying white scales all four channels; for example isAlpha gives (0.3, 0.3,
            // 0.3, 0.3), which darkens the riders as well as fading them.
            Color color = Color.white * ((isAlpha) ? 0.3f : 1f);
            // The riders are tinted only once both exist, and only the renderers of their direct
            // children are changed.
            if (husband == null || wife == null) return;
            for (int i = 0; i < husband.transform.childCount; i++)
            {
                Transform child = husband.transform.GetChild(i);
                if (child != null && child.renderer != null && child.renderer.material != null)
                {
                    child.renderer.material.color = color;
                }
            }
            for (int i = 0; i < wife.transform.childCount; i++)
            {
                Transform child = wife.transform.GetChild(i);
                if (child != null && child.renderer != null && child.renderer.material != null)
                {
                    child.renderer.material.color = color;
                }
            }
        }
    }
}
