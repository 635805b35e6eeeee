// The project's own walking grid of a map (its .mpt file): the size of the map, of a cell, and each cell's value.
using System;
using System.IO;
using UnityEngine;
using AssemblyCSharp;

public class MapData
{
	public int mapId;
	public int width;
	public int height;
	public int cellWidth = MapConfig.cellWidth;
	public int cellHeight = MapConfig.cellHeight;

	/// <summary>
	/// Cell values by row (y), then column (x).
	/// </summary>
	public int[][] gridData = new int[0][];

	/// <summary>
	/// Reads an .mpt file: the map's width and height in pixels, a cell's width and height (four
	/// int32, as BitConverter writes them), then one byte a cell, row by row.
	/// </summary>
	public void read (byte[] bytes)
	{
		BinaryReader reader = new BinaryReader (new MemoryStream (bytes));
		width = reader.ReadInt32 ();
		height = reader.ReadInt32 ();
		cellWidth = reader.ReadInt32 ();
		cellHeight = reader.ReadInt32 ();
		int cols = (int)Math.Ceiling ((double)width / cellWidth);
		int rows = (int)Math.Ceiling ((double)height / cellHeight);
		gridData = new int[rows][];
		for (int y = 0; y < rows; y++) {
			gridData [y] = new int[cols];
			for (int x = 0; x < cols; x++)
				gridData [y] [x] = reader.ReadByte ();
		}
	}

	/// <summary>
	/// A map of this size whose .mpt file is missing: every cell can be walked.
	/// </summary>
	public static MapData open (int mapId, int width, int height)
	{
		MapData data = new MapData ();
		data.mapId = mapId;
		data.width = width;
		data.height = height;
		int cols = (int)Math.Ceiling ((double)width / data.cellWidth);
		int rows = (int)Math.Ceiling ((double)height / data.cellHeight);
		data.gridData = new int[rows][];
		for (int y = 0; y < rows; y++) {
			data.gridData [y] = new int[cols];
			for (int x = 0; x < cols; x++)
				data.gridData [y] [x] = MapNodeType.WALK_MIN_VALUE;
		}
		return data;
	}

	public int getValue (int x, int y)
	{
		if (y < 0 || y >= gridData.Length || x < 0 || x >= gridData [y].Length)
			return -1;
		return gridData [y] [x];
	}

	public bool isWalk (Vector2 pixel)
	{
		return getValue ((int)(pixel.x / cellWidth), (int)(pixel.y / cellHeight)) >= MapNodeType.WALK_MIN_VALUE;
	}
}
