/*
 * Test screen that registers two callbacks on the default FrameTimerManager, each counting its own
 * calls. OnGUI draws the screen size and both counts, and its buttons only display those counts.
 */
using UnityEngine;
using System.Collections;

public class Gui_test : MonoBehaviour
{
    private string str;
    void Start()
    {
        str = "please click button";

        ArrayList list = new ArrayList();
        list.Add("aaa");
        list.Add("bbb");

        FrameTimerManager.getTimer("default").add(1, -1, onTick);
        FrameTimerManager.getInstance("default").add(1, -1, onTick2, null, -1);
    }

    void Update()
    {

    }

    private int count = 0;
    private void onTick()
    {
	    count++;
    }
    private int count2 = 0;
    private void onTick2()
    {
        count2++;
    }
    
    void OnGUI()
    {
        GUI.Label(new Rect(100, 10, 200, 30), str);

        GUI.Label(new Rect(100, 40, 100, 30), "当前屏幕宽:" + Screen.width);
        GUI.Label(new Rect(100, 80, 100, 30), "当前屏幕高:" + Screen.height);

        if (GUI.Button(new Rect(100, 120, 100, 60), "帧频计时:" + count2))
        {
        }

        // count is driven by onTick through getTimer, and count2 by onTick2 through getInstance.
        if (GUI.Button(new Rect(100, 250, 100, 60), "时间计时:" + count))
        {
        }
    }
}
