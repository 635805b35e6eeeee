// The project's own holder of the config tables: loads one JSON file per table and the key=value text file for LanUtil.
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	public class ConfigManager
	{
		/// <summary>
		/// Every table the game reads, each shipped as configs/NAME.json in the resources folder
		/// that UrlManager.GetConfigPath names.
		/// </summary>
		public static string[] CONFIG_NAMES = new string[] {
			"SpanLadder", "achievement", "activity", "artifact", "auction", "bodily", "boss", "brother", "brother_task",
			"buff", "dailyTask", "effect", "equipProperty", "extra_task", "faction", "factionActivity", "factionSkill",
			"fashion", "fightSoul", "filterMaps", "firstTips", "fuben", "functionNotice", "godRing", "heart", "hunter",
			"item", "itemGiftbag", "keepsakeproperties", "level", "magic_appliances", "marryconsumetool", "masterpiece",
			"moduleName", "monster_skill", "mount", "newGuard", "newbie", "npc_shop", "payRate", "payRate_appstore",
			"pet", "petEvolution", "petGrowUp", "petSkill", "petSoul", "pifeng", "player_skill", "prop", "rankHang",
			"robot", "routine", "scene", "scene_task", "sdkContact", "selfDelivery", "servingActivity",
			"seven_script_rank", "soulweapon", "spoor", "suppress", "talisman", "taskModel", "taskTalk", "tips",
			"topRightIcon", "towardsWelkin", "treasure", "treasureHunt", "trial", "truck", "updateResourceReward", "vip",
			"wing", "wing_illusion", "zhanfa", "zhanyao_fuben"
		};

		/// <summary>
		/// The key=value text file that LanUtil reads, beside the tables.
		/// </summary>
		public static string LANGUAGE_FILE = "language.txt";

		private static ConfigManager instance = null;

		private Dictionary<string, Dictionary<string, object>> configs = new Dictionary<string, Dictionary<string, object>> ();
		private int leftCount = 0;
		private System.Action onComplete = null;

		public static ConfigManager getInstance ()
		{
			if (instance == null) {
				instance = new ConfigManager ();
			}
			return instance;
		}

		/// <summary>
		/// The parsed table, or null when it is not loaded (or its file was missing).
		/// </summary>
		public Dictionary<string, object> getMiniJson (string name)
		{
			Dictionary<string, object> config;
			configs.TryGetValue (name, out config);
			return config;
		}

		/// <summary>
		/// Loads every table and the LanUtil text through LoadManager, from the paths
		/// UrlManager.GetConfigPath gives. LoadManager checks its requests in OnFrame, so frames must
		/// run until complete is called, once, after the last file (a file that fails to load is
		/// logged and left out).
		/// </summary>
		public void loadConfigs (System.Action complete)
		{
			onComplete = complete;
			leftCount = CONFIG_NAMES.Length + 1;
			LoadManager.getInstance ().LoadTxt (UrlManager.GetConfigPath (LANGUAGE_FILE), onLanguageLoaded, null, onLoadError);
			for (int i = 0; i < CONFIG_NAMES.Length; i++) {
				LoadManager.getInstance ().LoadJson (UrlManager.GetConfigPath (CONFIG_NAMES [i] + ".json"), onConfigLoaded, CONFIG_NAMES [i], onLoadError);
			}
		}

		private void onLanguageLoaded (LoadParam param)
		{
			LanUtil.setData (param.text);
			countDown ();
		}

		private void onConfigLoaded (LoadParam param)
		{
			string name = (string)param.customParam;
			Dictionary<string, object> config = MiniJSON.Json.Deserialize (param.text) as Dictionary<string, object>;
			if (config == null) {
				Debug.LogError ("config " + name + " is not a JSON object: " + param.url);
			} else {
				configs [name] = config;
			}
			countDown ();
		}

		private void onLoadError (LoadRequest request)
		{
			Debug.LogError ("config load error: " + request.requestURl);
			countDown ();
		}

		private void countDown ()
		{
			leftCount--;
			if (leftCount == 0) {
				if (onComplete != null)
					onComplete ();
			}
		}
	}
}
