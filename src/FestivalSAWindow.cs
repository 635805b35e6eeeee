/*
 * A window for one activity category, created on demand and held in a static field. OnStart sets
 * type to 5 before base.OnStart, which uses it for the title and the panel-info request.
 */
using UnityEngine;
using AssemblyCSharp;

//节日活动
public class FestivalSAWindow : ServingActivityBaseWindow
{
	private static FestivalSAWindow instance;

    protected override void OnStart()
    {
        instance = this;
        type = 5;
        base.OnStart();
    }

	/// <summary>
	/// Creates the GameObject and component on the first call, and reuses the stored instance after
	/// that.
	/// </summary>
	public static FestivalSAWindow getInstance() {
		if(instance == null) {
			instance = new GameObject("festivalServerActivity").AddComponent<FestivalSAWindow>();
		}
		return instance;
	}

	public static bool isOpen() {
		return instance != null;
	}
}
