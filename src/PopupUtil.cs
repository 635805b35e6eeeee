using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Stacks the open windows: each shown window gets a panel of its own under the window layer, a
/// new depth above everything before it and a z in front of the last one; a modal window gets the
/// shared dark background right behind it. z is the depth counter (15 with no window open).
/// </summary>
public class PopupUtil
{
	public const int BASE_DEPTH = 15;
	private const int Z_STEP = 50;

	public static int z = BASE_DEPTH;
	public static int openNum = 0;
	public static List<object> openWinNameList = new List<object> ();

	private static UISprite transparentBg;
	private static UIPanel transparentPanel;
	private static float bgAlpha = 0.5f;
	private static float bgZ = 0f;

	public static int getNewDepth ()
	{
		return ++z;
	}

	public static void show (GameObject go)
	{
		if (go == null)
			return;
		GameObject root = DataUtils.getWindowUIGo;
		Transform holder = go.transform.parent;
		if (holder == null || (root != null && holder == root.transform)) {
			GameObject panelGo = new GameObject (go.name + "Panel");
			if (root != null) {
				panelGo.layer = root.layer;
				panelGo.transform.parent = root.transform;
			}
			panelGo.transform.localScale = Vector3.one;
			panelGo.transform.localPosition = Vector3.zero;
			panelGo.AddComponent<UIPanel> ();
			// the window's panel takes the presses around the window (callers size or turn off this collider)
			panelGo.AddComponent<BoxCollider> ();
			go.layer = panelGo.layer;
			go.transform.parent = panelGo.transform;
			go.transform.localScale = Vector3.one;
			holder = panelGo.transform;
		}
		holder.gameObject.SetActive (true);
		go.SetActive (true);

		openWinNameList.Remove (go);
		openWinNameList.Add (go);
		openNum = openWinNameList.Count;

		Popup popup = go.GetComponent<Popup> ();
		if (popup != null && popup.isModel)
			showTransparentBg (-openNum * Z_STEP + Z_STEP / 2, true);

		UIPanel panel = holder.GetComponent<UIPanel> ();
		if (panel != null)
			panel.depth = getNewDepth ();
		if (popup != null)
			popup.z = -openNum * Z_STEP;
	}

	/// <summary>
	/// A disposed window goes with its panel and its ModuleConfig entry is built anew next time;
	/// otherwise it is only hidden. The background then follows the window now on top.
	/// </summary>
	public static void close (GameObject go, bool isDispose = true)
	{
		if (go == null)
			return;
		openWinNameList.Remove (go);
		openNum = openWinNameList.Count;

		Transform holder = go.transform.parent;
		bool ownPanel = holder != null && holder.GetComponent<UIPanel> () != null
			&& (DataUtils.getWindowUIGo == null || holder != DataUtils.getWindowUIGo.transform);
		if (isDispose) {
			ModuleConfig.getInstance ().removeModule (go.name);
			Object.Destroy (ownPanel ? holder.gameObject : go);
		} else {
			(ownPanel ? holder.gameObject : go).SetActive (false);
		}

		Popup top = openNum > 0 ? (openWinNameList [openNum - 1] as GameObject).GetComponent<Popup> () : null;
		if (top != null && top.isModel)
			showTransparentBg (top.z + Z_STEP / 2, true);
		else
			hideBg ();
		if (openNum == 0)
			z = BASE_DEPTH;
	}

	/// <summary>
	/// Closes every open window at once, without the shrink tween.
	/// </summary>
	public static void closeAllWin ()
	{
		List<object> wins = new List<object> (openWinNameList);
		for (int i = wins.Count - 1; i >= 0; i--) {
			GameObject go = wins [i] as GameObject;
			if (go == null) {
				openWinNameList.Remove (wins [i]);
				continue;
			}
			Popup popup = go.GetComponent<Popup> ();
			if (popup != null) {
				popup.targetPos = Vector3.zero;
				popup.destroy ();
			} else {
				close (go, true);
			}
		}
		openWinNameList.Clear ();
		openNum = 0;
		hideBg ();
	}

	/// <summary>
	/// The dark background over the screen at z, catching every click behind it.
	/// </summary>
	public static void showTransparentBg (int bgz, bool isShow)
	{
		if (!isShow) {
			hideBg ();
			return;
		}
		if (transparentBg == null) {
			GameObject root = DataUtils.getWindowUIGo;
			if (root == null)
				return;
			GameObject go = new GameObject ("transparentBgPanel");
			go.layer = root.layer;
			go.transform.parent = root.transform;
			go.transform.localScale = Vector3.one;
			transparentPanel = go.AddComponent<UIPanel> ();
			transparentBg = UICreate.createUISprite (go, "black_bg", 0f, 0f, null, MyUISettings.atlas);
			transparentBg.name = "transparentBg";
			transparentBg.type = UIBasicSprite.Type.Sliced;
			transparentBg.pivot = UIWidget.Pivot.Center;
			transparentBg.depth = 0;
			transparentBg.SetDimensions ((int)GlobalVar.fullScreenWidth + 200, (int)GlobalVar.fullScreenHeight + 200);
			transparentBg.transform.localPosition = Vector3.zero;
			BoxCollider box = go.AddComponent<BoxCollider> ();
			box.size = new Vector3 (GlobalVar.fullScreenWidth + 200, GlobalVar.fullScreenHeight + 200, 0);
		}
		transparentBg.alpha = bgAlpha;
		transparentPanel.depth = getNewDepth ();
		transparentPanel.gameObject.SetActive (true);
		SetTransparentBgZ (bgz);
	}

	public static void SetTransparentBgZ (float bgz)
	{
		bgZ = bgz;
		if (transparentPanel != null)
			transparentPanel.transform.localPosition = new Vector3 (0, 0, bgz);
	}

	public static void SetTransparentBgAlpha (float alpha)
	{
		bgAlpha = alpha;
		if (transparentBg != null)
			transparentBg.alpha = alpha;
	}

	public static void hideBg ()
	{
		if (transparentPanel != null)
			transparentPanel.gameObject.SetActive (false);
	}

	/// <summary>
	/// z of the dark background, for things that must sit on it.
	/// </summary>
	public static float lastGayZ ()
	{
		return bgZ;
	}
}
