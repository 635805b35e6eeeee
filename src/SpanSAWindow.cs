using UnityEngine;
using AssemblyCSharp;

//跨服活动
public class SpanSAWindow : ServingActivityBaseWindow
{
    /// <summary>
    /// Set in OnStart with type 3.
    /// </summary>
    private static SpanSAWindow instance;

    protected override void OnStart()
    {
        instance = this;
        type = 3;
        base.OnStart();
    }

    /// <summary>
    /// Creates the cross-server window on a new GameObject when none exists.
    /// </summary>
    public static SpanSAWindow getInstance()
    {
        if (instance == null)
        {
            instance = new GameObject("spanServerActivity").AddComponent<SpanSAWindow>();
        }
        return instance;
    }

    public static bool isOpen()
    {
        return instance != null;
    }
}
