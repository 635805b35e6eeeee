/*
 * A window for one activity category, created on demand and held in a static field. OnStart sets
 * type to 4 before base.OnStart, which uses it for the title and the panel-info request.
 */
using UnityEngine;
using AssemblyCSharp;

//日常活动
public class DailySAWindow : ServingActivityBaseWindow
{
	private static DailySAWindow instance;

    protected override void OnStart()
    {
        instance = this;
        type = 4;
        base.OnStart();
    }

	/// <summary>
	/// Creates the GameObject and component on the first call, and reuses the stored instance after
	/// that.
	/// </summary>
	public static DailySAWindow getInstance() {
		if(instance == null) {
			instance = new GameObject("dailyServerActivity").AddComponent<DailySAWindow>();
		}
		return instance;
	}

	public static bool isOpen() {
		return instance != null;
	}
}
