// The project's own routes across the world's scenes: the scene table, the route's end, walking there (through the scenes' exits) or being carried there, and points on the scene's small map.
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class WorldMapUtil
{
	/// <summary>
	/// The end of the route the role is on (its scene, point, thing and the action there).
	/// </summary>
	public static AutoRouteVO endPoint;

	/// <summary>
	/// The place chosen on the map (to walk or be carried to).
	/// </summary>
	public static BaseVo endVo;

	/// <summary>
	/// Size of the small map's image of the scene shown.
	/// </summary>
	public static Vector2 miniMap;

	/// <summary>
	/// The scene table: by scene id its name, size, exits, NPCs and monsters.
	/// </summary>
	public static Dictionary<string, object> config {
		get { return ConfigManager.getInstance ().getMiniJson ("scene"); }
	}

	public static string getCurrentMapName (int mapId)
	{
		return JsonUtil.getString (config, mapId + ".name");
	}

	public static void setEndVo (BaseVo vo)
	{
		endVo = vo;
	}

	/// <summary>
	/// Walks to the route's end: in the role's scene straight to the point (or the thing), in
	/// another scene first to the exit that leads there; the exit goes on with endPoint.
	/// </summary>
	public static void moveTo (AutoRouteVO vo)
	{
		RolePlayer player = GlobalVar.player;
		if (vo == null || player == null)
			return;
		int sceneId = PlayerData.getInstance ().data.sceneId;
		if (vo.sceneId == -1 || vo.sceneId == sceneId) {
			ThingPlayer thing = vo.thingId > 0 ? ThingUtil.getThingById (vo.thingId) : null;
			if (thing != null)
				player.moveToObject (thing, vo.action);
			else
				player.moveToObject (vo, vo.action);
			return;
		}
		BaseVo exit = getSpecialExitPoint (vo.sceneId);
		if (exit != null)
			player.moveToObject (exit, RolePlayer.SCENE);
	}

	public static void move (BaseVo vo)
	{
		if (vo == null)
			return;
		endPoint = new AutoRouteVO ();
		endPoint.sceneId = vo.sceneId;
		endPoint.absolute = new Vector2 (vo.posX, vo.posY);
		endPoint.action = RolePlayer.SCENE;
		// an NPC's marker (ids 8...): the role talks to the NPC on arrival
		if (vo.srcId != null && vo.srcId.StartsWith ("8")) {
			endPoint.thingId = int.Parse (vo.srcId);
			endPoint.action = RolePlayer.NPC_TALK;
		}
		moveTo (endPoint);
	}

	/// <summary>
	/// Has the role carried to endVo (the server moves it).
	/// </summary>
	public static void transferPlayer ()
	{
		if (endVo != null)
			AppFacade.getInstance ().SendNotification ("sTransferToSpecialPosition", endVo);
	}

	/// <summary>
	/// The exit of the role's scene on the shortest way through the exits to the scene; null
	/// when no way leads there.
	/// </summary>
	public static BaseVo getSpecialExitPoint (int sceneId)
	{
		string start = PlayerData.getInstance ().data.sceneId.ToString ();
		Dictionary<string, object> firstExit = new Dictionary<string, object> ();
		Queue<string> queue = new Queue<string> ();
		firstExit [start] = null;
		queue.Enqueue (start);
		while (queue.Count > 0) {
			string scene = queue.Dequeue ();
			List<object> exits = JsonUtil.getMiniObject (config, scene + ".exits") as List<object>;
			if (exits == null)
				continue;
			foreach (object exit in exits) {
				string next = JsonUtil.getString (exit, "id");
				if (next == null || firstExit.ContainsKey (next))
					continue;
				object first = scene == start ? exit : firstExit [scene];
				firstExit [next] = first;
				if (next == sceneId.ToString ()) {
					BaseVo vo = new BaseVo ();
					vo.id = JsonUtil.getString (first, "id");
					vo.name = JsonUtil.getString (first, "name");
					vo.sceneId = int.Parse (start);
					vo.posX = JsonUtil.getInt (first, "posX");
					vo.posY = JsonUtil.getInt (first, "posY");
					vo.isExit = true;
					return vo;
				}
				queue.Enqueue (next);
			}
		}
		return null;
	}

	/// <summary>
	/// A point of the scene (pixels, y down) on its small map, whose top left corner is at origin
	/// (y up).
	/// </summary>
	public static Vector2 getSmallMapPointByWorldPoint (Vector2 worldPoint, Vector2 origin, int mapId)
	{
		float w = JsonUtil.getFloat (config, mapId + ".size.width");
		float h = JsonUtil.getFloat (config, mapId + ".size.height");
		if (w <= 0 || h <= 0)
			return origin;
		return new Vector2 (origin.x + worldPoint.x * miniMap.x / w, origin.y - worldPoint.y * miniMap.y / h);
	}
}
