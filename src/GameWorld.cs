// The project's own world of the main scene: the camera, the map and its walking grid, the role in its scene, the scene's exits and NPCs, the role's walks, the choice of a target after an attack, and the monsters' resources of the scene.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class GameWorld
{
	/// <summary>
	/// The camera that shows the scene (the world under the UI).
	/// </summary>
	public static Camera main_camera;

	/// <summary>
	/// Set when an attack is over: the next target nearby is chosen (autoSelectThing).
	/// </summary>
	public static bool isAutoSelectThing = false;

	/// <summary>
	/// The monsters' models and effects loaded in this scene, released when it is left.
	/// </summary>
	private List<string> monsterPaths = new List<string> ();

	/// <summary>
	/// The exits and NPCs that the scene table placed in this scene, which go when it is left.
	/// </summary>
	private List<long> sceneThings = new List<long> ();

	public GameWorld ()
	{
		GlobalVar.gameWorld = this;
		GameObject cam = DataUtils.getMainCamera;
		if (cam != null)
			main_camera = cam.GetComponent<Camera> ();
		GlobalVar.thingContainer = new ThingContainer ();
		GlobalVar.map = new MapDraw ();
		GlobalVar.map.parent = DataUtils.getMapGo;
	}

	/// <summary>
	/// The role enters its scene: the map's size from the scene table, the map's grid (.mpt),
	/// the role on its point, the view on the role, the scene's exits and NPCs from the table.
	/// </summary>
	public void enterScene (RoleData data)
	{
		int sceneId = data.sceneId;
		int src = MapUtil.getSceneSrc (sceneId);
		MapConfig.currSceneId = sceneId.ToString ();
		int width = JsonUtil.getInt (WorldMapUtil.config, sceneId + ".size.width");
		int height = JsonUtil.getInt (WorldMapUtil.config, sceneId + ".size.height");
		MapConfig.width = width > 0 ? width : MapConfig.M_width;
		MapConfig.height = height > 0 ? height : MapConfig.M_height;
		MapConfig.imageCol = (MapConfig.width + MapConfig.sliceWidth - 1) / MapConfig.sliceWidth;
		MapConfig.imageRow = (MapConfig.height + MapConfig.sliceHeight - 1) / MapConfig.sliceHeight;

		GlobalVar.map.clear ();
		GlobalVar.map.change (MapConfig.currSceneId);
		GlobalVar.map.filterMap ();
		GlobalVar.map.loadMiniMap ();

		MapData mapData = MapResource.getInstace ().getMapData (src);
		if (mapData != null)
			setMapData (mapData);
		else
			LoadManager.getInstance ().LoadMpt (UrlManager.GetMptPath ("/maps/s" + src + "/s" + src + ".mpt"), onMptLoaded, src, onMptError);

		RolePlayer player = RolePlayer.getInstance ();
		player.data = data;
		if (ThingUtil.getThingById (data.roleId) != player)
			ThingUtil.add (player);
		player.loadBody ();
		player.updateSceneXY ();
		placeSceneThings (sceneId);
	}

	/// <summary>
	/// The exits and NPCs of the scene left go; the scene table's exits of this scene (ids from 50
	/// up, the portal's model) and its NPCs (keyed by their NPC id, named from the robot table) come.
	/// </summary>
	private void placeSceneThings (int sceneId)
	{
		foreach (long id in sceneThings)
			ThingUtil.removeThing (id);
		sceneThings.Clear ();
		GlobalVar.thingContainer.exitData.Clear ();
		List<object> exits = JsonUtil.getMiniObject (WorldMapUtil.config, sceneId + ".exits") as List<object>;
		if (exits != null) {
			for (int i = 0; i < exits.Count; i++) {
				ExitData exit = new ExitData ();
				exit.roleId = 50 + i;
				exit.kind = AnKind.EXIT;
				exit.category = "effects";
				exit.srcCid = "chuansong";
				exit.sceneId = JsonUtil.getInt (exits [i], "id");
				exit.px = JsonUtil.getInt (exits [i], "posX");
				exit.py = JsonUtil.getInt (exits [i], "posY");
				exit.nickname = JsonUtil.getString (exits [i], "name");
				GlobalVar.thingContainer.exitData.Add (exit);
				ThingUtil.addExitEffect (exit);
				sceneThings.Add (exit.roleId);
			}
		}
		Dictionary<string, object> npcs = JsonUtil.getMiniObject (WorldMapUtil.config, sceneId + ".npc") as Dictionary<string, object>;
		if (npcs != null) {
			foreach (KeyValuePair<string, object> kv in npcs) {
				AnData npc = new AnData ();
				npc.roleId = long.Parse (kv.Key);
				npc.cid = kv.Key;
				npc.kind = AnKind.NPC;
				npc.px = JsonUtil.getInt (kv.Value, "posX");
				npc.py = JsonUtil.getInt (kv.Value, "posY");
				npc.nickname = JsonUtil.getString (ConfigManager.getInstance ().getMiniJson ("robot"), kv.Key + ".name");
				npc.headSrc = npc.srcCid;
				ThingUtil.addNpc (npc);
				sceneThings.Add (npc.roleId);
			}
		}
	}

	private void onMptLoaded (LoadParam param)
	{
		MapData data = new MapData ();
		data.mapId = (int)param.customParam;
		data.read (param.byteArr);
		MapResource.getInstace ().addMapData (data);
		setMapData (data);
	}

	/// <summary>
	/// A map without its .mpt file is walked everywhere.
	/// </summary>
	private void onMptError (LoadRequest request)
	{
		MapData data = MapData.open (MapUtil.getSceneSrc (int.Parse (MapConfig.currSceneId)), MapConfig.width, MapConfig.height);
		MapResource.getInstace ().addMapData (data);
		setMapData (data);
	}

	private void setMapData (MapData data)
	{
		MapUtil.mapData = data;
		MapConfig.cellWidth = data.cellWidth;
		MapConfig.cellHeight = data.cellHeight;
		Model.getInstance ().cellV = data.gridData;
		MoveUtil.init ();
	}

	public void setViewCenter (float x, float y)
	{
		GlobalVar.map.setViewCenter (x, y);
	}

	/// <summary>
	/// The role walks to the point by the path the grid allows.
	/// </summary>
	public void moveTo (Vector2 end)
	{
		RolePlayer player = GlobalVar.player;
		if (player == null || MapUtil.mapData == null)
			return;
		player.changePath ();
		ArrayList points = MoveUtil.gotoPoint (player.currentPoint, end);
		if (points != null && points.Count > 1) {
			points.RemoveAt (0);
			player.walking (points);
		} else {
			player.onReachTarget ();
		}
	}

	/// <summary>
	/// After an attack, the nearest thing the role can attack becomes its target.
	/// </summary>
	public void autoSelectThing ()
	{
		RolePlayer player = GlobalVar.player;
		if (!isAutoSelectThing || player == null || GlobalVar.isDramaing)
			return;
		isAutoSelectThing = false;
		ThingPlayer nearest = null;
		float best = float.MaxValue;
		foreach (ThingPlayer thing in ThingUtil.things ().Values) {
			if (thing == null || thing == player || !player.fight.canAttack (thing))
				continue;
			float d = (thing.currentPoint - player.currentPoint).sqrMagnitude;
			if (d < best) {
				best = d;
				nearest = thing;
			}
		}
		if (nearest != null)
			player.clickThing (nearest);
	}

	public void enterMonsterModelPath (string path)
	{
		if (!monsterPaths.Contains (path))
			monsterPaths.Add (path);
	}

	public void enterMonsterEffect (string path)
	{
		if (!monsterPaths.Contains (path))
			monsterPaths.Add (path);
	}

	/// <summary>
	/// The world goes: the things of the scene, the map, the monsters' resources.
	/// </summary>
	public void destroy ()
	{
		ThingUtil.removeAll ();
		if (GlobalVar.map != null)
			GlobalVar.map.clear ();
		foreach (string path in monsterPaths)
			LoadManager.getInstance ().removeResource (path);
		monsterPaths.Clear ();
		MapUtil.mapData = null;
		GlobalVar.gameWorld = null;
	}
}
