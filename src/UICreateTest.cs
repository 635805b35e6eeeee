/*
 * Builds a test list UI once and then tracks left clicks. On the first Update it creates a list
 * under the main UI object with five identical string rows and attaches an empty selection
 * handler. On every Update it stores the world point under a left mouse click in v0. Start runs
 * Style.init and unlocks the cursor before any of this.
 */
using System.Collections.Generic;
using UnityEngine;

public class UICreateTest : MonoBehaviour
{
    private float lastTime;

    private UnityEngine.GameObject lineGO;

    private LineRenderer lineRenderer;

    private Vector3 v0;
    private Vector3 v1;

    private float t;

    bool button = false;


    public float exsistTime = 2.0f;

    bool exsisted = false;

    int lineLength = 2;
    // Use this for initialization
    void Start()
    {
        Style.init();
        Screen.lockCursor = false;
    }

    private string method(int c,string d)
    {
        return c + d;
    }

    delegate string deleMethod(int a,string b);

    /// <summary>
    /// Calls the delegate with fixed arguments and appends str. With method as m, test(method, "x")
    /// gives "1aaa" + "x" = "1aaax".
    /// </summary>
    private string test(deleMethod m, string str)
    {
        return m(1, "aaa") + str;
    }

    void Update()
    {

        // button is a run-once flag: the list is built on the first frame only, because nothing
        // here sets it back to false.
        if (!button)
        {
            UnityEngine.GameObject down = DataUtils.getMainUIGo;
            List list = UICreate.createList(down);
            list.setCell<ListCell>();
            List<object> datas = new List<object>();
            for (int i = 0; i < 5; i++)
                datas.Add("List Option ");

            list.setListData(datas);
            list.onSelectionChange = new List.OnSelectionChange(OnSelectionChange);


            button = true;
        }


        // t starts at 0, so this first passes after five real seconds. d equals the same
        // difference, so the inner test passes too and t moves 10000 seconds ahead, keeping this
        // block off for that long.
        if (Time.realtimeSinceStartup - t > 5.0f)
        {
            float c = (Time.realtimeSinceStartup - t) % 5.0f;
            float d = Time.realtimeSinceStartup - t;

            if (d > 5.0f)
            {
                t = Time.realtimeSinceStartup + 10000;
            }
        }


        //按下鼠标按键
        if (Input.GetMouseButtonDown(0))
        {
            //把鼠标点击的屏幕坐标点转化为世界坐标并储存于ray变量中
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            //判定ray是否照射到某碰撞体上，out是ray参数类型的一种
            RaycastHit hit;
            // v0 changes only when the ray hits a collider; a click on empty space keeps the
            // previous point.
            if (Physics.Raycast(ray, out hit))
            {
                //hit为ray碰撞物体的信息
                //获取hit.point （碰撞坐标点）
                v0 = hit.point;
            }
        }
    }

    void OnSelectionChange(int index, Component c)
    {
    }

    void DoRender()
    {
    }
}
