/*
 * Builds and drives a sliding side panel for a two-camp battle. It shows each side's building
 * health as a percentage, whether each side has a summon, the holder of three points, and a
 * countdown in the title. getInstance creates one panel near MainPanel.topLeft and stores its
 * shown and hidden positions in statics. show(true) starts trySetData, which copies the pending
 * MountainKingUtil.infoMsg into the labels, disposes the message and starts a one-second
 * countDown. Clicking a building or point row walks the player along routes read from sceneConfig.
 * dispose stops the coroutine and timer, destroys the object and clears the instance.
 */
using UnityEngine;
using System.Collections;
using Proto;

namespace AssemblyCSharp
{
    public class MountainKingInfoPanel : MonoBehaviour
    {
        /// <summary>
        /// Backboard sprite. Its depth is the base for the title background's depth.
        /// </summary>
        private UISprite bg;
        private UISprite bgtitle;
        private UISprite line1,line2;
        private UILabel lblTitle;
        private UILabel lblFaction;
        private UILabel lblBuilding;
        private UILabel lblMonster;
        private UILabel lblOwn;
        private UILabel lblEnemy;
        private UILabel lblOwnBuilding;
        private UILabel lblEnemyBuilding;
        private UILabel lblOwnMonster;
        private UILabel lblEnemyMonster;
        private UILabel lblPoint1;
        private UILabel lblPoint2;
        private UILabel lblPoint3;
        private UILabel lblPoint1State;
        private UILabel lblPoint2State;
        private UILabel lblPoint3State;
        /// <summary>
        /// Arrow toggle at the panel's top-right corner. Its onChange slides the whole panel in or
        /// out through showEverything.
        /// </summary>
        protected ArrowsIcon leftArrowsIcon;
        /// <summary>
        /// Seconds left in the round. Only setTime sets it, and only to a positive value; countDown
        /// lowers it by one each second.
        /// </summary>
        private int leftTime = 0;

        /// <summary>
        /// The constructor stores each new instance here, so the most recently created panel is the
        /// one getInstance returns. dispose sets it back to null.
        /// </summary>
        public static MountainKingInfoPanel thisInstance;
        public MountainKingInfoPanel()
        {
            thisInstance = this;
        }
        /// <summary>
        /// Set only when getInstance creates a panel. The hidden x is 254 units left of the shown x
        /// and the y is shared; for example, with topLeft at x -500, showX is -504 and hideX is
        /// -758.
        /// </summary>
        static int showX;
        static int showY;
        static int hideX;
        static int hideY;
        public static MountainKingInfoPanel getInstance()
        {
            // A new panel is built only when none exists, so the positions are computed again
            // after each dispose.
            if (thisInstance == null)
            {
                showX = (int)MainPanel.topLeft.transform.localPosition.x - 4;
                hideY = showY = (int)MainPanel.topLeft.transform.localPosition.y - 115;
                hideX = (int)MainPanel.topLeft.transform.localPosition.x - 258;
                thisInstance = UICreate.create<MountainKingInfoPanel>(DataUtils.getMainPanelGo, showX, showY, 0);
                thisInstance.gameObject.name = "MountainKingInfoPanel";

            }
            return thisInstance;
        }
        /// <summary>
        /// Passing false destroys the panel and returns before the pending data check, so no
        /// coroutine starts on an object that is being destroyed.
        /// </summary>
        public void show(bool isShow)
        {
            if (!isShow)
            {
                if (thisInstance != null)
                {
                    thisInstance.dispose();
                }
                return;
            }
            // With no pending message, the panel keeps its current labels and no timer starts.
            if (MountainKingUtil.infoMsg != null)
                StartCoroutine("trySetData");
        }
        void Awake()
        {
            initUI();
        }
        /// <summary>
        /// Builds every sprite and label once from Awake, in local coordinates with y growing
        /// downward. The label fields must exist before trySetData or the setters write to them.
        /// </summary>
        protected void initUI()
        {
            bg = UICreate.createUISprite(gameObject, "defaultBaseboard8", 0, 0, null, null);
            bg.pivot = UIWidget.Pivot.TopLeft;
            bg.SetDimensions(253, 275);
            bg.transform.localPosition = new Vector3(-2, -50);

            //左侧列表
            UISprite bgleft = UICreate.createUISprite(gameObject, "defaultBaseboard15", 0, 0, null, null);
            bgleft.pivot = UIWidget.Pivot.TopLeft;
            bgleft.SetDimensions(245, 216);
            bgleft.transform.localPosition = new Vector3(2, -79);

            //底部亮光
            UISprite bottomLight = UICreate.createUISprite(gameObject, "bottomLight", 0, 0, null, null);
            bottomLight.pivot = UIWidget.Pivot.TopLeft;
            bottomLight.SetDimensions(200, 30);
            bottomLight.transform.localPosition = new Vector3(25, -295);

            //标题
            bgtitle = UICreate.createUISprite(gameObject, "titleBg5", 0, 0, null, null);
            bgtitle.type = UISprite.Type.Sliced;
            bgtitle.transform.localPosition = new Vector3(125, -65, 0f);
            bgtitle.SetDimensions(250, 31);
            bgtitle.depth = bg.depth + 1;

            line1 = UICreate.createUISprite(gameObject, "cutoffRule", 127, -120, null, null);
            line1.SetDimensions(245, 2);
            line1.depth = 3;
            line2 = UICreate.createUISprite(gameObject, "cutoffRule", 127, -193, null, null);
            line2.SetDimensions(245, 2);
            line2.depth = 3;

            lblTitle = UICreate.createLabel(gameObject, "", 11, -66, 100, 30);
            lblTitle.color = Color.yellow;
            lblTitle.gameObject.name = "lblTitle";
            lblFaction = UICreate.createLabel(gameObject, LanUtil.getValue(211700), 15, -102, 100, 30);
            lblFaction.gameObject.name = "lblFaction";

            lblBuilding = UICreate.createLabel(gameObject, LanUtil.getValue(211701), 85, -102, 100, 30);
            lblBuilding.gameObject.name = "lblBuilding";
            // Changing the pivot after creation shifts the label, so its localPosition is set
            // again to centre it at x 125. The right-pivoted monster label is set again in the
            // same way, at x 240.
            lblBuilding.pivot = UIWidget.Pivot.Center;
            lblBuilding.transform.localPosition = new Vector3(125, -102, 0);
            lblMonster = UICreate.createLabel(gameObject, LanUtil.getValue(211702), 186, -102, 100, 30);
            lblMonster.gameObject.name = "lblMonster";
            lblMonster.pivot = UIWidget.Pivot.Right;
            lblMonster.transform.localPosition = new Vector3(240, -102, 0);



            lblOwn = UICreate.createLabel(gameObject, LanUtil.getValue(211703), 15, -141, 100, 30);
            lblOwn.color = Color.green;
            // Shows 0% until setBossBlood writes a value.
            lblOwnBuilding = UICreate.createLabel(gameObject, "0%", 125, -141, 100, 30);
            lblOwnBuilding.pivot = UIWidget.Pivot.Center;
            lblOwnBuilding.color = Color.green;
            lblOwnBuilding.transform.localPosition = new Vector3(125, -141, 0);

            // A 230-wide collider centred on the label makes the whole row clickable. rote renames
            // this label to build1 or build2 before it reads the clicked object's name.
            BoxCollider ownBuildingCollider = lblOwnBuilding.gameObject.AddComponent<BoxCollider>();
            ownBuildingCollider.center = Vector3.zero;
            ownBuildingCollider.size = new Vector3(230, lblOwnBuilding.height);
            UIEventListener.Get(lblOwnBuilding.gameObject).onClick = rote;
            lblOwnMonster = UICreate.createLabel(gameObject, "", 180, -141, 100, 30);
            lblOwnMonster.color = Color.green;


            lblEnemy = UICreate.createLabel(gameObject, LanUtil.getValue(211704), 15, -173, 100, 30);
            lblEnemy.color = Color.red;
            lblEnemyBuilding = UICreate.createLabel(gameObject, "0%", 122, -173, 100, 30);
            lblEnemyBuilding.pivot = UIWidget.Pivot.Center;
            lblEnemyBuilding.color = Color.red;
            lblEnemyBuilding.transform.localPosition = new Vector3(125, -173, 0);

            BoxCollider enemyBuildingCollider = lblEnemyBuilding.gameObject.AddComponent<BoxCollider>();
            enemyBuildingCollider.center = Vector3.zero;
            enemyBuildingCollider.size = new Vector3(230, lblEnemyBuilding.height);
            UIEventListener.Get(lblEnemyBuilding.gameObject).onClick = rote;
            lblEnemyMonster = UICreate.createLabel(gameObject, "", 180, -173, 100, 30);
            lblEnemyMonster.color = Color.red;

            lblPoint1 = UICreate.createLabel(gameObject, LanUtil.getValue(211706), 25, -217, 100, 30);
            // These names are used as keys in sceneConfig route lookups, for example
            // "40010.route.point1.posX".
            lblPoint1.name = "point1";
            BoxCollider point1Collider = lblPoint1.gameObject.AddComponent<BoxCollider>();
            point1Collider.center = new Vector3(100, 0);
            point1Collider.size = new Vector3(204, lblPoint1.height);
            UIEventListener.Get(lblPoint1.gameObject).onClick = rote;

            lblPoint2 = UICreate.createLabel(gameObject, LanUtil.getValue(211715), 25, -247, 100, 30);
            lblPoint2.name = "point2";
            BoxCollider point2Collider = lblPoint2.gameObject.AddComponent<BoxCollider>();
            point2Collider.center = new Vector3(100, 0);
            point2Collider.size = new Vector3(204, lblPoint2.height);
            UIEventListener.Get(lblPoint2.gameObject).onClick = rote;

            lblPoint3 = UICreate.createLabel(gameObject, LanUtil.getValue(211716), 25, -277, 100, 30);
            lblPoint3.name = "point3";
            BoxCollider point3Collider = lblPoint3.gameObject.AddComponent<BoxCollider>();
            point3Collider.center = new Vector3(100, 0);
            point3Collider.size = new Vector3(204, lblPoint3.height);
            UIEventListener.Get(lblPoint3.gameObject).onClick = rote;

            // Every point starts in the 211709 state; setPoints later uses this same text for the
            // value 0.
            lblPoint1State = UICreate.createLabel(gameObject, LanUtil.getValue(211709), 180, -217, 100, 30);
            lblPoint1State.pivot = UIWidget.Pivot.Right;
            lblPoint1State.transform.localPosition = new Vector3(220, -217);
            lblPoint2State = UICreate.createLabel(gameObject, LanUtil.getValue(211709), 180, -247, 100, 30);
            lblPoint2State.pivot = UIWidget.Pivot.Right;
            lblPoint2State.transform.localPosition = new Vector3(220, -247);
            lblPoint3State = UICreate.createLabel(gameObject, LanUtil.getValue(211709), 180, -277, 100, 30);
            lblPoint3State.pivot = UIWidget.Pivot.Right;
            lblPoint3State.transform.localPosition = new Vector3(220, -277);


            // The button list is empty, so the icon only serves as the show/hide toggle.
            leftArrowsIcon = new ArrowsIcon(gameObject, 1);
            leftArrowsIcon.setLocation(243, -64, -1);
            leftArrowsIcon.onChange = onLeftArrowsChange;
            leftArrowsIcon.setData(new System.Collections.Generic.List<CustomInlayButton>());
            leftArrowsIcon.setDepth(1);

        }
        /// <summary>
        /// Moves the player toward the clicked building or point. It does nothing while thing 100
        /// or 101 exists. It first names the own/enemy building labels by the player's camp, so
        /// that for camp 1 the own label maps to build1.
        /// </summary>
        void rote(GameObject obj)
        {
            for (int i = 0; i < 2; i++)
            {
                if (ThingUtil.getThingById(100 + i) != null) return;
            }
            if (PlayerData.getInstance().data.camp_id == 1)
            {
                lblOwnBuilding.name = "build1";
                lblEnemyBuilding.name = "build2";
            }
            else
            {
                lblOwnBuilding.name = "build2";
                lblEnemyBuilding.name = "build1";
            }
            
            Vector2 dest;
            dest = new Vector2();
            Vector2 tmpPoint;
            tmpPoint = new Vector2();
            // Building targets may need a two-leg path through a waypoint (posX2/posY2). Point
            // targets skip this and go straight to the direct move below.
            if (obj.name.Substring(0, 5) == "build")
            {
                Vector2 currpoint = GlobalVar.player.currentPoint;
                int posx = 0;
                bool needLineTo = false;
                // The test uses the other building's posX2 as a threshold. For example, if
                // build2.posX2 is 800 and the player stands at x 900, clicking build1 takes the
                // two-leg path; at x 700 it takes the direct move.
                if (obj.name == "build1")
                {
                    posx = JsonUtil.getInt(MountainKingUtil.sceneConfig, "40010.route.build2.posX2");
                    if (currpoint.x >= posx)
                    {
                        needLineTo = true;
                    }
                }
                else
                {
                    posx = JsonUtil.getInt(MountainKingUtil.sceneConfig, "40010.route.build1.posX2");
                    if (currpoint.x <= posx)
                    {
                        needLineTo = true;
                    }
                }
                if (needLineTo)
                {
                    dest.x = JsonUtil.getInt(MountainKingUtil.sceneConfig, "40010.route." + obj.name + ".posX");
                    dest.y = JsonUtil.getInt(MountainKingUtil.sceneConfig, "40010.route." + obj.name + ".posY");

                    tmpPoint.x = JsonUtil.getInt(MountainKingUtil.sceneConfig, "40010.route." + obj.name + ".posX2");
                    tmpPoint.y = JsonUtil.getInt(MountainKingUtil.sceneConfig, "40010.route." + obj.name + ".posY2");
                    // The final destination is recorded in the current scene before the path is
                    // replaced.
                    WorldMapUtil.setEndVo(new BaseVo() { posX = (int)dest.x, posY = (int)dest.y, sceneId = PlayerData.getInstance().data.sceneId });
                    GlobalVar.player.changePath();
                    ArrayList points = MoveUtil.gotoPoint(currpoint, tmpPoint);
                    ArrayList points1 = MoveUtil.gotoPoint(tmpPoint, dest);
                    // The second leg starts at tmpPoint, where the first leg ends, so its first
                    // entry is dropped before the two lists are joined.
                    points1.RemoveAt(0);

                    points.AddRange(points1);
                    if (points != null)
                    {
                        // The leading entry of the joined path is also removed before the list is
                        // passed to walking.
                        points.RemoveAt(0);
                        GlobalVar.player.walking(points);
                    }
                    else GlobalVar.player.onReachTarget();
                    return;
                }
            }
            // Direct move, used for points and for building clicks that do not meet the threshold.
            dest.x = JsonUtil.getInt(MountainKingUtil.sceneConfig, "40010.route." + obj.name + ".posX");
            dest.y = JsonUtil.getInt(MountainKingUtil.sceneConfig, "40010.route." + obj.name + ".posY");
            GlobalVar.player.moveToObject(dest);
        }
        /// <summary>
        /// The arrow reports whether the panel is hidden, so the flag is inverted before it reaches
        /// showEverything.
        /// </summary>
        void onLeftArrowsChange(bool isHide)
        {
            showEverything(!isHide);
        }


        /// <summary>
        /// Tweens the panel in local space over 0.5 s to the stored shown or hidden position. The
        /// arrow is placed at x 243 when the panel is shown and at x 280 when it is hidden.
        /// </summary>
        public void showEverything(bool isShow)
        {
            if (isShow)
            {
                iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(showX, showY, 0), "time", 0.5f, "islocal", true,
                "oncomplete", "SwithOutEnd"));
                leftArrowsIcon.setLocation(243, -64, -1);

            }
            else
            {
                iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(hideX, hideY, 0), "time", 0.5f, "islocal", true,
                "oncomplete", "SwithOutEnd"));
                leftArrowsIcon.setLocation(280, -64, -1);
            }

        }
        /// <summary>
        /// Writes the boss's remaining health as a whole percentage. For example, hp 1234 of maxHp
        /// 5000 gives 24.68, formatted as "25%". campID names the boss's camp, and the value goes
        /// to the own or the enemy label depending on the player's camp_id. A bossID of 0 is
        /// ignored.
        /// </summary>
        public void setBossBlood(long bossID, int campID)
        {
            if (bossID == 0) return;
            AnData ann = ThingUtil.getThingById(bossID).data as AnData;
            string value = ((float)((ann.hp / (float)ann.maxHp) * 100)).ToString("0") + "%";
            if (PlayerData.getInstance().data.camp_id == 1)
            {
                if (campID == 1)
                {
                    lblOwnBuilding.text = value;
                }
                else
                {
                    lblEnemyBuilding.text = value;
                }
            }
            else
            {
                if (campID == 1)
                {
                    lblEnemyBuilding.text = value;
                }
                else
                {
                    lblOwnBuilding.text = value;
                }
            }

        }
        /// <summary>
        /// summom1 belongs to camp 1 and summom2 to camp 2. Any non-zero value shows the 211705
        /// text in that camp's row, and zero clears it.
        /// </summary>
        public void setSummoms(int summom1, int summom2)
        {
            if (PlayerData.getInstance().data.camp_id == 1)
            {
                lblOwnMonster.text = summom1 == 0 ? "" : LanUtil.getValue(211705);
                lblEnemyMonster.text = summom2 == 0 ? "" : LanUtil.getValue(211705);
            }
            else
            {
                lblOwnMonster.text = summom2 == 0 ? "" : LanUtil.getValue(211705);
                lblEnemyMonster.text = summom1 == 0 ? "" : LanUtil.getValue(211705);
            }
        }
        /// <summary>
        /// Each value is read as 1 for camp 1, 0 for neither camp, and any other value for camp 2.
        /// Text and colour are chosen relative to the player. For a camp 2 player, a value of 1
        /// shows 211708 in red and a value of 2 shows 211707 in green.
        /// </summary>
        public void setPoints(int point1, int point2, int point3)
        {
            if (PlayerData.getInstance().data.camp_id == 1)
            {
                lblPoint1State.text = point1 == 1 ? LanUtil.getValue(211707) : point1 == 0 ? LanUtil.getValue(211709) : LanUtil.getValue(211708);
                lblPoint1State.color = point1 == 1 ? Color.green : point1 == 0 ? Color.white : Color.red;
                lblPoint2State.text = point2 == 1 ? LanUtil.getValue(211707) : point2 == 0 ? LanUtil.getValue(211709) : LanUtil.getValue(211708);
                lblPoint2State.color = point2 == 1 ? Color.green : point2 == 0 ? Color.white : Color.red;
                lblPoint3State.text = point3 == 1 ? LanUtil.getValue(211707) : point3 == 0 ? LanUtil.getValue(211709) : LanUtil.getValue(211708);
                lblPoint3State.color = point3 == 1 ? Color.green : point3 == 0 ? Color.white : Color.red;
            }
            else
            {
                lblPoint1State.text = point1 == 1 ? LanUtil.getValue(211708) : point1 == 0 ? LanUtil.getValue(211709) : LanUtil.getValue(211707);
                lblPoint1State.color = point1 == 1 ? Color.red : point1 == 0 ? Color.white : Color.green;
                lblPoint2State.text = point2 == 1 ? LanUtil.getValue(211708) : point2 == 0 ? LanUtil.getValue(211709) : LanUtil.getValue(211707);
                lblPoint2State.color = point2 == 1 ? Color.red : point2 == 0 ? Color.white : Color.green;
                lblPoint3State.text = point3 == 1 ? LanUtil.getValue(211708) : point3 == 0 ? LanUtil.getValue(211709) : LanUtil.getValue(211707);
                lblPoint3State.color = point3 == 1 ? Color.red : point3 == 0 ? Color.white : Color.green;
            }
        }
        /// <summary>
        /// Values of zero or less change neither leftTime nor the title, so the title keeps the
        /// last time it showed.
        /// </summary>
        public void setTime(int _leftTime)
        {
            if (_leftTime > 0)
            {
                leftTime = _leftTime;
                string time = TimeTransform.getInstance().transSeconds6(leftTime);

                lblTitle.text = string.Format(LanUtil.getValue("101414"), time);
            }


        }
        /// <summary>
        /// Called once a second through InvokeRepeating. It shows leftTime and then decrements it.
        /// Starting from 3, it shows 3, 2 and 1, then stops changing once leftTime reaches 0.
        /// </summary>
        void countDown()
        {
            if (leftTime > 0)
            {
                setTime(leftTime);
                leftTime--;
            }
        }
        /// <summary>
        /// initUI runs in Awake, as getInstance creates the panel, so a push in that frame finds the
        /// labels. The wait yields frame by frame until every label the data writes into exists.
        /// </summary>
        IEnumerator trySetData()
        {
            while (lblOwnBuilding == null || lblEnemyBuilding == null || lblOwnMonster == null || lblEnemyMonster == null ||
                lblPoint1State == null || lblPoint2State == null || lblPoint3State == null || lblTitle == null)
            {
                yield return 1;
            }
            // The message is read once the labels exist.
            Proto.Proto80401601 data = MountainKingUtil.infoMsg;
            // Once the summon list is non-empty, it is assumed to hold two flags. The second boss
            // is set only when the list holds it, and the points only from three entries.
            if (data.boss_id.Count > 0)
            {
                // The first boss belongs to camp 1 and the second to camp 2.
                MountainKingInfoPanel.getInstance().setBossBlood(data.boss_id[0], 1);
                if (data.boss_id.Count > 1)
                    MountainKingInfoPanel.getInstance().setBossBlood(data.boss_id[1], 2);
            }
            if (data.summon.Count > 0)
            {
                setSummoms(data.summon[0], data.summon[1]);
            }
            if (data.gather_info.Count > 2)
            {
                setPoints((int)data.gather_info[0].obj_value, (int)data.gather_info[1].obj_value, (int)data.gather_info[2].obj_value);
            }
            setTime(data.left_tick);
            // The message is disposed and cleared, so a later show(true) with no new push does not
            // apply it again.
            if (MountainKingUtil.infoMsg != null)
            {
                MountainKingUtil.infoMsg.Dispose();
                MountainKingUtil.infoMsg = null;
            }
            // Cancelling before restarting keeps a single timer when new data arrives. The zero
            // delay shows left_tick at once.
            CancelInvoke("countDown");
            InvokeRepeating("countDown", 0, 1);
            StopCoroutine("trySetData");
        }

        /// <summary>
        /// The coroutine and timer are stopped before the object is destroyed. Clearing
        /// thisInstance makes the next getInstance build a fresh panel.
        /// </summary>
        public void dispose()
        {
            StopCoroutine("trySetData");
            CancelInvoke("countDown");
            Destroy(gameObject);
            LoadManager.UnloadUnusedAssets();
            thisInstance = null;
        }
    }
}
