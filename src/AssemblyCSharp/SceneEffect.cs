/*
 * A scene effect built from an asset bundle prefab. loadBodyComplete creates the prefab named by
 * srcCid, rotates it and places it from data. dispose destroys it and releases the model resource.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class SceneEffect : ThingPlayer
    {
        public SceneEffect()
        {
            FrameTimerManager.getInstance("default").remove(frameScript);
        }

        public override void loadBodyComplete(LoadParam param)
        {
            // Runs only while isLoading is set and then clears it, so repeated completions build
            // just one avatar.
            if (!isLoading)
                return;
            isLoading = false;
            GameObject tempPrefab = (GameObject)Object.Instantiate(param.assetbundle.Load(data.srcCid, typeof(GameObject)));

            // Models get a fixed tilt. Other prefabs use data.rotation, or a 180-degree turn about
            // Z when rotation is zero.
            if (data.isModel)
                tempPrefab.transform.Rotate(new Vector3(-25f, 0f, 180f));
            else if (data.rotation != Vector3.zero) {
                tempPrefab.transform.Rotate(data.rotation);
            }
            else
                tempPrefab.transform.Rotate(new Vector3(0, 0, 180));
            _avatar = tempPrefab;
            _avatar.transform.localScale = data.scale;
            // Map py becomes world Z, at a fixed height of -35.
            _avatar.transform.position = new Vector3(data.px, -35, data.py);
            _avatar.name = data.roleId.ToString();

            EffectUitl.resetShader(_avatar.transform);
        }

        public override void dispose()
        {
            Object.Destroy(_avatar);
            base.dispose();
            LoadManager.getInstance().removeResource(UrlManager.ModelPath(data.srcCid, data.category));
        }
    }
}
