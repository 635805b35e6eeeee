/*
 * A window for one activity category, created on demand and held in a static field. OnStart sets
 * type to 2 before the base setup runs, because the base OnStart sends type with its panel-info
 * request.
 */
using UnityEngine;
using AssemblyCSharp;

//合服活动
public class CombineSAWindow : ServingActivityBaseWindow
{
    private static CombineSAWindow instance;

    protected override void OnStart()
    {
        instance = this;
        type = 2;
        base.OnStart();
    }

    /// <summary>
    /// Creates a new GameObject with this component on the first call, and returns the stored
    /// instance on later calls.
    /// </summary>
    public static CombineSAWindow getInstance()
    {
        if (instance == null)
        {
            instance = new GameObject("combineServerActivity").AddComponent<CombineSAWindow>();
        }
        return instance;
    }

    /// <summary>
    /// Only checks whether the static reference has been set.
    /// </summary>
    public static bool isOpen()
    {
        return instance != null;
    }
}
