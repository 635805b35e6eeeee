using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// The main screen's bookkeeping: which functions are opened (moduleName.json gates them), which
	/// windows hide the main panel, which bottom-bar window is open, the main screen's icons and its
	/// tween times, and the version's function switches.
	/// </summary>
	public class MainWinUtil
	{
		public enum FunctionType
		{
			compound = 0
		}

		// Function switches of this version; every function is on.
		public static bool isOpenCharge = true;
		public static bool isOpenPiFeng = true;
		public static bool isOpenSpoor = true;
		public static bool isOpenMasterpiece = true;
		public static bool isOpenSoulWeapon = true;
		public static bool isOpenMonsterTower = true;
		public static bool isOpenInstrument = true;
		public static bool isOpenGodRing = true;
		public static bool isOpenTalisman = true;
		public static bool isOpenStrength = true;
		public static bool isOpenSecretTreasure = true;
		public static bool isOpenMountEquip = true;
		public static bool isOpenHeart = true;
		public static bool isOpenFund = true;
		public static bool isOpenFightSoul = true;
		public static bool isOpenEvolution = true;
		public static bool isOpenTreasureHunt = true;
		public static bool isOpenMail = true;
		public static bool isOpenDragonDen = true;
		public static bool isOpenArtifact = true;
		public static bool isOPenMountainKing = true;
		public static bool isOPenFourMagic = true;
		public static bool isOpenTreasure = true;
		public static bool isOpenRank = true;
		public static bool isOpenLoveGift = true;
		public static bool isOpenFiveElements = true;
		public static bool isOpenCaptureJewel = true;
		public static bool isOpenBuryGod = true;
		public static bool isOpenAntDenScript = true;
		public static bool isOPensFaeries = true;
		public static bool isOpenWingIllusion = true;
		public static bool isOpenRebate = true;
		public static bool isOpenPeakVS = true;
		public static bool isOpenMallGift = true;
		public static bool isOpenGameBox = true;
		public static bool isOpenFristCharge = true;
		public static bool isOpenFactionVS = true;

		public static bool isInServingActivityPeriod = false;
		public static bool isFirstInit = false;

		public static float flashShowTime = 0.5f;
		public static float flashHideTime = 0.5f;
		public static float newIconShowTime = 0.5f;
		public static float showWinTime = 0.3f;

		public static float lastClickTime = 0f;
		public static float startTime = 0f;
		public static int mainUIDepth = 0;

		public static string windowName = "";
		public static string preWindowName = "";
		public static string currentCloseingWindowName = "";
		public static Vector3 lastScaleTargetPos = Vector3.zero;

		/// <summary>
		/// Windows of the bottom bar (ExpPanel) and its two sub-menus; only one of them is open at a
		/// time, and they grow from and shrink back to the bar's icons.
		/// </summary>
		private static List<string> expPanelNames = new List<string> {
			"playerInfo", "pack", "equipintensify", "cutePet", "faction", "Mall", "ranking", "achievement",
			"auction", "friend", "TalismanUpgrade", "Artifact", "Masterpiece", "Heart", "Spoor", "GodRing",
			"SoulWeapon", "MagicAppliances", "FightSoul", "PiFeng"
		};

		private static List<string> openedFunctions = new List<string> ();
		private static List<string> iconPanelList = new List<string> ();
		private static List<string> openedPanels = new List<string> ();

		public static float fullScreenWidth {
			get { return GlobalVar.fullScreenWidth; }
		}

		public static float fullScreenHeight {
			get { return GlobalVar.fullScreenHeight; }
		}

		public static Dictionary<string, object> GetModuleConfig ()
		{
			return ConfigManager.getInstance ().getMiniJson ("moduleName");
		}

		public static void OpenFunction (string module, bool isOpen = true)
		{
			if (string.IsNullOrEmpty (module))
				return;
			if (isOpen) {
				if (!openedFunctions.Contains (module))
					openedFunctions.Add (module);
			} else {
				openedFunctions.Remove (module);
			}
		}

		public static void openAllModule ()
		{
			Dictionary<string, object> config = GetModuleConfig ();
			if (config == null)
				return;
			foreach (string module in config.Keys)
				OpenFunction (module, true);
		}

		/// <summary>
		/// A module listed in moduleName.json is open once OpenFunction opened it; one not listed
		/// there has no gate. With showTip, a closed module shows its tip (entry index 1).
		/// </summary>
		public static bool IsOpenedFunction (string module, bool showTip = true)
		{
			if (string.IsNullOrEmpty (module))
				return false;
			if (openedFunctions.Contains (module))
				return true;
			Dictionary<string, object> config = GetModuleConfig ();
			if (config == null || !config.ContainsKey (module))
				return true;
			if (showTip) {
				string tip = JsonUtil.getString (config, module + ".1");
				if (!string.IsNullOrEmpty (tip))
					OperateAlert.getInstance ().show (tip);
			}
			return false;
		}

		/// <summary>
		/// A link "module_index" jumps to its window when the module is known and opened.
		/// </summary>
		public static bool IsCanJump (string url)
		{
			if (string.IsNullOrEmpty (url))
				return false;
			string module = url.Split ('_') [0];
			Dictionary<string, object> config = GetModuleConfig ();
			if (config == null || !config.ContainsKey (module))
				return false;
			return IsOpenedFunction (module, true);
		}

		public static bool isContainExpPanel (string name)
		{
			return expPanelNames.Contains (name) || ButtonList.isContain (name);
		}

		public static void AddPanel (string name)
		{
			if (!openedPanels.Contains (name))
				openedPanels.Add (name);
		}

		/// <summary>
		/// A closed window leaves the bottom-bar bookkeeping, so the next one does not try to close
		/// it again.
		/// </summary>
		public static void closeWin (string name)
		{
			openedPanels.Remove (name);
			if (windowName == name)
				windowName = "";
			if (preWindowName == name)
				preWindowName = "";
		}

		public static bool isContainIconPanel (string name)
		{
			return iconPanelList.Contains (name);
		}

		public static void AddIconPanel (string name)
		{
			if (!iconPanelList.Contains (name))
				iconPanelList.Add (name);
		}

		/// <summary>
		/// When the last window that hid the main panel goes, the main panel shows again.
		/// </summary>
		public static void removeIcon (string name)
		{
			if (!iconPanelList.Remove (name))
				return;
			if (iconPanelList.Count == 0)
				AppFacade.getInstance ().SendNotification ("hideAllMainPanel", 1);
		}

		public static int getMainPanelNextDepth ()
		{
			return ++mainUIDepth;
		}

		/// <summary>
		/// Scale that fits a w by h design into the screen: the smaller ratio keeps all of it in
		/// view, the larger fills the screen. 1136x640 on 960x640 fits at 0.845.
		/// </summary>
		public static float calWinScale (float w, float h, bool fit, float screenW, float screenH)
		{
			float sx = screenW / w;
			float sy = screenH / h;
			return fit ? Mathf.Min (sx, sy) : Mathf.Max (sx, sy);
		}

		/// <summary>
		/// Where go sits in the window layer, the point a window opened from it grows from.
		/// </summary>
		public static MyVector getGoPosInWindow (GameObject go)
		{
			GameObject windowUI = DataUtils.getWindowUIGo;
			if (go == null || windowUI == null)
				return new MyVector (Vector3.zero);
			return new MyVector (windowUI.transform.InverseTransformPoint (go.transform.position));
		}

		public static bool canSelected (ThingData data)
		{
			return data != null && data.canSelect;
		}

		/// <summary>
		/// Only the scenes 10100 and 60100 ship with the base package; while the background resource
		/// download is not over, a portal to any other scene opens the download window instead.
		/// </summary>
		public static bool isNeedToLoadNewResources (ExitEffect exit)
		{
			if (AutoUpdateUtil.isUpdatingBgOver || AutoUpdateUtil.isIgnoreUpdateBgResource)
				return false;
			ExitData target = exit == null ? null : exit.data as ExitData;
			if (target == null)
				return false;
			int scene = MapUtil.getSceneSrc (target.sceneId);
			if (scene == 10100 || scene == 60100)
				return false;
			AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("updateResourceBg", 0, ModuleParam.ACTION_OPEN));
			return true;
		}

		public static CustomInlayButton getInlayIcon (GameObject parent, string name, string normal, string select, string disable, int w, int h, int x, int y, bool needBold)
		{
			CustomInlayButton icon = UICreate.createCustomInlayButton (parent, name, normal, select, disable, x, y, null, "MyUISettings", needBold);
			icon.setSize (w, h);
			return icon;
		}

		public static CustomButton getIcon (GameObject parent, string name, string normal, string click, string disable, int size)
		{
			return UICreate.createCustomButton (parent, name, normal, click, disable, 0, 0, size, size);
		}
	}
}
