/*
 * Shows a sprite-sheet animation on a flat plane. The first time the thing enters view, initEffect
 * builds the plane from the texture named by srcCid and sizes it to one frame. It then adds a
 * SequenceFrame with the row, column, fps and animation table from SquenceData. Later entries into
 * view only reactivate a hidden plane.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class SequenceThing : ThingPlayer
    {
        public SequenceThing()
        {
            FrameTimerManager.getInstance("default").remove(frameScript);
        }

        private void initEffect()
        {
            var material = new Material(Shader.Find("Unlit/Transparent"));
            Object resource = Resources.Load(data.srcCid);
            material.mainTexture = Resources.Load(data.srcCid) as Texture2D;
            _avatar = GameObject.CreatePrimitive(PrimitiveType.Plane);
            // Layer 2 is Unity's built-in Ignore Raycast layer.
            _avatar.layer = 2;
            _avatar.name = data.roleId.ToString();
            _avatar.renderer.material = material;
            // Integer division sizes the plane to one frame at a tenth of its pixel size: a
            // 512-pixel-wide sheet with 4 columns gives 512 / 4 / 10 = 12.
            _avatar.transform.localScale = new Vector3(material.mainTexture.width / sqData.col / 10, 1, material.mainTexture.height / sqData.row / 10);

            Quaternion q1 = Quaternion.AngleAxis(90, Vector3.right);
            Quaternion q2 = Quaternion.AngleAxis(0, Vector3.up);
            Quaternion q3 = Quaternion.AngleAxis(180, Vector3.forward);
            // q1 tilts the plane 90 degrees about X and q3 then turns it 180 degrees about Z; q2
            // is a zero rotation.
            var q4 = q3*q2*q1;
            _avatar.transform.localRotation = q4;
            _avatar.transform.position = new Vector3(sqData.px, sqData.py, 0);

            SequenceFrame sf = _avatar.AddComponent<SequenceFrame>();
            sf.rowCount = sqData.row;
            sf.colCount = sqData.col;
            sf.fps = sqData.fps;
            sf.animationDic = sqData.animationDic;
        }

        private SquenceData sqData
        {
            get { return data as SquenceData; }
        }

        protected override void onEnterView()
        {
            if (_avatar == null && !isLoading)
            {
                initEffect();
            }
            else if (_avatar != null && !_avatar.activeSelf)
            {
                _avatar.SetActive(true);
            }
        }
    }
}
