/*
 * Builds a minimap window for one scene: a draggable, clipped map image, icons for the scene's
 * NPCs, monsters and exits read from WorldMapUtil.config, and live icons for the player, teammates
 * and escort carts. OnStart calls createWindow once, which ends by calling changeMap to load the
 * scene image. Only when that image finishes loading does resizeMiniMap store its texture size in
 * WorldMapUtil.miniMap, generate the icons and scroll the view to the player, so RatioX, RatioY,
 * originX and originY depend on that step. Clicking an icon shows buttonItem beside it, clicking
 * the bare map routes to the clicked point, and pressing and dragging scrolls the map through
 * Update and move.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

public class CurrentMapPanel : BasePanel
{
    /// <summary>
    /// Base draw depth. mapClip draws at depth + 1, the frame sprite's panel one above mapClip, and
    /// buttonItem's panel at depth + 3, so the popup button draws over both the map and its frame.
    /// </summary>
    public int depth;
    private Image mapImage;
    private CustomInlayButton playerImage;

    private List<UIAtlasSimpleBg> otherPlayerImage;

    private List<UILabel> otherPlayerName;
    private Dictionary<string, FECarMapIcon> carIconDict;
    private FECarMapIcon FENPCIcon_Begin;
    private FECarMapIcon FENPCIcon_end;
    /// <summary>
    /// Scene currently shown, which can differ from usData.sceneId. It keys every config lookup,
    /// RatioX and RatioY. When it differs, userLayer is hidden and map clicks load that scene's
    /// path file before routing.
    /// </summary>
    private int selectMapId;

    private string pointUrl = UrlManager.ModuleAtlasPath("mapicon", "point", "uiatlas");
    private string endPointUrl = UrlManager.ModuleAtlasPath("mapicon", "point", "uiatlas");
    /// <summary>
    /// NPC, monster and exit buttons of the shown scene. Their GameObject names ("npc", "monster",
    /// "exit") equal the checkbox names, and onBoxHander filters on that. changeMap destroys the
    /// old buttons and replaces the list.
    /// </summary>
    private List<CustomInlayButton> mapIconList;
    private List<UIAtlasSimpleBg> pointIconList;
    private List<UILabel> pointNameList;
    private UIAtlasSimpleBg endPointImage;
    /// <summary>
    /// Walkability grid, created only when the bare map of another scene is clicked; getPointValue
    /// returns -1 while it is null.
    /// </summary>
    private MapData mapData;
    /// <summary>
    /// Added to mapLayer's position in move. It is close to the centre of leftSprite (289, -284),
    /// which is where the clip window sits.
    /// </summary>
    private Vector3 mapOffset = new Vector3(292, -285);
    private Dictionary<string, object> config;
	/// <summary>
	/// Last icon clicked; the walk and transfer handlers read its BaseVo.
	/// </summary>
	private CustomInlayButton currentMapImageIcon;
    /// <summary>
    /// Local player's data, read once at construction. refreshLocation writes the live position
    /// into its px and py.
    /// </summary>
    private RoleData usData = PlayerData.getInstance().data ;
    private int lastClickTime;
	private SmallMapItem buttonItem;
    /// <summary>
    /// Builds the whole window once.
    /// </summary>
    protected override void OnStart()
    {
        createWindow();
    }


    private UISprite titleBg;
    private UISprite frameBg;
    private UILabel titleLal;
    private UISprite leftSprite;
    private UISprite mapLeftSprite;

    private UISprite rightTopSprite;
    private UISprite rightBottomSprite;
    private DragList dragList;
    private CheckBox npcChk;
    private CheckBox monsterChk;
    private CheckBox sceneChk;

    private GameObject mapLayer;

    private GameObject userLayer;

    private UIPanel mapClip;
    private GameObject wulusai;

    /// <summary>
    /// Creates all widgets under wulusai, shifted 6 units down. Order matters: mapImage and
    /// userLayer must exist before iconMove creates the player icon, and buttonItem must exist
    /// before changeMap, which hides it.
    /// </summary>
    private void createWindow()
    {
        wulusai = UICreate.createGameObject(gameObject, 0,-6, 0);

        titleBg = UICreate.createUISprite(wulusai, "titleBg1", 400, 22);
        titleBg.SetDimensions(366,33);
        titleBg.depth = 1;
        titleBg.name = "TitleBg";

        titleLal = UICreate.createLabel(wulusai, "",353 , 21);
        titleLal.fontSize = 24;
        titleLal.depth = 2;

        titleLal.name = "TitleLabel";

        // The three checkboxes share one group, and their names match the icon names in
        // mapIconList, so onBoxHander can show one category by name.
        npcChk = UICreate.createCheckBox(wulusai, " NPC", 587, -73);
        npcChk.name = "npc";
        npcChk.groupName = "worldMapBox";
        npcChk.onClick = onBoxHander;
        npcChk.Selected = false;
        npcChk.fontSize = 20;
        

        monsterChk = UICreate.createCheckBox(wulusai, LanUtil.getValue("105517"), 587, -116);
        monsterChk.name = "monster";
        monsterChk.groupName = "worldMapBox";
        monsterChk.onClick = onBoxHander;
        monsterChk.Selected = false;
        monsterChk.fontSize = 20;

        sceneChk = UICreate.createCheckBox(wulusai, LanUtil.getValue("105518"), 587, -159);
        sceneChk.name = "exit";
        sceneChk.groupName = "worldMapBox";
        sceneChk.onClick = onBoxHander;
        sceneChk.Selected = false;
        sceneChk.fontSize = 20;

        leftSprite = UICreate.createUISprite(wulusai, "defaultBaseboard10", 289, -284);
        leftSprite.SetDimensions(535, 485);
        leftSprite.depth = 1;
        leftSprite.name = "leftSprite";

        rightTopSprite = UICreate.createUISprite(wulusai, "defaultBaseboard6", 659, -284);
        rightTopSprite.SetDimensions(189, 485);
        rightTopSprite.depth = 1;
        rightTopSprite.name = "rightTopSprite";

        rightBottomSprite = UICreate.createUISprite(wulusai, "defaultBaseboard6", 659, -354);
        rightBottomSprite.SetDimensions(173, 330);
        rightBottomSprite.depth = 2;
        rightBottomSprite.name = "rightBottomSprite";

        // List of the entries of the visible category, clipped to a 175 x 320 area.
        dragList = new DragList(wulusai, new Vector4(0, -146, 175, 320), DragList.Horizontal, "dragList");
        dragList.setCell<MapListCell>(52, 165, 1, 9);
        dragList.setLocation(658, -210, -1);
        dragList.isHorizontalPage = false;
        dragList.setBarVisible(false);
        dragList.isNeedToLoadNextData = false;
        dragList.depth = PopupUtil.getNewDepth();

        dragList.getTileList.delay = 1;

        // mapLayer holds the map image, the icons and userLayer. Its UIPanel soft-clips them to a
        // 517 x 469 window, and move shifts the layer and the clip range in opposite directions so
        // the content scrolls under a fixed window.
        mapLayer = UICreate.createGameObject(wulusai, 0, 0, 0);
        mapClip = mapLayer.AddComponent<UIPanel>();
        mapClip.depth = depth + 1;
        mapClip.clipping = UIDrawCall.Clipping.SoftClip;
        mapClip.clipRange = new Vector4(0, 0, 517, 469);

        mapImage = UICreate.create<Image>(mapLayer, 0, 0, 0);
        mapImage.onClick = onMapClick;
        mapImage.onPress = onPress;
        // Child of mapLayer, so player, teammate and cart icons scroll with the map;
        // refreshLocation shows or hides the whole layer.
        userLayer = UICreate.createGameObject(mapLayer, 0, 0, 0);
        selectMapId = usData.sceneId;
        // No icon exists yet, so iconMove creates one named after roleId, and the next line finds
        // it by that name. Its position comes from WorldMapUtil.miniMap before this panel's image
        // has loaded; refreshLocation repositions it every 0.1 s.
        iconMove(usData, "player_" + usData.career);
        playerImage = userLayer.transform.Find(usData.roleId.ToString()).GetComponent<CustomInlayButton>();
        // Hidden until resizeMiniMap shows it after the image loads.
        playerImage.gameObject.SetActive(false);

        mapLeftSprite = UICreate.createUISprite(wulusai, "defaultBaseboard9", 290, -284);
        mapLeftSprite.depth = depth + 2;
        mapLeftSprite.SetDimensions(521, 473);
		// The frame gets its own panel one depth above mapClip, so it draws over the clipped map
		// content.
		mapLeftSprite.gameObject.AddComponent<UIPanel>().depth = mapClip.depth + 1;

		buttonItem = UICreate.create<SmallMapItem>(wulusai, 0, 0, 0);
		buttonItem.gameObject.AddComponent<UIPanel>().depth =depth + 3;

        // Polls the player position every 0.1 s, starting after 0.1 s. The method is named by
        // string, so renaming it stops the polling without an error.
        InvokeRepeating("refreshLocation", 0.1f, 0.1f);
        // config must be set before changeMap, which reads the scene's title from it.
        config = WorldMapUtil.config;
        changeMap(int.Parse(MapConfig.currSceneId));
    }


    /// <summary>
    /// Shows the map icons whose name equals the clicked checkbox's name, hides all others, and
    /// feeds the shown icons' data to dragList. For example, the "monster" box leaves only monster
    /// buttons visible. buttonItem is hidden because its icon may now be hidden, and resetClip
    /// scrolls the list back to its start.
    /// </summary>
    private void onBoxHander(GameObject g)
    {
        List<object> dragData = new List<object>();
        for (int i = 0; i < mapIconList.Count; i++)
        {
            if (mapIconList[i].name == g.name)
            {
                dragData.Add(mapIconList[i].data);
                mapIconList[i].gameObject.SetActive(true);
            }
            else
            {
                mapIconList[i].gameObject.SetActive(false);
            }
        }
        setDragListData(dragData);
		buttonItem.gameObject.SetActive (false);
        resetClip();
    }

    /// <summary>
    /// Destroys only the GameObjects and leaves the list as it is; changeMap replaces the list
    /// right after. On the first call the list is still null.
    /// </summary>
    private void clearAllMapIcon()
    {
        if (mapIconList != null)
        {
            for (int i = 0; i < mapIconList.Count; i++)
            {
                Destroy(mapIconList[i].gameObject);
            }
        }
    }


    /// <summary>
    /// Adds one "exit" button per exit of the shown scene. The icon is drawn at the exit's own
    /// posX/posY in this scene. Its BaseVo instead takes posX/posY from the matching exit in the
    /// target scene (the one that leads back here), falling back to the exit's own point, and takes
    /// sceneId from the target id, so acting on it aims at the arrival point in the other scene.
    /// </summary>
    public void generateExit()
    {
        // selectMapId must be a key of config, or the Dictionary indexer throws
        // KeyNotFoundException.
        Dictionary<string, object> currentMap = config[selectMapId.ToString()] as Dictionary<string, object>;
        if (!currentMap.ContainsKey("exits"))
            return;
        List<object> exits = JsonUtil.getMiniObject(currentMap, "exits") as List<object>;

        for (int i = 0; i < exits.Count; i++)
        {
            Dictionary<string, object> exit = exits[i] as Dictionary<string, object>;
            Dictionary<string, object> IDAndPoint = getExit(exit["id"].ToString()) as Dictionary<string, object>;
            if (IDAndPoint == null) IDAndPoint = exit;
            string id = exit["id"].ToString();
            float posX = Convert.ToInt32(IDAndPoint["posX"]);
            float posY = Convert.ToInt32(IDAndPoint["posY"]);
            BaseVo baseData = new BaseVo();
            baseData.id = id;
            baseData.posX = (int) posX;
            baseData.posY = (int) posY;
            baseData.sceneId = Convert.ToInt32(id);
            baseData.name = JsonUtil.getString(exit, "name");
            baseData.index = i;
            baseData.isExit = true;
            // The variables are reused for this scene's coordinates, which place the icon.
            posX = Convert.ToInt32(exit["posX"]);
            posY = Convert.ToInt32(exit["posY"]);
            Vector2 firstPoint = WorldMapUtil.getSmallMapPointByWorldPoint(new Vector2(posX, posY),
                new Vector2(originX, originY), selectMapId);
            CustomInlayButton v =
                UICreate.createCustomInlayButton(mapLayer, "exit", "exit", "exit", "", (int) posX, (int) posY,
                    onIconClick, "mapicon");
            v.setDepth(1);
            // setLocation overrides the position passed at creation and lifts exit icons 20 units
            // above their computed point.
            v.setLocation((int) firstPoint.x, (int) firstPoint.y + 20, -2);
            v.data = baseData;
            mapIconList.Add(v);
        }
        resetClip();
    }

    /// <summary>
    /// Looks up scene id in config and returns the exit whose id equals the shown scene, or null.
    /// For example, when scene A is shown and an exit leads to B, it searches B's exits for the one
    /// with id A. The id must exist in config, or the indexer throws.
    /// </summary>
    private object getExit(string id)
    {
        Dictionary<string, object> data = config[id] as Dictionary<string, object>;
        List<object> exits = JsonUtil.getMiniObject(data, "exits") as List<object>;
        if (exits == null) return null;
        for (int i = 0; i < exits.Count; i++)
        {
            if (JsonUtil.getString(exits[i], "id") == selectMapId.ToString()) return exits[i];
        }
        return null;
    }

    /// <summary>
    /// Adds one "npc" button per entry of the scene's "npc" table, which is keyed by NPC id. The
    /// display name comes from the "robot" config at "&lt;id&gt;.name", and a label sits 16 units
    /// below the icon. This method does not call resetClip itself.
    /// </summary>
    public void generateNpc()
    {
        Dictionary<string, object> currentMap = config[selectMapId.ToString()] as Dictionary<string, object>;

        if (!currentMap.ContainsKey("npc"))
            return;
        Dictionary<string, object> npcs = currentMap["npc"] as Dictionary<string, object>;

        foreach (KeyValuePair<string, object> kv in npcs)
        {
            Dictionary<string, object> data = kv.Value as Dictionary<string, object>;
            string id = kv.Key;
            float posX = Convert.ToInt32(data["posX"]);
            float posY = Convert.ToInt32(data["posY"]);
            BaseVo baseData = new BaseVo();
            baseData.srcId = id;
            baseData.posX = (int) posX;
            baseData.posY = (int) posY;
            baseData.sceneId = selectMapId;
            baseData.name = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("robot"), id + ".name");
            Vector2 firstPoint = WorldMapUtil.getSmallMapPointByWorldPoint(new Vector2(posX, posY),
                new Vector2(originX, originY), selectMapId);
            CustomInlayButton v =
                UICreate.createCustomInlayButton(mapLayer, "npc", "npc", "npc", "", (int) posX, (int) posY, onIconClick,
                    "mapicon");
            v.setDepth(1);
            v.setLocation((int) firstPoint.x, (int) firstPoint.y, -2);
            v.data = baseData;
            mapIconList.Add(v);
            UILabel nameLabel = UICreate.createLabel(v.gameObject, "", 0, 10);
            nameLabel.text = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("robot"), id + ".name");
            nameLabel.pivot = UIWidget.Pivot.Center;
            nameLabel.gameObject.transform.localPosition = new Vector3(0, -16, -4);
        }
    }

    /// <summary>
    /// Works like generateNpc for the "monster" table. The label appends the level from
    /// "&lt;id&gt;.lvl" and a localized suffix in parentheses after the name.
    /// </summary>
    public void generateMonster()
    {
        Dictionary<string, object> currentMap = config[selectMapId.ToString()] as Dictionary<string, object>;
        if (!currentMap.ContainsKey("monster"))
            return;
        Dictionary<string, object> monsters = currentMap["monster"] as Dictionary<string, object>;

        foreach (KeyValuePair<string, object> kv in monsters)
        {
            Dictionary<string, object> data = kv.Value as Dictionary<string, object>;
            string id = kv.Key;
            float posX = Convert.ToInt32(data["posX"]);
            float posY = Convert.ToInt32(data["posY"]);
            BaseVo baseData = new BaseVo();
            baseData.srcId = id;
            baseData.posX = (int) posX;
            baseData.posY = (int) posY;
            baseData.sceneId = selectMapId;
            baseData.name = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("robot"), id + ".name");
            Vector2 firstPoint = WorldMapUtil.getSmallMapPointByWorldPoint(new Vector2(posX, posY),
                new Vector2(originX, originY), selectMapId);
            CustomInlayButton v =
                UICreate.createCustomInlayButton(mapLayer, "monster", "monster", "monster", "", (int) posX,
                    (int) posY, onIconClick, "mapicon");
            v.setDepth(1);
            v.setLocation((int) firstPoint.x, (int) firstPoint.y, -2);
            v.data = baseData;
            mapIconList.Add(v);
            UILabel nameLabel = UICreate.createLabel(v.gameObject, "", 0, 10);
            nameLabel.text = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("robot"), id + ".name") +
                             "(" + JsonUtil.getString(ConfigManager.getInstance().getMiniJson("robot"), id + ".lvl") +
                             LanUtil.getValue(105469) + ")";
            nameLabel.pivot = UIWidget.Pivot.Center;
            nameLabel.gameObject.transform.localPosition = new Vector3(0, -16, -4);
        }
        resetClip();
    }

    /// <summary>
    /// Scrolls dragList back to its start by resetting the panel position and clip offset and
    /// restoring its clip range.
    /// </summary>
    private void resetClip()
    {
        dragList.uiPanel.transform.localPosition = Vector2.one;
        dragList.uiPanel.clipOffset = Vector2.zero;
        dragList.uiPanel.clipRange = new Vector4(0, -146, 190, 320);
    }

    /// <summary>
    /// Dragging and the drag panel are enabled only above six entries. With 6 entries the list
    /// stays fixed; with 7 it can be dragged.
    /// </summary>
    private void setDragListData(List<object> dragData)
    {
        dragList.setListData(dragData);
        dragList.uiDPanel.enabled = dragData.Count > 6;
        dragList.SetDragIfFit(dragData.Count > 6);
    }

    /// <summary>
    /// Stores the clicked icon's data in WorldMapUtil.endVo and teleports. If the "worldMiniMap"
    /// tip is absent or false, a nonzero freeTransferCounts teleports at once and is decremented (3
    /// becomes 2, and a negative count also teleports and keeps falling), while zero opens a popup
    /// whose OK calls transferPlayer. If the tip is true, it teleports with no popup.
    /// </summary>
    private void onTransferBtnClick(GameObject btn)
    {
		if (currentMapImageIcon != null) {
			BaseVo vo= currentMapImageIcon.data as BaseVo;
			WorldMapUtil.endVo=vo;
			bool boxShow = true;
			// TryGetValue sets boxShow to false when the key is missing, so a missing entry takes
			// the same path as false.
			if( !NoMoreTipsWindow.tipsDic2.TryGetValue("worldMiniMap",out boxShow) || boxShow == false){
				if(VipDataCenter.vipInfo.freeTransferCounts > 0 || VipDataCenter.vipInfo.freeTransferCounts < 0){
					WorldMapUtil.transferPlayer();
					VipDataCenter.vipInfo.freeTransferCounts -- ;
				}else if(VipDataCenter.vipInfo.freeTransferCounts == 0){
					string info = "";
					if(usData.moneyData.bind_gold < 10){
						info = string.Format(LanUtil.getValue("105510") , "10");
					}else{
						info = string.Format(LanUtil.getValue("105511"), "10");
					}
					info = string.Format(LanUtil.getValue("105510") , "10");
					NoMoreTipsWindow.boxShow = true;
					NoMoreTipsWindow.showPopup("worldMiniMap",info ,new NoMoreTipsWindow.OKCallback(WorldMapUtil.transferPlayer) , null , LanUtil.getValue(100205) , "");
				}
			} else {
				WorldMapUtil.transferPlayer();
			}
		}
		buttonItem.gameObject.SetActive (false);
    }
		
	/// <summary>
	/// Walks toward the clicked icon's BaseVo through WorldMapUtil.move, then hides the popup
	/// button whether or not an icon was set.
	/// </summary>
	private void walkOnClick(GameObject btn){
		if (currentMapImageIcon != null) {
			BaseVo vo = currentMapImageIcon.data as BaseVo;
			WorldMapUtil.endVo = vo;
			WorldMapUtil.move (vo);
		}
		buttonItem.gameObject.SetActive (false);
	}
		
    /// <summary>
    /// Shared click handler for every map icon, including player, teammate and cart icons. Icon
    /// positions are relative to mapLayer (userLayer sits at 0,0 inside it), so adding mapLayer's
    /// position places buttonItem at the icon within wulusai.
    /// </summary>
    private void onIconClick(GameObject icon)
    {
        currentMapImageIcon = icon.GetComponent<CustomInlayButton>();
        BaseVo baseData = currentMapImageIcon.data as BaseVo;
		buttonItem.InitButton (baseData ,icon.gameObject , true);
		buttonItem.gameObject.SetActive (true);
		buttonItem.gameObject.transform.localPosition = mapLayer.transform.localPosition + icon.transform.localPosition;
    }

    private bool canPathInFuben()
    {
        bool result = true;
        if (30201 == usData.sceneId)
        {
            result = false;
        }
        return result;
    }

    #region 点传世界

    /// <summary>
    /// Stops HookControl, then turns the mouse position into a pixel point on the map image, scaled
    /// by GlobalVar.scaleRatio. For the shown scene, the point is divided by RatioX/RatioY and the
    /// player walks there without a walkability check. For another scene, its .mpt file is loaded,
    /// and mptComplete checks the point before routing.
    /// </summary>
    private void onMapClick(GameObject go)
    {
        HookControl.Instance.Stop();
        float mouseX = mapLayer.transform.localPosition.x - (mapImage.MainTexture.width / 2*GlobalVar.scaleRatio);
        float mouseY = mapLayer.transform.localPosition.y + (mapImage.MainTexture.height / 2*GlobalVar.scaleRatio);
        mouseX = Input.mousePosition.x / GlobalVar.scaleRatio - (Screen.width/2/GlobalVar.scaleRatio- 386)- mouseX;
        mouseY = mouseY + 251 - (Input.mousePosition.y - Screen.height/2) / GlobalVar.scaleRatio;
		buttonItem.gameObject.SetActive (false);
        // With scaleRatio 1, this line and the next subtract and add the same half size, so the
        // values are unchanged; they only adjust for other scales.
        mouseX = mouseX - mapImage.MainTexture.width * GlobalVar.scaleRatio / 2 + mapImage.MainTexture.width / 2;
        mouseY = mapImage.MainTexture.height / 2 - (mapImage.MainTexture.height * GlobalVar.scaleRatio / 2 - mouseY);

        if (!(selectMapId == usData.sceneId))
        {
            mapData = new MapData();
            mapData.mapId = selectMapId;
            // The clicked map point travels as customParam, so mptComplete can use it after the
            // asynchronous load.
            LoadManager.getInstance().LoadMpt(UrlManager.GetMptPath("/maps/s" + selectMapId + "/s" + selectMapId + ".mpt"),
                mptComplete, new Vector2(mouseX, mouseY), null, null, 2);
        }
        else
        {
            // Map pixels become world coordinates. For example, a 500-pixel-wide image for a scene
            // 5000 wide gives RatioX 0.1, so a click at x 120 becomes world x 1200.
            Vector2 endPoint = new Vector2(mouseX / RatioX, mouseY / RatioY);
            BaseVo baseVo = new BaseVo();
            baseVo.posX = (int)endPoint.x;
            baseVo.posY = (int)endPoint.y;
            baseVo.sceneId = selectMapId;
            WorldMapUtil.endVo = baseVo;
            WorldMapUtil.move(baseVo);
        }
    }

    // 取得该点的数值
    public int getPointValue(int x, int y)
    {
        if (mapData != null)
        {
            int[] gridColumn = mapData.gridData[y];
            if (gridColumn != null && gridColumn.Length > x)
                return gridColumn[x];
        }
        return -1;
    }

    // 获取格子坐标
    public Vector2 getCellPoint(double x, double y)
    {
        return new Vector2()
        {
            x = (int) (x / mapData.cellWidth),
            y = (int) (y / mapData.cellHeight)
        };
    }

    /// <summary>
    /// Parses the loaded bytes into mapData, converts the stored map point to world coordinates,
    /// and finds its cell. Values below WALK_MIN_VALUE, including the -1 for out-of-row points,
    /// show an alert. Otherwise it builds an AutoRouteVO for the shown scene and starts the route.
    /// </summary>
    private void mptComplete(LoadParam param)
    {
        mapData.read(param.byteArr);
        var worldPoint = (Vector2)param.customParam;
        Vector2 point = new Vector2(worldPoint.x / RatioX, worldPoint.y / RatioY);

        Vector2 cell = getCellPoint(point.x , point.y) ;
        if ( getPointValue((int)cell.x, (int)cell.y) < MapNodeType.WALK_MIN_VALUE) {
            OperateAlert.getInstance().show(LanUtil.getValue("105512"));
        }else{
            AutoRouteVO autoRoute = new AutoRouteVO();
            autoRoute.action = RolePlayer.NPC_TALK;
            autoRoute.sceneId = selectMapId;
            autoRoute.absolute = new Vector2((int)point.x, (int)point.y);
            WorldMapUtil.endPoint = autoRoute;
            WorldMapUtil.moveTo(autoRoute);
        }
    }

    #endregion

    #region 移动

    /// <summary>
    /// While the shown scene is the player's own, copies the avatar's current point into usData and
    /// moves the player icon. iconMove finds the existing icon by roleId, so the "player" name
    /// passed here only matters if the icon is missing. When another scene is shown, the whole
    /// userLayer is hidden.
    /// </summary>
    private void refreshLocation()
    {
        if (selectMapId == usData.sceneId)
        {
            usData.px = (int)GlobalVar.player._currentPoint.x;
            usData.py = (int)GlobalVar.player._currentPoint.y;
            iconMove(usData, "player");
            userLayer.gameObject.SetActive(true);
        }
        else
        {
            userLayer.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Requests cart positions only in scene 10500. dartMove schedules this again 1 s after each
    /// reply, so polling continues as long as replies arrive.
    /// </summary>
    private void getDart()
    {
        if(PlayerData.getInstance().data.sceneId == 10500)
            AppFacade.getInstance().SendNotification("s_FECarPositionInfo");
    }

    /// <summary>
    /// 运镖镖车移动 接收
    /// </summary>
    /// <param name="vo"></param>
    public void dartMove(UsData vo)
    {
        iconMove(vo, "dart_" + vo.kind);
        Invoke("getDart",1f);
    }

    /// <summary>
    /// 队员移动 
    /// </summary>
    public void teamerMove(UsData vo)
    {
        iconMove(vo, "player_" + vo.career);
    }

    /// <summary>
    /// 队员销毁处理
    /// </summary>
    public void removeIcon(long id)
    {
        // Player, teammate and cart icons are all named by roleId in userLayer, so any of them can
        // be removed here by id.
        Transform trans = userLayer.transform.Find(id.ToString());
        if (trans != null)
            Destroy(trans.gameObject);
    }
    /// <summary>
    /// 图标移动处理
    /// </summary>
    private void iconMove(UsData data, string iconName)
    {
        BaseVo baseVo = new BaseVo();
        baseVo.posX = data.px;
        baseVo.posY = data.py;
        // Takes the scene from MapConfig.currSceneId, not selectMapId.
        baseVo.sceneId = int.Parse(MapConfig.currSceneId);

        Vector2 point = WorldMapUtil.getSmallMapPointByWorldPoint(
            new Vector2(data.px, data.py), new Vector2(originX, originY), selectMapId);

        Transform trans = userLayer.transform.Find(data.roleId.ToString());
        if (trans == null)
        {
            trans = UICreate.createCustomInlayButton(userLayer, data.roleId.ToString(), iconName, iconName, "",
                (int) point.x, (int) point.y, onIconClick, "mapicon").transform;
            trans.GetComponent<CustomInlayButton>().depth = 1;
            trans.GetComponent<CustomInlayButton>().data = baseVo;
            // This is a reference comparison, so only the usData object itself skips the name
            // label.
            if (data != usData)
            {
                UILabel nameLabel = UICreate.createLabel(trans.gameObject, data.nickname, 0, 0);
                nameLabel.pivot = UIWidget.Pivot.Center;
                nameLabel.gameObject.transform.localPosition = new Vector3(0, -35, -4);
            }
        }
        else
        {
            trans.localPosition = point;
            if (trans.GetComponent<CustomInlayButton>() != null)
            {
                (trans.GetComponent<CustomInlayButton>().data as BaseVo).posX = baseVo.posX;
                (trans.GetComponent<CustomInlayButton>().data as BaseVo).posY = baseVo.posY;
            }
        }
    }
    #endregion

    /// <summary>
    /// Minimap pixels per world unit across: the loaded image width over the scene's "size.width"
    /// from config. For example, 500 / 5000 = 0.1. The division is in float, so a width of 0 gives
    /// infinity, not an exception.
    /// </summary>
    private float RatioX
    {
        get { return WorldMapUtil.miniMap.x / (Convert.ToInt32(JsonUtil.getString(config[selectMapId.ToString()], "size.width"))); }
    }

    private float RatioY
    {
        get { return WorldMapUtil.miniMap.y / (Convert.ToInt32(JsonUtil.getString(config[selectMapId.ToString()], "size.height"))); }
    }

    /// <summary>
    /// Left edge of the map image in mapLayer space; an image at x 0 that is 500 wide gives -250.
    /// originY is the top edge, because y grows upward.
    /// </summary>
    private float originX
    {
        get
        {
            return mapImage.transform.localPosition.x - WorldMapUtil.miniMap.x / 2;
        }
    }

    private float originY
    {
        get
        {
            return mapImage.transform.localPosition.y + WorldMapUtil.miniMap.y / 2;
        }
    }

    /// <summary>
    /// Switches the shown scene: destroys the old icons, starts a fresh list, hides the popup
    /// button, blanks the image, then assigns the new URL. Icons are built later, in resizeMiniMap,
    /// once the image has loaded.
    /// </summary>
    public void changeMap(int sceneId)
    {
        selectMapId = sceneId;
        clearAllMapIcon();
		buttonItem.gameObject.SetActive (false);
        mapIconList = new List<CustomInlayButton>();
        mapImage.Url = "";
        mapImage.w = 1;
        mapImage.h = 1;

        // The image path uses MapUtil.getSceneSrc's result, while config lookups and the title use
        // selectMapId directly.
        int mapId = MapUtil.getSceneSrc(selectMapId);
        mapImage.Url = UrlManager.GetMapPath("s" + mapId, "s" + mapId + "_s.jpg");
        mapImage.onLoadComplete = resizeMiniMap;
        titleLal.text = JsonUtil.getString(config[selectMapId.ToString()], "name");
    }

    /// <summary>
    /// Runs when the map image loads. miniMap must be set first, because the ratios and origins
    /// used by the generate calls read it. It then shows only NPC icons, sets offset from the
    /// avatar position so the view opens on the player, and lets move clamp it. Finally it starts
    /// cart polling.
    /// </summary>
    public void resizeMiniMap(GameObject obj)
    {
        WorldMapUtil.miniMap = new Vector2(mapImage.MainTexture.width, mapImage.MainTexture.height);
        playerImage.gameObject.SetActive(true);
        generateNpc();
        generateMonster();
        generateExit();
        npcChk.Selected = true;
        onBoxHander(npcChk.gameObject);
        monsterChk.Selected = false;
        sceneChk.Selected = false;

        offset = GlobalVar.player.avatar.transform.localPosition;
        offset.x = -offset.x * RatioX / GlobalVar.scaleRatio + mapClip.clipRange.z / 2;
        // The vertical scroll is taken from the avatar's z coordinate, not y.
        offset.y = offset.z * RatioY / GlobalVar.scaleRatio - mapClip.clipRange.w / 2;
        move();

        getDart();
    }

    /// <summary>
    /// After base disposal, unloads the texture of the player icon's atlas when one is present.
    /// </summary>
    public override void dispose()
    {
        base.dispose();
        if (playerImage != null && playerImage.atlas != null) Resources.UnloadAsset(playerImage.atlas.texture);
    }


    /// <summary>
    /// Drag state. offset is the accumulated scroll amount that move clamps, and last is the
    /// previous mouse sample, with zero meaning no sample yet.
    /// </summary>
    bool isPress = false;
    Vector3 offset = Vector3.zero;
    Vector3 last = Vector3.zero;
    /// <summary>
    /// Clearing last on release keeps the next drag from jumping by the distance the mouse moved
    /// between presses.
    /// </summary>
    private void onPress(GameObject g, bool p)
    {
        isPress = p;
        if (!isPress)
        {
            last = Vector3.zero;
        }
    }


    /// <summary>
    /// While pressed, a frame with no sample or an unmoved mouse only records the position. Later
    /// frames add the mouse delta to offset and rescroll. A mouse exactly at (0,0,0) counts as no
    /// sample.
    /// </summary>
    void Update()
    {
        if (!isPress) return;

        if (last == Vector3.zero || last.Equals(Input.mousePosition))
        {
            last = Input.mousePosition;
            return;
        }
        offset += Input.mousePosition - last;
        last = Input.mousePosition;
        move();
    }

    /// <summary>
    /// Treats the map as at least 513 x 462 and clamps offset.x to [clip width - mapWidth, 0] and
    /// offset.y to [0, mapHeight - clip height]. It then moves mapLayer by (-x, y) and shifts
    /// clipRange by the opposite amount, so the window stays put while the content scrolls. For
    /// example, a 1000 x 800 map in the 517 x 469 clip with offset 0 gives x -241.5 and y -165.5,
    /// which shows the image's top-left corner.
    /// </summary>
    void move()
    {
        float mapWidth = Math.Max(mapImage.MainTexture.width,513);
        float mapHeight = Math.Max(mapImage.MainTexture.height, 462);
        float x = mapClip.clipRange.z / 2 - mapWidth / 2;
        float y = mapClip.clipRange.w / 2 - mapHeight / 2;
        offset.x = Math.Max(mapClip.clipRange.z - mapWidth, offset.x);
        offset.x = Math.Min(0, offset.x);
        offset.y = Math.Min(mapHeight - mapClip.clipRange.w, offset.y);
        offset.y = Math.Max(0, offset.y);
        x -= offset.x;
        y += offset.y;
        mapLayer.transform.localPosition = new Vector3(-x, y, 0) + mapOffset;
        mapClip.clipRange = new Vector4(x, -y, mapClip.clipRange.z, mapClip.clipRange.w);
        if (mapWidth < 500 && mapHeight<500)
            mapLayer.transform.localPosition = new Vector3(-x, y, 0) + mapOffset;
    }
}
