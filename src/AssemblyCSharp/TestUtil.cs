/*
 * Routes a debug command string to one of a few diagnostic actions: printing task state, showing
 * the frame-rate panel, logging stray root objects, turning on download printing, or opening a
 * test UI.
 */
using System;


namespace AssemblyCSharp
{
	public class TestUtil
	{
		public static void task(){
			TaskPanel.instance.print ();
			TaskControl.getInstance ().print ();
		}
		
		public static void debugPanel(){
			FpsPanel.getInstance ().showWindow ();
			// Adds a UIPanel component to the panel's object and gives it depth 200, so it sorts
			// above panels with lower depth.
			FpsPanel.getInstance ().gameObject.AddComponent<UIPanel> ().depth = 200;
		}

		public static void debug(string type)
		{
			// A type string that matches no case does nothing.
			switch(type)
			{
			case "task":
				task();
				break;
			case "debugpanel":
				debugPanel();
				break;
			case "debug":
				testBug();
				break;
			case "download":
				HttpHelper.isPrint = true;
				break;
            case "tree":
                UICreate.create<TestUI>(DataUtils.getTopLeftGo, 0, 0, 0);
                break;
			}
		}

		private static void testBug(){
			UnityEngine.Object[] all = UnityEngine.Object.FindObjectsOfType(typeof(UnityEngine.GameObject));
			for (int i = 0; i < all.Length; i++)
			{
				UnityEngine.GameObject go = all[i] as UnityEngine.GameObject;
				// Logs only active root objects other than the map, thing and UI roots and the two
				// excluded names; the first child's name is added to help identify each one.
				if(go!=null && go.activeSelf && go!=DataUtils.getMapGo && go!=DataUtils.getThingGo && go!= DataUtils.getUIRootGo 
					&& go.name!="camRoot" && go.transform.parent==null && go.name!="New Game Object" )
				{
					if(go.transform.childCount>0)
						NGUIDebug.Log(go.name+" parent is null  child 0:"+go.transform.GetChild(0).name);
					else
						NGUIDebug.Log(go.name+" parent is null");
				}
			}
		}
	}
}
