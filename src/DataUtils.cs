/*
 * Each layer property runs GameObject.Find on every read, so each read searches the scene and
 * gives null when no active object matches. The three anchor properties return MainPanel's static
 * fields instead, and getMainPanelGo is a plain field, not a lookup.
 */
using System.Net;
using UnityEngine;

/// <summary>
/// Small number helpers and the lookup of the scene's fixed layer objects (UI root, anchors,
/// map and thing layers) by their names in the first scene.
/// </summary>
public static class DataUtils
{
	public static GameObject getMainPanelGo;

	/// <summary>
	/// Negating int.MinValue overflows back to itself in unchecked code, so absInt(-2147483648)
	/// returns -2147483648.
	/// </summary>
	public static int absInt(int value)
	{
		return value < 0 ? -value : value;
	}

	public static float absFloat(float value)
	{
		return value < 0 ? -value : value;
	}

	/// <summary>
	/// WebUtility.UrlEncode turns spaces into '+', so "a b" becomes "a+b".
	/// </summary>
	public static string UrlEncode(string str)
	{
		return WebUtility.UrlEncode(str);
	}

	/// <summary>
	/// A path with '/' is matched from the root down, so "UI Root (2D)/Camera" finds only a Camera
	/// directly under that root.
	/// </summary>
	public static GameObject getUIRootGo { get { return GameObject.Find("UI Root (2D)"); } }

	public static GameObject getUIRootCamera { get { return GameObject.Find("UI Root (2D)/Camera"); } }

	public static GameObject getAnchorUIGo { get { return GameObject.Find("UI Root (2D)/Camera/Anchor"); } }

	public static GameObject getMainUIGo { get { return GameObject.Find("UI Root (2D)/Camera/Anchor/mainUI"); } }

	public static GameObject getWindowUIGo { get { return GameObject.Find("UI Root (2D)/Camera/Anchor/windowUI"); } }

	public static GameObject getTopLeftGo { get { return MainPanel.topLeft; } }

	public static GameObject getTopRightGo { get { return MainPanel.topRight; } }

	public static GameObject getBottomMiddleGo { get { return MainPanel.bottomMiddle; } }

	public static GameObject getSkillGo { get { return GameObject.Find("SkillIconPanel"); } }

	public static GameObject getTaskTrackGo { get { return GameObject.Find("taskTrack"); } }

	public static GameObject getTaskTraceArrawGo { get { return GameObject.Find("taskTraceArraw"); } }

	public static GameObject getMapGo { get { return GameObject.Find("map"); } }

	public static GameObject getThingGo { get { return GameObject.Find("Thing"); } }

	public static GameObject getMainCamera { get { return GameObject.Find("Main Camera"); } }
}
