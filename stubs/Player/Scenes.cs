// Part of the Player (the engine's part): what each scene the game loads holds. There are no scene
// files; each scene gets only the objects and components the game's code finds there (by
// GameObject.Find, GetComponent and the fields the scene sets on its components). As in a scene
// file, the game's components and their fields are named: a class not in the build is reported
// and left out.
using System;
using System.Reflection;
using UnityEngine;

namespace Player
{
	public static class Scenes
	{
		public static void Load (string level)
		{
			Debug.Log ("player: scene " + level);
			switch (level) {
			case "SDKLogo":
				SDKLogoScene ();
				break;
			case "AutoUpdate":
				AutoUpdateScene ();
				break;
			case "GameLogin":
				GameLoginScene ();
				break;
			case "test":
				MainScene ();
				break;
			default:
				Debug.LogWarning ("player: no scene " + level);
				break;
			}
		}

		// a component of the game's code, by its class name
		static Component Add (GameObject go, string className)
		{
			Type type = typeof (ServerConfig).Assembly.GetType (className);
			if (type == null) {
				Debug.LogError ("player: " + className + " is not in the build; " + go.name + " goes without it");
				return null;
			}
			return go.AddComponent (type);
		}

		// a field the scene sets on a component
		static void Set (Component c, string field, object value)
		{
			if (c == null)
				return;
			FieldInfo f = c.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (f != null)
				f.SetValue (c, value);
		}

		static GameObject Child (GameObject parent, string name)
		{
			GameObject go = new GameObject (name);
			if (parent != null) {
				go.transform.parent = parent.transform;
				go.layer = parent.layer;
			}
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;
			return go;
		}

		// a root with a UI camera and its anchor: ROOT/Camera/Anchor
		static GameObject UIRoot (string name)
		{
			GameObject root = Child (null, name);
			root.layer = 8;
			GameObject camera = Child (root, "Camera");
			camera.AddComponent<Camera> ();
			camera.AddComponent<UICamera> ();
			return Child (camera, "Anchor");
		}

		// the logo: the camera SDKLogo finds, and SDKLogo itself
		static void SDKLogoScene ()
		{
			Child (null, "Camera").AddComponent<Camera> ();
			Add (Child (null, "SDKLogo"), "SDKLogo");
		}

		// the update: its root holds the update's widgets (autoUpdateDll), UpdateApk and AutoUpdate
		static void AutoUpdateScene ()
		{
			GameObject anchor = UIRoot ("AutoUpdate");
			GameObject root = anchor.transform.parent.parent.gameObject;
			Component dll = Add (root, "autoUpdateDll");
			Set (dll, "progressBar", Child (anchor, "progressBar").AddComponent<UISlider> ());
			Set (dll, "proLabel", Child (anchor, "proLabel").AddComponent<UILabel> ());
			Set (dll, "currentLoadingLabel", Child (anchor, "currentLoadingLabel").AddComponent<UILabel> ());
			Add (root, "UpdateApk");
			Add (root, "AutoUpdate");
		}

		// the login: the panel with ServerProxy, the login panel and its tip, and the server list
		// (inactive until the sign-in) with its settings (GameServerDll)
		static void GameLoginScene ()
		{
			GameObject anchor = UIRoot ("UI Root (2D)");
			GameObject panel = Child (anchor, "Panel");
			Add (panel, "ServerProxy");
			GameObject loginPanel = Child (panel, "loginPanel");
			Add (loginPanel, "Loginregister");
			GameObject tipLbl = Child (panel, "tipLbl");
			tipLbl.AddComponent<UILabel> ();
			GameObject rolePanel = Child (panel, "rolePanel");
			rolePanel.SetActive (false);

			GameObject list = Child (panel, "serverListpanel2");
			list.SetActive (false);
			GameObject serverList = Child (list, "serverList");
			GameObject btnStart = Child (serverList, "btnStart");
			GameObject btnBack = Child (list, "btnBack");
			UISprite start = btnStart.AddComponent<UISprite> ();
			start.spriteName = "start";
			UISprite back = btnBack.AddComponent<UISprite> ();
			back.spriteName = "back";
			Component dll = Add (list, "GameServerDll");
			Set (dll, "loginPanel", loginPanel);
			Set (dll, "rolePanel", rolePanel);
			Set (dll, "tipLbl", tipLbl);
			Set (dll, "btnStart", start);
			Set (dll, "btnBack", back);
			Add (list, "ServerList");
		}

		// the main scene: the UI's main and window layers, the scene camera (tagged MainCamera, which
		// Camera.main finds; orthographic, looking along +y straight onto the ground, the x-z plane, from
		// the side the things' bodies stand on, -y, as their roots are turned 180 degrees about z: a
		// screen point's ray falls onto the ground point under it), the map and things
		// layers, and GameLoader with the debug keys (KeyBorad) beside it
		static void MainScene ()
		{
			GameObject anchor = UIRoot ("UI Root (2D)");
			Child (anchor, "mainUI");
			Child (anchor, "windowUI");
			GameObject camera = Child (null, "Main Camera");
			camera.tag = "MainCamera";
			camera.AddComponent<Camera> ().orthographic = true;
			camera.transform.position = new Vector3 (0f, -1000f, 0f);
			camera.transform.rotation = Quaternion.Euler (-90f, 0f, 0f);
			Child (null, "map");
			Child (null, "Thing");
			GameObject loader = Child (null, "GameLoader");
			Add (loader, "GameLoader");
			Add (loader, "KeyBorad");
		}
	}
}
