/*
 * Shows a buff effect on a player, either standing at the player's point with its facing (hang 0)
 * or parented under the player's avatar, with extra handling for several effect ids. When the buff
 * config's EffectEnd is 1, the load result is kept so the bundle's id_1 object can be instantiated
 * later. That object is used as the fire sub-effects for 5002 and as the closing object shown by
 * ShowEffectEnd. Disposal clears the player's playerBuff link, hides the sub-effect and returns
 * the instance to the player-buff pool.
 */
using System;
using UnityEngine;
namespace AssemblyCSharp
{
    public class PlayerBuff : BaseEffect
    {
        public PlayerBuffData data;

        private GameObject subAvatar;
        private LoadParam loadParam;//特效效果
        public int effectEnd = 0;
        /// <summary>
        /// Number of fire sub-effects that UpdateData has already created for 5002.
        /// </summary>
        private int curFireCount = 0;

        public PlayerBuff(string eId, PlayerBuffData buffData):base(eId)
        {
            data = buffData;
            effectEnd = JsonUtil.getInt(ConfigManager.getInstance().getMiniJson("buff"), eId + ".EffectEnd");
        }

        protected override void loadBody()
        {
            base.loadBody();
        }

        protected override void loadBodyComplete(LoadParam param)
        {
            base.loadBodyComplete(param);
            // Kept only when the buff has an end effect, because UpdateData and ShowEffectEnd load
            // from its bundle.
            if (effectEnd == 1) loadParam = param;
        }

        public override void play(ThingPlayer self, float scale = 1f, System.Object target = null, float add_time = 0f)
        {
            if (self == null || self==null) { return; }
            _self = self;
            _target = target;
            _scale = scale;
            if (!avatar)
            {
                _loadToPlay = true;
            }
            else
            {
                _loadToPlay = false;

                //特殊处理组队消除不显示特效
                if ((self is RolePlayer&&(FuBenUtil.isPeakEliminate()||FuBenUtil.isPeakPromot()))&&data.src_id == 42){
                    // In the peak elimination and promotion copies, a role player's buff with
                    // source 42 is shown only while the player's buff list still holds a buff of
                    // that source; otherwise the avatar stays hidden.
                    bool isShow = false;
                    for (int i = 0; i < self.buffDataList.Count; i++)
                    {
                        if (self.buffDataList[i].src_id == data.src_id)
                            isShow = true;
                    }
                    if (!isShow)
                        return;
                }

                Quaternion quatern;
                if (hang == 0)
                {
                    quatern = Quaternion.Euler(new Vector3(0, -self.direction, 0)) * Direction2D.RIGHT;
                    avatar.transform.rotation = new Quaternion(0, 0, 0, 0);
                    avatar.transform.rotation = quatern;
                    avatar.transform.localPosition = new Vector3(self.currentPoint.x, 0, self.currentPoint.y);
                }
                else
                {
                    avatar.transform.parent = self.avatar.transform;
                    avatar.transform.localEulerAngles = new Vector3(0, 0, 0);
                    avatar.transform.localPosition = Vector3.zero;
                }
                avatar.SetActive(true);

                switch (eId)
                {
                    case "5002":
                        // The fire count restarts so that every slot is filled for the current
                        // value.
                        curFireCount = 0;
                        UpdateData();
                        break;
                    case "5001":
                    case "5003":
                        // Keeps the effect at a fixed world rotation, whatever its parent does.
                        avatar.AddComponent<AdjustDirection>();
                        break;
                    case "5005":
                        avatar.transform.localPosition = new Vector3( 0, 150, 0);
                        break;
                    case "1101":
                    case "1201":
                        avatar.transform.localPosition = new Vector3( 0, 244, 0);
                        // After 3 frames of the default timer, SetParent moves the effect onto the
                        // player's title.
                        FrameTimerManager.getTimer("default").add(3, 1, SetParent);
                        break;
                }
            }
        }

        public void SetParent()
        {
            // Does nothing if the effect or player was cleared or the player has no title yet; the
            // avatar must have a star child.
            if (avatar == null || _self == null||_self.GetTitle()==null) return;
            avatar.transform.parent = _self.GetTitle().transform;
            avatar.transform.localPosition = new Vector3( 0, 71, 0);
            avatar.transform.localEulerAngles = Vector3.zero;
            avatar.transform.localScale = Vector3.one;
            avatar.transform.Find("star").transform.localPosition = new Vector3(0, 10, 0);
        }

        public void UpdateData()
        {
            Debug.Log("UpdateFire:" + curFireCount + "," + data.value);
            Transform t = avatar.transform;
            // Only slots from curFireCount up to data.value are filled: with 2 fires and a value
            // of 5, three copies go into move03, move04 and move05. A lower value creates nothing
            // and removes nothing.
            for (int i = curFireCount; i < data.value; i++)
            {
                subAvatar = UnityEngine.Object.Instantiate(loadParam.assetbundle.Load(eId + "_1", typeof(GameObject))) as GameObject;
                subAvatar.transform.parent = t.FindChild("move0" + (i + 1));
                subAvatar.transform.localPosition = UnityEngine.Vector3.zero;
                subAvatar.transform.localEulerAngles = UnityEngine.Vector3.zero;
                subAvatar.transform.localScale = Vector3.one;
            }
            curFireCount = data.value;
            // The last copy is forgotten, so ShowEffectEnd and disposeObject do not treat a fire
            // as the end object.
            subAvatar = null;
        }

        public void ShowEffectEnd()
        {
            if (eId == "5002")
            {
                // A selected id of 0 means there is no target, and the effect is disposed at once.
                if (FightConfig.selectedId != 0)
                {
                    ThingPlayer player = ThingUtil.getThingById(FightConfig.selectedId);
                    if (player != null && player.avatar != null)
                    {
                        iTween.MoveTo(avatar, player.avatar.transform.position, 0.3f);
                        // The effect flies to the selected player's avatar over 0.3 s and is
                        // disposed 9 timer frames later.
                        FrameTimerManager.getInstance().add(9, 1, disposeObject);
                        return;
                    }
                }
                disposeObject();
            }
            else
            {
                UnityEngine.Object.Destroy(avatar.GetComponent<AdjustDirection>());
                avatar.SetActive(false);
                // The end object either reuses a kept sub-effect or is newly loaded, and it then
                // stands in the world at the player's point for 30 frames.
                if (subAvatar != null)
                    subAvatar.SetActive(true);
                else
                    subAvatar = UnityEngine.Object.Instantiate(loadParam.assetbundle.Load(eId + "_1", typeof(GameObject))) as GameObject;
                subAvatar.transform.localPosition = new Vector3(_self.currentPoint.x, 0, _self.currentPoint.y);
                FrameTimerManager.getInstance().add(30, 1, disposeObject);
            }
        }

        public override void disposeObject()
        {
            // This must run before the base clears _self, and it expects play to have set _self.
            _self.playerBuff = null;
            base.disposeObject();
            data = null;
            if (subAvatar != null)
            {
                subAvatar.SetActive(false);
            }
            EffectManager.getInstance().returnPlayerBuff(this);
        }
    }
}
