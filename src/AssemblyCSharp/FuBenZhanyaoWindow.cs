/*
 * Shows a chapter map of eight clickable stations, star-threshold chests and a total-star counter,
 * using data the server sends back through FuBenZhanyaoMediator. On start the window registers the
 * mediator and asks for the chapter. Each reply flows through showChapter, setData and awardInfo,
 * and the last of these sets the chest state. setData may first jump one chapter back and then
 * forward again before it draws anything. Per-level static settings come from the cached
 * zhanyao_fuben config, and showDetail merges them with server state when a station is clicked.
 */
using Proto;
using System;
using System.Collections.Generic;
using UnityEngine;
namespace AssemblyCSharp
{
	public class FuBenZhanyaoWindow : Window
	{
		/// <summary>
		/// One station on the map. Its sprite, star count, cleared badge and click collider are set
		/// by setData. A negative type marks the station as locked.
		/// </summary>
		public class Level : NewBieButton
		{
			private int index;
			private int type;
			private UIAtlasSimpleBg picDisable;
			private UIAtlasSimpleBg picStation;
			private UIAtlasSimpleBg picStarGroove;
			private UIAtlasSimpleBg picPass;
			/// <summary>
			/// Static, so it is shared by every Level: it holds the one station currently shown as
			/// selected, and it is restored by cleanSelect or setNoSelect.
			/// </summary>
			private static UIAtlasSimpleBg picStageSelect;
			private List<UIAtlasSimpleBg> starList = new List<UIAtlasSimpleBg>();
			private BoxCollider bc;
			public UIEventListener.VoidDelegate onClick;

			public override int width
			{
				get { return picStation.width; }
			}

			public override int height
			{
				get { return picStation.height; }
			}

			/// <summary>
			/// order picks the sprite "station"+order, and type is the star count, with -1 meaning
			/// not started. Child widgets are created on the first call and reused afterwards. A
			/// locked station has its collider disabled and its sprite tinted black.
			/// </summary>
			public void setData(Vector3 v, int order, int type = -1, bool ispased = false)
			{
				base.transform.localPosition = v;
				index = order;
				this.type = type;
				if (bc == null)
				{
					bc = base.gameObject.AddComponent<BoxCollider>();
					bc.size = new Vector3(111f, 115f);
					UIEventListener.Get(bc.gameObject).onClick = new UIEventListener.VoidDelegate(onBtnClick);
				}
				else
				{
					bc.enabled = true;
				}
				if (ispased)
				{
					if (picPass == null)
					{
						picPass = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("FengMoLu", "today_passed", "uiatlas"), 0f, 0f, 1, 1, 0f);
						picPass.depth = 5;
						picPass.transform.localPosition = new Vector3(5f, -17f);
						picPass.MakePixelPerfect();
					}
					else
					{
						picPass.gameObject.SetActive(true);
					}
				}
				else if (picPass != null)
				{
					picPass.gameObject.SetActive(false);
				}
				if (picStation == null)
				{
					// The station sprite is created only once, so later calls with a different
					// order only change spriteName. The name keeps the first order's sprite name,
					// and that name is what selection restores.
					picStation = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("FengMoLu", "station" + order, "uiatlas"), 0f, 0f, 1, 1, 0f);
					picStation.name = "station" + order;
					picStation.depth = 3;
				}
				if (!(type < 0))
				{
					if (picStation != null)
					{
						picStation.spriteName = "station" + order;
						picStation.color = Color.white;
					}
					// Stations 3 and 8 get small offsets; every other station sits at the origin.
					if (order == 3)
					{
						picStation.setLocation(-3f, 6f, 0f);
					}
					else
					{
						if (order == 8)
						{
							picStation.setLocation(0f, 7f, 0f);
						}
						else
						{
							picStation.setLocation(0f, 0f, 0f);
						}
					}
				}
				else
				{
					bc.enabled = false;
					if (picStation != null)
					{
						picStation.color = Color.black;
					}
				}
				setStar();
			}

			/// <summary>
			/// Clears the previous selection before calling onClick and marks this station
			/// afterwards. Nothing happens if no handler is attached.
			/// </summary>
			public void onBtnClick(GameObject go)
			{
				if (onClick != null)
				{
					cleanSelect();
					onClick(base.gameObject);
					setSelect();
				}
			}

			/// <summary>
			/// Switches to the "_select" variant of the sprite and records this station as the
			/// shared current selection.
			/// </summary>
			public void setSelect()
			{
				if (picStation != null)
				{
					picStation.spriteName = "station" + index + "_select";
					picStation.MakePixelPerfect();
					picStageSelect = picStation;
				}
			}

			public static void setNoSelect()
			{
				if (picStageSelect != null)
				{
					// Restores the sprite name that was stored in picStation.name when the station
					// was created.
					picStageSelect.spriteName = picStageSelect.name;
					picStageSelect.MakePixelPerfect();
				}
			}

			/// <summary>
			/// Creates star sprites only as they are first needed and then shows or hides them by
			/// index. For example, type 2 shows stars 0 and 1 at x -29 and 0, since (int)(29.7*1)
			/// is 29. A third star would sit at x 30. Any type of 0 or below hides every star.
			/// </summary>
			public void setStar()
			{
				if (picStarGroove == null)
				{
					picStarGroove = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("FengMoLu", "star_groove", "uiatlas"), 0f, -74f, 1, 1, 0f);
					picStarGroove.depth = 1;
					picStarGroove.name = "picStarBase";
				}
				for (int i = 0; i < 3; i++)
				{
					if (i < type)
					{
						if (starList.Count <= i)
						{
							UIAtlasSimpleBg star = UICreate.createUIAtlasSimpleBg(picStarGroove.gameObject, UrlManager.ModuleAtlasPath("FengMoLu", "star", "uiatlas"), -29 + (int)(29.7f * i), 2f, 1, 1, 0f);
							star.depth = 2;
							starList.Add(star);
						}
						else
						{
							starList[i].gameObject.SetActive(true);
						}
					}
					else
					{
						if (starList.Count > i)
						{
							starList[i].gameObject.SetActive(false);
						}
					}
				}
			}

			public static void cleanSelect()
			{
				if (picStageSelect != null)
				{
					picStageSelect.spriteName = picStageSelect.name;
					picStageSelect.MakePixelPerfect();
				}
			}

			/// <summary>
			/// Cleans every child widget and clears the star list, so a later setData would rebuild
			/// them.
			/// </summary>
			public void destroy()
			{
				if (picDisable != null)
				{
					picDisable.Clean();
					picDisable = null;
				}
				if (picStarGroove != null)
				{
					picStarGroove.Clean();
					picStarGroove = null;
				}
				if (picStation != null)
				{
					picStation.Clean();
					picStation = null;
				}
				foreach (UIAtlasSimpleBg item in starList)
				{
					if (item != null)
					{
						item.Clean();
					}
				}
				starList.Clear();
				if (picPass != null)
				{
					picPass.Clean();
					picPass = null;
				}
			}
		}

        /// <summary>
        /// firstShow allows the one-time step back a chapter in setData. adjust marks that a step
        /// back is waiting for a possible step forward.
        /// </summary>
        private bool firstShow = true;
		private bool adjust = false;
        private int currChapter;
        private UILabel lblOwnStar;
        private UIAtlasSimpleBg winBg;
        private Image route;
        private UISprite leftArrow;
        private UISprite rightArrow;
        private Button btnMopUp;
        private GameObject pregressGroup;
        /// <summary>
        /// Language keys for the window title, indexed by chapter minus one, which gives seven
        /// chapters.
        /// </summary>
        private int[] title = new int[]
		{
			108018,
			108019,
			108020,
			108021,
			108022,
			108036,
			108037
		};
        private List<CustomInlayButton> chestList = new List<CustomInlayButton>();
        private List<UIAtlasSimpleBg> otherPicList = new List<UIAtlasSimpleBg>();
        private List<FuBenZhanyaoWindow.Level> stationList = new List<FuBenZhanyaoWindow.Level>();
        private List<UIEffect> effectList = new List<UIEffect>();
        private List<ProtoScriptChapter> levelDataList;
        private static Dictionary<string, object> _configData;
        /// <summary>
        /// Position of the route image for each chapter, indexed by chapter minus one.
        /// </summary>
        private int[,] routeCenter = new int[,]
		{
			{
				523,
				-323
			},
			{
				536,
				-296
			},
			{
				525,
				-280
			},
			{
				528,
				-312
			},
			{
				514,
				-306
			},
			{
				552,
				-288
			},
			{
				516,
				-282
			}
		};
        /// <summary>
        /// Station coordinates indexed as [chapter-1, station, 0 for x or 1 for y]: seven chapters
        /// with eight stations each.
        /// </summary>
        private int[,,] positionPoints = new int[,,]
		{
			{
				{
					205,
					-146
				},
				{
					320,
					-255
				},
				{
					180,
					-386
				},
				{
					402,
					-406
				},
				{
					575,
					-314
				},
				{
					676,
					-192
				},
				{
					860,
					-271
				},
				{
					734,
					-366
				}
			},
			{
				{
					163,
					-344
				},
				{
					300,
					-165
				},
				{
					428,
					-265
				},
				{
					654,
					-262
				},
				{
					570,
					-385
				},
				{
					822,
					-380
				},
				{
					870,
					-224
				},
				{
					752,
					-128
				}
			},
			{
				{
					138,
					-372
				},
				{
					274,
					-166
				},
				{
					420,
					-250
				},
				{
					450,
					-420
				},
				{
					645,
					-322
				},
				{
					834,
					-378
				},
				{
					788,
					-218
				},
				{
					918,
					-131
				}
			},
			{
				{
					164,
					-134
				},
				{
					272,
					-360
				},
				{
					396,
					-234
				},
				{
					526,
					-300
				},
				{
					428,
					-410
				},
				{
					700,
					-374
				},
				{
					811,
					-282
				},
				{
					722,
					-158
				}
			},
			{
				{
					200,
					-196
				},
				{
					296,
					-370
				},
				{
					413,
					-238
				},
				{
					518,
					-414
				},
				{
					700,
					-370
				},
				{
					818,
					-312
				},
				{
					702,
					-216
				},
				{
					826,
					-131
				}
			},
			{
				{
					216,
					-202
				},
				{
					310,
					-435
				},
				{
					465,
					-394
				},
				{
					450,
					-242
				},
				{
					612,
					-282
				},
				{
					716,
					-381
				},
				{
					854,
					-266
				},
				{
					708,
					-138
				}
			},
			{
				{
					228,
					-136
				},
				{
					318,
					-260
				},
				{
					172,
					-380
				},
				{
					518,
					-412
				},
				{
					612,
					-244
				},
				{
					710,
					-140
				},
				{
					824,
					-216
				},
				{
					816,
					-380
				}
			}
		};
        /// <summary>
        /// Maps a station's index to the order number passed to Level.setData, which picks its
        /// "station"+order sprite.
        /// </summary>
        private int[] indexArr = new int[]
		{
			1,
			2,
			3,
			4,
			5,
			6,
			7,
			8
		};
        /// <summary>
        /// Loaded on first access and then cached in a static field for the rest of the process. It
        /// is keyed by chapter number as a string, and each value is a list of per-level
        /// dictionaries.
        /// </summary>
        public static Dictionary<string, object> configData
        {
            get
            {
                if (FuBenZhanyaoWindow._configData == null)
                {
                    FuBenZhanyaoWindow._configData = ConfigManager.getInstance().getMiniJson("zhanyao_fuben");
                }
                return FuBenZhanyaoWindow._configData;
            }
        }
        /// <summary>
        /// Bitmask over the four chests: bit i is set when chest i+1 has been reached by total
        /// stars and not yet drawn. awardInfo sets it.
        /// </summary>
        private int chestCanOpen;

        protected override void OnStart()
        {
            base.OnStart();
            setSize(978, 510);
            initUI();
            // The mediator is registered before the chapter request goes out, so it is already
            // listening when the reply arrives.
            AppFacade.getInstance().RegisterMediator(new FuBenZhanyaoMediator(this));
            AppFacade.getInstance().SendNotification("sFubenChapter");
        }
        protected override void OnLaterStart()
        {
            base.OnLaterStart();
            base.closeBg.gameObject.SetActive(true);
            base.pTitleLable.text = LanUtil.getValue(title[0]);
            base.transform.localPosition = new Vector2(-488f, 340f);
        }
        private void initUI()
        {
            // The map background is parented to the window's parent rather than to content.
            winBg = UICreate.createUIAtlasSimpleBg(base.transform.parent.gameObject, UrlManager.ModuleAtlasPath("FengMoLu", "map", "uiatlas"), 32f, -12f, 1, 1, 0f);
            winBg.depth = 0;
            leftArrow = UICreate.createUISprite(content, "left_Arrow", 88f, -288f, new UIEventListener.VoidDelegate(OnLeftClick), null);
            leftArrow.depth = 2;
            leftArrow.SetDimensions(34, 56);
            rightArrow = UICreate.createUISprite(content, "right_Arrow", 952f, -288f, new UIEventListener.VoidDelegate(OnRightClick), null);
            rightArrow.depth = 2;
            rightArrow.SetDimensions(33, 56);
            btnMopUp = UICreate.createButton(content, LanUtil.getValue(108024), 120, -502, 103, 50, 24);
            btnMopUp.onClick = new UIEventListener.VoidDelegate(mopUp);
            for (int i = 0; i < 4; i++)
            {
                // Each chest is named "1" to "4", and chestClick parses that name back into the
                // chest number.
                CustomInlayButton b = UICreate.createCustomInlayButton(content, (i + 1).ToString(), "chest_close", "chest_close", "chest_close", 659 + 92 * i, -492, new UIEventListener.VoidDelegate(chestClick), "FengMoLu", true);
                b.setDepth(1);
                chestList.Add(b);
                // Sets the chest's star threshold label to i*4+12, which gives 12, 16, 20 and 24.
                // awardInfo's /4 - 3 mapping relies on these same values.
                lblOwnStar = UICreate.createLabel(b.gameObject, i * 4 + 12 + LanUtil.getValue(110307), 0, 0, 100, 30, 20);
                lblOwnStar.pivot = UIWidget.Pivot.Center;
                lblOwnStar.font = MyUISettings.font;
                lblOwnStar.fontSize = 20;
                lblOwnStar.transform.localPosition = new Vector3(0f, -30f);
                lblOwnStar.applyGradient = true;
                lblOwnStar.gradientBottom = new Color32(255, 205, 77, 255);
                lblOwnStar.effectStyle = UILabel.Effect.Outline;
                lblOwnStar.effectColor = Color.black;
                lblOwnStar.name = "lblOwnStar";
                if (i == 3)
                {
                    // Stops before the fourth arrow, so only the three gaps between chests get an
                    // arrow.
                    break;
                }
                UIAtlasSimpleBg arrow = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("FengMoLu", "yellow_arrow", "uiatlas"), 703 + 92 * i, -493f, 1, 1, 0f);
                arrow.setDepth(1);
                otherPicList.Add(arrow);
            }
            // From here on lblOwnStar refers to the total-star label, which is the one awardInfo
            // updates.
            lblOwnStar = UICreate.createLabel(content, string.Format(LanUtil.getValue(108023), 0), 0, 0, 100, 30, 20);
            lblOwnStar.pivot = UIWidget.Pivot.Center;
            lblOwnStar.font = MyUISettings.font;
            lblOwnStar.fontSize = 24;
            lblOwnStar.transform.localPosition = new Vector3(535f, -516f);
            lblOwnStar.applyGradient = true;
            lblOwnStar.gradientBottom = new Color32(255, 205, 77, 255);
            lblOwnStar.effectStyle = UILabel.Effect.Outline;
            lblOwnStar.effectColor = Color.black;
            lblOwnStar.name = "lblOwnStar";
            // Creates all eight stations empty; setData positions and fills them for each chapter.
            for (int i = 0; i < 8; i++)
            {
                FuBenZhanyaoWindow.Level level = UICreate.create<FuBenZhanyaoWindow.Level>(content, 0f, 0f, 0f);
                level.onClick = new UIEventListener.VoidDelegate(showDetail);
                stationList.Add(level);
            }
        }
        private void mopUp(GameObject go)
        {
            // Requests a mop-up only when the player passes either threshold; otherwise it shows
            // an alert text.
            if (PlayerData.getInstance().data.lvl >= 1045 || PlayerData.getInstance().data.vipType >= 101)
            {
                AppFacade.getInstance().SendNotification("sFubenTime", 20300);
            }
            else
            {
                OperateAlert.getInstance().show(LanUtil.getValue(108035));
            }
        }
        private void showDetail(GameObject go)
        {
            int levelIndex = 0;
            // Finds the clicked station by the name set in setData; if none matches, levelIndex ends at
            // the list count and the lookups below throw.
            for (; levelIndex < this.stationList.Count; levelIndex++)
            {
                if (go.name == this.stationList[levelIndex].name)
                {
                    break;
                }
            }
            // Reads the cached config entry for the current chapter and writes server state into
            // it. These values therefore remain in configData until the next click overwrites
            // them.
            List<object> chapterLevels = configData[this.currChapter.ToString()] as List<object>;
            Dictionary<string, object> levelConfig = chapterLevels[levelIndex] as Dictionary<string, object>;
            levelConfig["is_passed"] = this.levelDataList[levelIndex].is_passed;
            levelConfig["first_id"] = this.levelDataList[levelIndex].first_id;
            levelConfig["first_name"] = this.levelDataList[levelIndex].first_name;
            levelConfig["is_started"] = this.levelDataList[levelIndex].is_started;
            levelConfig["best_tick"] = this.levelDataList[levelIndex].best_tick;
            levelConfig["chapter"] = this.currChapter;
            levelConfig["level"] = levelIndex + 1;
            LevelDetail.getInstance().showWindow(this.stationList[levelIndex].gameObject, levelConfig);
        }
        private void chestClick(GameObject go)
        {
            // Passes the chest number, the chapter, and true when bit (n-1) of chestCanOpen is
            // clear. For example, with chestCanOpen 5 (binary 101), chest 2 gives true and chest 1
            // gives false.
            ChestAwardDetail.getInstance().showWindow(int.Parse(go.name), this.currChapter, (this.chestCanOpen >> int.Parse(go.name) - 1) % 2 == 0);
        }
        private void OnLeftClick(GameObject go)
        {
            AppFacade.getInstance().SendNotification("sFubenZhanyao", this.currChapter - 1);
        }
        private void OnRightClick(GameObject go)
        {
            // The next chapter is refused while the eighth station of this chapter has no stars.
            if (this.levelDataList[7].start_level == 0)
            {
                OperateAlert.getInstance().show(LanUtil.getValue(108032));
            }
            else
            {
                AppFacade.getInstance().SendNotification("sFubenZhanyao", this.currChapter + 1);
            }
        }
        public override void show()
        {
            base.show();
            moduleName = "";
        }
        /// <summary>
        /// Tears down stations, chests, arrows, route, background and both detail popups, then
        /// releases the atlases. The mediator is removed last.
        /// </summary>
        public override void destroy()
        {
            foreach (FuBenZhanyaoWindow.Level level in this.stationList)
            {
                level.destroy();
            }
            this.stationList.Clear();
            foreach (CustomInlayButton chest in this.chestList)
            {
                if (chest != null)
                {
                    chest.dispose();
                }
            }
            this.chestList.Clear();
            foreach (UIAtlasSimpleBg pic in this.otherPicList)
            {
                if (pic != null)
                {
                    pic.Clean();
                }
            }
            this.otherPicList.Clear();
            if (this.route != null)
            {
                this.route.dispose();
                this.route = null;
            }
            if (this.winBg != null)
            {
                this.winBg.Clean();
                this.winBg = null;
            }
            FuBenZhanyaoWindow.Level.cleanSelect();
            LevelDetail.getInstance().dispose();
            ChestAwardDetail.getInstance().dispose();
            LoadManager.getInstance().removeResource(UrlManager.ModelPath("achievement", "uiatlas"));
            LoadManager.getInstance().removeResource(UrlManager.ModelPath("FengMoLu", "uiatlas"));
            base.destroy();
            AppFacade.getInstance().RemoveMediator("FuBenZhanyaoMediator");
        }
        /// <summary>
        /// max is the chapter sent in rFubenChapter; the window requests that chapter's data
        /// straight away.
        /// </summary>
        public void showChapter(int max)
        {
            AppFacade.getInstance().SendNotification("sFubenZhanyao", max);
        }
        public void setData(Proto50400909 msg)
        {
            this.levelDataList = msg.chapter_info;
            this.currChapter = msg.piece;
            // On the first reply, if the chapter is above 1, its first station has no stars and
            // its second has not started, the window asks for the previous chapter instead. This
            // sets adjust.
            if (this.levelDataList[0].start_level == 0 && this.levelDataList[1].is_started == 0 && firstShow && this.currChapter > 1)
            {
                firstShow = false;
				adjust=true;
                AppFacade.getInstance().SendNotification("sFubenZhanyao", this.currChapter - 1);
            }
			else if(adjust && levelDataList[7].start_level!=0&&currChapter<7){
				adjust=false;
				AppFacade.getInstance().SendNotification("sFubenZhanyao", this.currChapter + 1);
			}
            else
            {
                int starLevel = 0;
                bool hasFrontier = false;
                // Clears the shared selection before any station of the new chapter is marked.
                FuBenZhanyaoWindow.Level.setNoSelect();
                for (int index = 0; index < this.levelDataList.Count; index++)
                {
                    Vector3 position = new Vector3(this.positionPoints[this.currChapter - 1, index, 0], this.positionPoints[this.currChapter - 1, index, 1]);
                    if (this.levelDataList[index].is_started == 0)
                    {
                        // A station that has not started is drawn as locked with -1; a started
                        // station shows its star count.
                        starLevel = -1;
                    }
                    else
                    {
                        starLevel = this.levelDataList[index].start_level;
                    }
                    this.stationList[index].setData(position, this.indexArr[index], starLevel, this.levelDataList[index].is_passed == 1);
                    this.stationList[index].name = string.Concat(new object[]
                    {
                        "level",
                        this.currChapter,
                        "-",
                        index + 1
                    });
                    // The frontier is a started station whose next station has not started, and it
                    // is the one marked selected.
                    if (index < this.levelDataList.Count - 1 && this.levelDataList[index].is_started == 1 && this.levelDataList[index + 1].is_started ==0)
                    {
                        this.stationList[index].setSelect();
                        hasFrontier = true;
                    }
                }
                // With no frontier, for example when all eight stations have started, the first
                // started station that has not been passed is selected instead.
                if (!hasFrontier)
                {
                    for (int index = 0; index < this.levelDataList.Count; index++)
                    {
                        if (this.levelDataList[index].is_passed == 0 && this.levelDataList[index].is_started == 1)
                        {
                            this.stationList[index].setSelect();
                            break;
                        }
                    }
                }
                if (this.route != null)
                {
                    this.route.dispose();
                    this.route = null;
                }
                // The route image is recreated for each chapter, using that chapter's image and
                // centre.
                this.route = UICreate.createImage(content, UrlManager.GetImagesPath("Fengmolu/route" + this.currChapter + ".png"), this.routeCenter[this.currChapter - 1, 0], this.routeCenter[this.currChapter - 1, 1], 1, 1);
                this.route.setSize(1, 1);
                this.rightArrow.gameObject.SetActive(this.currChapter < 7);
                this.leftArrow.gameObject.SetActive(this.currChapter > 1);
                base.pTitleLable.text = LanUtil.getValue(this.title[this.currChapter - 1]);
                // Requests chest data for this chapter, which comes back through awardInfo.
                AppFacade.getInstance().SendNotification("sZhayaoAwardInfo", this.currChapter);
                checkNewBie();
            }
        }
        /// <summary>
        /// While the newbie guide is active it points at the first station, and it ends the guide
        /// if that station is missing.
        /// </summary>
        private void checkNewBie()
        {
            if (NewBieUtil.IsGuiding())
            {
                if (stationList[0] != null)
                {
                    NewBieWindow.z = 1;
                    NewBieUtil.ShowGuiding(stationList[0], null, 1, 0.3f);
                }
                else
                {
                    NewBieUtil.GuideOver();
                }
            }
        }
        public void awardInfo(Proto50400933 msg)
        {
            // drawnMask collects one bit per chest that has already been drawn.
            int drawnMask = 0;
            this.chestCanOpen = 0;
            // Every chest is reset to closed first, so chests drawn in an earlier chapter do not
            // stay open.
            foreach (CustomInlayButton chest in this.chestList)
            {
                chest.setSpriteName("chest_close", "chest_close", "chest_close", "FengMoLu");
                chest.setSize(48, 40);
            }
            for (int i = 0; i < msg.drawed_star.Count; i++)
            {
                // Example: 20 / 4 - 3 = 2, so the third chest opens and bit 2 is set in drawnMask.
                int chestIndex = msg.drawed_star[i] / 4 - 3;
                drawnMask += 1 << chestIndex;
                this.chestList[chestIndex].setSpriteName("chest_open", "chest_open", "chest_open", "FengMoLu");
                this.chestList[chestIndex].setSize(56, 50);
            }
            this.lblOwnStar.text = string.Format(LanUtil.getValue(108023), msg.total_star);
            foreach (UIEffect oldEffect in this.effectList)
            {
                UnityEngine.Object.Destroy(oldEffect.gameObject);
            }
            this.effectList.Clear();
            // Sets one bit per reached threshold: total_star/4 - 2 bits. For example, 17 stars
            // gives 2 bits, value 3, for the 12 and 16 chests. Below 12 stars no bit is set.
            for (int i = 0; i < msg.total_star / 4 - 2; i++)
            {
                this.chestCanOpen += 1 << i;
            }
            // Subtracting removes the drawn bits, provided every drawn chest was also reached. For
            // example, 3 - 1 leaves 2, so only chest 2 glows.
            this.chestCanOpen -= drawnMask;
            // Old glow effects were destroyed above; new ones go only on chests that can be opened
            // now.
            for (int i = 0; i < 4; i++)
            {
                if ((this.chestCanOpen >> i) % 2 == 1)
                {
                    UIEffect effect = UICreate.createEffect(this.chestList[i].gameObject, UrlManager.ModelPath("GUI_BX_stars", "effects"), 0f, 0f, 0f, null);
                    this.effectList.Add(effect);
                }
            }
        }
	}
}
