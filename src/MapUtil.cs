// The project's own questions about the scenes' maps: the map a scene shows, its NPCs and effects, base scenes, and the walking grid (cells, values, straight paths, nearest walkable points).
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class MapUtil
{
	/// <summary>
	/// The walking grid of the current map.
	/// </summary>
	public static MapData mapData;

	/// <summary>
	/// The map (folder of images and grid) that a scene shows: its "src" in the scene table, the
	/// scene's own id when it has none.
	/// </summary>
	public static int getSceneSrc (int sceneId)
	{
		int src = JsonUtil.getInt (WorldMapUtil.config, sceneId + ".src");
		return src > 0 ? src : sceneId;
	}

	/// <summary>
	/// A base scene is one of the world (1xxxx), not a dungeon; 0 means the role's scene.
	/// </summary>
	public static bool isBaseScene (int sceneId = 0)
	{
		if (sceneId == 0)
			sceneId = PlayerData.getInstance ().data.sceneId;
		return sceneId / 10000 == 1;
	}

	public static object getNpcs (int sceneId)
	{
		return JsonUtil.getMiniObject (WorldMapUtil.config, sceneId + ".npc");
	}

	public static object getEffects (int sceneId)
	{
		return JsonUtil.getMiniObject (WorldMapUtil.config, sceneId + ".effects");
	}

	public static Vector2 getCellPoint (double x, double y)
	{
		return new Vector2 ((int)(x / MapConfig.cellWidth), (int)(y / MapConfig.cellHeight));
	}

	/// <summary>
	/// The middle of a cell in pixels.
	/// </summary>
	public static Vector2 getPixelPoint (float cellX, float cellY)
	{
		return new Vector2 (cellX * MapConfig.cellWidth + MapConfig.cellWidth / 2, cellY * MapConfig.cellHeight + MapConfig.cellHeight / 2);
	}

	/// <summary>
	/// A cell's value; -1 outside the grid or with no grid.
	/// </summary>
	public static int getPointValue (int x, int y)
	{
		if (mapData == null)
			return -1;
		return mapData.getValue (x, y);
	}

	/// <summary>
	/// Whether every cell on the straight line between two pixel points can be walked.
	/// </summary>
	public static bool CanWalkThePath (Vector2 from, Vector2 to)
	{
		Vector2 start = getCellPoint (from.x, from.y);
		Vector2 end = getCellPoint (to.x, to.y);
		int steps = (int)Math.Max (Math.Abs (end.x - start.x), Math.Abs (end.y - start.y));
		for (int i = 0; i <= steps; i++) {
			float t = steps == 0 ? 0 : (float)i / steps;
			int x = (int)Math.Round (start.x + (end.x - start.x) * t);
			int y = (int)Math.Round (start.y + (end.y - start.y) * t);
			if (getPointValue (x, y) < MapNodeType.WALK_MIN_VALUE)
				return false;
		}
		return true;
	}

	/// <summary>
	/// The walkable cell nearest to endCell on the straight line from startCell; startCell when
	/// there is none.
	/// </summary>
	public static Vector2 getNearest (Vector2 startCell, Vector2 endCell)
	{
		int steps = (int)Math.Max (Math.Abs (endCell.x - startCell.x), Math.Abs (endCell.y - startCell.y));
		for (int i = steps; i > 0; i--) {
			float t = (float)i / steps;
			int x = (int)Math.Round (startCell.x + (endCell.x - startCell.x) * t);
			int y = (int)Math.Round (startCell.y + (endCell.y - startCell.y) * t);
			if (getPointValue (x, y) >= MapNodeType.WALK_MIN_VALUE)
				return new Vector2 (x, y);
		}
		return startCell;
	}

	/// <summary>
	/// The walkable pixel point nearest to targetPos on the way from currentPoint.
	/// </summary>
	public static Vector2 getNearestPixPoint (Vector2 currentPoint, Vector2 targetPos)
	{
		Vector2 cell = getNearest (getCellPoint (currentPoint.x, currentPoint.y), getCellPoint (targetPos.x, targetPos.y));
		return getPixelPoint (cell.x, cell.y);
	}
}
