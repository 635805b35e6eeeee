using System.Reflection;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Keeps the player's settings (VoData). They are read back from the player prefs when first
	/// asked for, and save writes them there again, one pref per setting.
	/// </summary>
	public class SettingData
	{
		private const string PREFIX = "setting.";
		private static SettingData instance;

		public SettingVO VoData = new SettingVO ();

		public static SettingData getInstance ()
		{
			if (instance == null) {
				instance = new SettingData ();
				instance.load ();
			}
			return instance;
		}

		private void load ()
		{
			foreach (FieldInfo f in typeof(SettingVO).GetFields (BindingFlags.Public | BindingFlags.Instance)) {
				string key = PREFIX + f.Name;
				if (!PlayerPrefs.HasKey (key))
					continue;
				if (f.FieldType == typeof(bool))
					f.SetValue (VoData, PlayerPrefs.GetInt (key) == 1);
				else if (f.FieldType == typeof(float))
					f.SetValue (VoData, PlayerPrefs.GetFloat (key));
			}
		}

		public void save ()
		{
			foreach (FieldInfo f in typeof(SettingVO).GetFields (BindingFlags.Public | BindingFlags.Instance)) {
				string key = PREFIX + f.Name;
				if (f.FieldType == typeof(bool))
					PlayerPrefs.SetInt (key, (bool)f.GetValue (VoData) ? 1 : 0);
				else if (f.FieldType == typeof(float))
					PlayerPrefs.SetFloat (key, (float)f.GetValue (VoData));
			}
			PlayerPrefs.Save ();
		}
	}
}
