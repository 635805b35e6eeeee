/*
 * A window for one activity category, created on demand and held in a static field. OnStart sets
 * type to 1 before base.OnStart, which picks the title and sends the panel-info request with it.
 */
using UnityEngine;
using AssemblyCSharp;


//开服活动
public class OpenSAWindow : ServingActivityBaseWindow
{
    private static OpenSAWindow instance;

    protected override void OnStart()
    {
        instance = this;

        type = 1;
        base.OnStart();
    }

    /// <summary>
    /// Creates a GameObject with this component on the first call, and returns the stored instance
    /// on later calls.
    /// </summary>
    public static OpenSAWindow getInstance()
    {
        if (instance == null)
        {
            instance = new GameObject("openServerActivity").AddComponent<OpenSAWindow>();
        }
        return instance;
    }

    public static bool isOpen()
    {
        return instance != null;
    }
}
