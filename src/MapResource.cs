// The project's own store of the maps' walking grids already read, by map id.
using System.Collections.Generic;

public class MapResource
{
	private static MapResource instance;
	private Dictionary<int, MapData> maps = new Dictionary<int, MapData> ();

	public static MapResource getInstace ()
	{
		if (instance == null)
			instance = new MapResource ();
		return instance;
	}

	public void addMapData (MapData data)
	{
		maps [data.mapId] = data;
	}

	public MapData getMapData (int mapId)
	{
		MapData data;
		maps.TryGetValue (mapId, out data);
		return data;
	}
}
