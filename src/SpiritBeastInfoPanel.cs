/*
 * Drives the panel for a wave-based scene: scene name, a scene countdown and a line for the
 * current beast's countdown. setData seeds the countdown, registers onFresh with TimeManager and
 * applies the current wave. Each onFresh tick lowers the count, and once it falls more than 15
 * below lastSpeak the beast says a random line that disappears after 3 s. updateBo advances waves:
 * it changes the map via FuBenUtil, spawns the wave's scene effect with role id 100 + wave - 1,
 * removes the previous wave's effect and, while hooking, moves the player to a hook point.
 * stopTimer and startTimer pause and resume the countdown.
 */
using UnityEngine;
using Proto;
using System;
using AssemblyCSharp;
using System.Collections.Generic;



    public class SpiritBeastInfoPanel : MonoBehaviour
    {
        public static SpiritBeastInfoPanel instance;

        private UILabel lblName;
        private UILabel lblLeftTime;
        private UILabel lblLeftTime2;

        private int lastBo = -1;

        /// <summary>
        /// Comma-separated speech lines read once at construction; speak picks one at random.
        /// </summary>
        private string[] speaks = LanUtil.getValue("102644").Split(',');
        private GameObject speakObj;
        /// <summary>
        /// Last beast countdown reported by beastCount; a positive value makes the next new wave
        /// clear it and raise the alert.
        /// </summary>
        private int beastLeftTime = 0;

        /// <summary>
        /// Count at the last speech or wave change; onFresh calls speak once leftCount is more than
        /// 15 below it.
        /// </summary>
        private int lastSpeak = 0;

        /// <summary>
        /// wave - 2, so waves 2 to 5 select hookPoint entries 0 to 3 in go.
        /// </summary>
        private int index;

        private ThingPlayer currentBeast;

        private List<Vector2> hookPoint;

        public SpiritBeastInfoPanel()
        {
            List<Vector2> tempList = new List<Vector2>();
            tempList.Add(new Vector2(5380, 2202));
            tempList.Add(new Vector2(3528, 1091));
            tempList.Add(new Vector2(5730, 547));
            tempList.Add(new Vector2(7410, 547));
            hookPoint = tempList;
            instance = this;
        }

        void Start()
        {
            UISprite spBg = UICreate.createUISprite(gameObject, "defaultBaseboard8", -6, 46);
            spBg.SetDimensions(220f, 257f, 1f);
            spBg.depth = -1;
            UISprite spBg1 = UICreate.createUISprite(gameObject, "titleBg5", -1, 158);
            spBg1.SetDimensions(216, 31);
            
            lblName = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
            lblName.pivot = UIWidget.Pivot.Center;
            lblName.transform.localPosition = new Vector3(0, 156, 0);
            lblName.text = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("scene"), PlayerData.getInstance().data.sceneId + ".name");

            lblLeftTime = UICreate.createLabel(gameObject, LanUtil.getValue("102303"), -81, 80, 100, 30, 20);
            lblLeftTime.color = Color.red;

            lblLeftTime2 = UICreate.createLabel(gameObject, "", -81, 35, 100, 30, 20);
            UILabel label3 = UICreate.createLabel(gameObject, LanUtil.getValue("102642"), -81, -18, 100, 30, 20);
            label3.color = new Color(97 / 255.0f,223 / 255.0f, 41 / 255.0f);
        }


        private int leftCount;

        public void setData(Proto50400903 data)
        {
            // Starting lastSpeak at the full count delays the first speech by more than 15 ticks.
            leftCount = data.left_sec;
            lastSpeak = leftCount;
            if (leftCount > 0)
            {
                TimeManager.add(onFresh);
            }
            OperateAlert.getInstance().show(LanUtil.getValue("102643"));
            updateBo(data.current_wave);
        }


        void speak()
        {
            // Returning before lastSpeak is reset means speak is retried on every tick until the
            // beast exists.
            if (currentBeast == null || currentBeast.self == null) return;
            lastSpeak = leftCount;
            // A destroyed bubble compares equal to null in Unity, so a new one is built after
            // speakOver; otherwise only the label, child 1 after the background, gets new text.
            if (speakObj == null)
            {
                speakObj = UICreate.createGameObject(currentBeast.self.transform.Find("root/name/Label").gameObject, 50, -222, 0);
                speakObj.AddComponent<UIPanel>().depth = 2;

                UISprite bg = UICreate.createUISprite(speakObj, "chat_roleFunc_bg", 50, 280, null);
                bg.transform.localScale = new Vector3(1, -1, 1);
                bg.SetDimensions(260, 75);

                UILabel label = UICreate.createNormalLabel(speakObj, string.Format("[000000]{0}[-]", speaks[UnityEngine.Random.Range(0, speaks.Length)]), -70, 295, 250, 50, 20);
                label.depth = 3;
            }
            else
            {
                speakObj.transform.GetChild(1).GetComponent<UILabel>().text = string.Format("[000000]{0}[-]", speaks[UnityEngine.Random.Range(0, speaks.Length)]);
            }
            Invoke("speakOver", 3);
        }

        void speakOver()
        {

            if (speakObj != null)
                GameObject.Destroy(speakObj);
        }

        public void beastCount(long id , int cid, int left)
        {
            beastLeftTime = left;
            // Seconds are padded to two digits: 125 gives "2:05", 70 gives "1:10".
            string sleft = left / 60 + ":" + (left % 60 > 9 ? left % 60 + "" : "0" + left % 60);
            if (lblLeftTime2 != null)
                lblLeftTime2.text = string.Format(LanUtil.getValue("102645"), JsonUtil.getString(ConfigManager.getInstance().getMiniJson("robot"), cid + ".name"), sleft);
            
            if (left == 0)
                OperateAlert.getInstance().show(string.Format(LanUtil.getValue("102646"), JsonUtil.getString(ConfigManager.getInstance().getMiniJson("robot"), cid + ".name")));
            // The beast's display name gets the same countdown in red on a second line.
            currentBeast = ThingUtil.getThingById(id);
            if (currentBeast != null)
                currentBeast.updateDisplayName(currentBeast.data.nickname + "\n[ff0000]"+sleft+"[-]");
        }

        public void updateBo(int wave)
        {
            if (wave == 0) return;
            // Only a higher wave resets lastSpeak and the beast countdown; a repeated wave still
            // respawns its effect below.
            if (wave > lastBo)
            {
                lastSpeak = leftCount;
                lastBo = wave;

                FuBenUtil.getInstance().changeMpt(PlayerData.getInstance().data.sceneId, wave);
                
                // A running beast countdown at a new wave clears the countdown and, when the beast
                // is known, triggers an alert using the beast's name.
                if (beastLeftTime > 0)
                {
                    beastLeftTime = 0;
                    if (currentBeast != null)
                        OperateAlert.getInstance().show(string.Format(LanUtil.getValue("102647"), currentBeast.data.nickname));
                }
            }

            List<object> effects = MapUtil.getEffects(PlayerData.getInstance().data.sceneId) as List<object>;
            index = wave - 2;

            if (GlobalVar.hooking)
                Invoke("go", 5);

            // Past the configured effects, only the previous wave's effect is removed: with three
            // effects, wave 4 removes thing 102 and spawns nothing.
            if (wave > effects.Count)
            {
                ThingUtil.removeThing(100 + wave - 2);
                return;
            }
            // Wave 2 reads effects[1] and spawns role id 101; removeEffect then removes id 100,
            // the previous wave's effect.
            Dictionary<string, object> obj = effects[wave - 1] as Dictionary<string, object>;
            ScData data = new ScData();
            data.roleId = wave - 1 + 100;
            data.kind = AnKind.EFFECT;
            data.category = "sceneEffect";
            data.srcCid = obj["src"].ToString();
            data.px = int.Parse(obj["px"].ToString());
            data.py = int.Parse(obj["py"].ToString());
            string[] rota = obj["rotation"].ToString().Split(',');
            data.rotation = new Vector3(int.Parse(rota[0]), int.Parse(rota[1]), int.Parse(rota[2]));
            ThingUtil.addEffect(data);

            // Removal runs now and again 2 s later.
            removeEffect();
            Invoke("removeEffect", 2);
        }

        void removeEffect()
        {
            // Uses lastBo rather than the wave argument, targeting id 100 + lastBo - 2.
            ThingPlayer current = ThingUtil.getThingById(100+lastBo-2);
            if (current != null)
                ThingUtil.removeThing(current.data.roleId);
        }

        void go()
        {
            if(index < hookPoint.Count && index >= 0)
                GlobalVar.player.moveToObject(hookPoint[index], AssemblyCSharp.RolePlayer.SCENE);
        }

        public void stopTimer()
        {
            TimeManager.remove(onFresh);
        }

        public void startTimer()
        {
            if(leftCount > 0)
                TimeManager.add(onFresh);
        }

        void onFresh()
        {
            // The count drops before the label check, so it keeps running while the panel has no
            // label.
            leftCount--;
            if (lblLeftTime == null) return;
             // 65 left gives "1:05".
             if (leftCount % 60 >= 10)
                lblLeftTime.text = LanUtil.getValue("102303") + string.Format("{0}:{1}", leftCount / 60, leftCount % 60);
             else
                 lblLeftTime.text = LanUtil.getValue("102303") + string.Format("{0}:{1}", leftCount / 60, "0"+leftCount % 60);

            if (leftCount <= 0)
                TimeManager.remove(onFresh);
          
            if (lastSpeak - leftCount > 15)
                speak();
        }
        void OnDestroy()
        {
            instance = null;
            // Unregisters onFresh so TimeManager stops calling into the destroyed panel.
            TimeManager.remove(onFresh);
        }
    }
