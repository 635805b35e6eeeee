/*
 * Floating on-screen joystick. Start builds the thumb and base sprites and a nearly invisible
 * touch box whose presses call OnPress. While pressed, Update follows the pointer, plants the base
 * under the first point, keeps the thumb near it, and publishes the offset in the static position,
 * zeroing each axis that lies inside deadZone. Release calls ResetJoystick, which recenters the
 * sprites, clears position and isLocation, and may stop the player. The newbie guide raises the
 * panel depth to 200, and a press then removes the guide.
 */
using AssemblyCSharp;
using System;
using UnityEngine;

public class Joystick : MonoBehaviour
{
    public Vector2 deadZone = Vector2.zero;
    public bool normalize = false;// 不通过超出方框的拉动把推力度波动调整到最大
    public int radius = 100; // 摇杆背景半径为100；

    /// <summary>
    /// Divisor for the published offset: 95 along one axis gives 1. Points within radius 100 are
    /// not clamped, so values up to about 1.05 can occur.
    /// </summary>
    private int halfTouchArea = 95;
    private int fingerId = 0;
    private bool shouldLatchFinger = false;
    private Vector2 mousePosition = Vector2.zero;
    private float scale;
    private Vector2 pointVec2 = Vector2.zero;

    private const float OFFSET_P = 100f;

    public static Joystick instance;

    public UISprite gui;
    public UISprite bg;

    public UIEventListener.BoolDelegate onClick;

    static bool ga;

    private float bgX = 0f;

    private float bgY = 0f;

    public static Vector2 position;

    private void Start()
    {
        scale = GlobalVar.scaleRatio;
        gameObject.name = "joystick";
        gameObject.AddComponent<UIPanel>().depth = 1;
        transform.localPosition = new Vector3(OFFSET_P, OFFSET_P, 0);

        gui = UICreate.createUISprite(gameObject, "joystick_notouch", 70, 20);
        gui.name = "joystick_touch";

        bg = UICreate.createUISprite(gameObject, "joystick_dead", 0, 0);
        bg.gameObject.SetActive(false);

        UISprite bgBox = UICreate.createUISprite(gameObject, "black_bg");
        bgBox.SetDimensions(5, 5);
        bgBox.alpha = 0.01f;
        BoxCollider bc = bgBox.gameObject.AddComponent<BoxCollider>();
        // The collider, not the 5x5 sprite, defines the touch area: 250 times the scale ratio per
        // side.
        bc.size = new Vector3(250 * scale, 250 * scale, 1);

        UIEventListener listener = UIEventListener.Get(bgBox.gameObject);
        listener.onPress += OnPress;
        // onClick is added with the value it has at Start, so a delegate assigned later is not
        // called.
        listener.onPress += onClick;

        instance = this;
    }

    private void ResetJoystick()
    {
        if (gui != null)
        {
            position = Vector2.zero;
            gui.transform.localPosition = new Vector3(70, 20, 0);
            gui.spriteName = "joystick_notouch";
            bg.transform.localPosition = Vector3.zero;
            bg.gameObject.SetActive(false);
        }
        ga = false;
        if (GlobalVar.hooking)
        FrameTimerManager.getTimer("default").add(3, 1, HookControl.Instance.Resume);
        if (!GlobalVar.player.isMove() && GlobalVar.player.actionState == 1) GlobalVar.player.stopMove();
    }

    public static bool isLocation
    {
        get { return ga; }
        private set { ga = value; }
    }

    public void OnPress(GameObject g, bool ispressed)
    {

        // Keeps the finger of the last touch that began this frame, so Update can follow it when
        // several fingers are down.
        for (int i = 0; i < Input.touchCount; i++)
        {
            if (Input.GetTouch(i).phase == TouchPhase.Began)
                fingerId = Input.GetTouch(i).fingerId;
        }

        if (shouldLatchFinger != ispressed)
        {
            shouldLatchFinger = ispressed;// panelDrag.cs
            if (!ispressed) ResetJoystick();
        }

        //按下操作按钮时,控制引导消失
        if (GetComponent<UIPanel>().depth == 200)
        {
            removeNewbie();
        }
    }

    private Transform bgTrans;

    private Transform guiTrans;

    private void Update()
    {
        if (!shouldLatchFinger) return;
        if (bgTrans == null)
        {
            bgTrans = bg.transform;
        }
        if (guiTrans == null)
        {
            guiTrans = gui.transform;
        }
        // With zero or one touch, the mouse position tracks the primary touch. With more touches,
        // the latched finger is searched for.
        if (Input.touchCount == 0 || Input.touchCount == 1)
        {
            mousePosition.x = Input.mousePosition.x;
            mousePosition.y = Input.mousePosition.y;
        }
        else
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                if (Input.GetTouch(i).fingerId == fingerId)
                {
                    mousePosition = Input.GetTouch(i).position;
                    break;
                }
            }
        }

        // Example: scale 2 and a touch at (400, 300) gives (200 - 100, 150 - 100) = (100, 50),
        // which undoes the panel offset set in Start.
        mousePosition /= scale;
        mousePosition.x -= OFFSET_P;
        mousePosition.y -= OFFSET_P;


        // The first frame of a press places the base under the finger; later frames move only the
        // thumb.
        if (!isLocation)
        {
            gui.spriteName = "joystick_touch";
            guiTrans.localPosition = mousePosition;
            bgTrans.localPosition = guiTrans.localPosition;
            bg.gameObject.SetActive(true);

            isLocation = true;
        }
        else
        {
            guiTrans.localPosition = getPoint(mousePosition);
        }

        mousePosition.x = guiTrans.localPosition.x / halfTouchArea;
        mousePosition.y = guiTrans.localPosition.y / halfTouchArea;

        position = (guiTrans.localPosition - bgTrans.localPosition) / halfTouchArea;//(摇杆点的位置- 摇杆背景的位置) / halfTouchArea
        if (absProfile(position.x) < deadZone.x) position.x = 0.0f;
        if (absProfile(position.y) < deadZone.y) position.y = 0.0f;
    }

    public float absProfile(float value)
    {
        return value > 0 ? value : -value;
    }

    private Vector2 getPoint(Vector2 p)
    {
        if (bgTrans == null)
        {
            bgTrans = bg.transform;
        }
        
        bgX = bgTrans.localPosition.x;
        bgY = bgTrans.localPosition.y;
        //两点之间的距离 设摇杆点坐标（x1，y1），背景图片坐标（x2，x2）： 两点距离= 开平：（（x1-x2）^2 + (y1-y2)^2）
        double dis = Math.Sqrt(Math.Pow(bgX - p.x, 2) + Math.Pow(bgY - p.y, 2));
        //求两点之间的连线直线与水平方向的夹角 Atan2((y1-y2),(x1-x2))*180/PI（得到角度制）。 
        double angle = Math.Atan2(p.y - bgY, p.x - bgX) * 180 / Math.PI;
        // Outside the radius, the thumb goes onto a circle of halfTouchArea around the base at the
        // same angle. Example: base (0,0) and touch (200,0) give dis 200, angle 0, result (95,0).
        if (dis <= radius) return p;
        pointVec2.x = bgX + float.Parse((Math.Cos(angle * Math.PI / 180) * (halfTouchArea)).ToString());
        pointVec2.y = bgY + float.Parse((Math.Sin(angle * Math.PI / 180) * (halfTouchArea)).ToString());
        return pointVec2;
    }

    private void check()
    {
        // Polled every 0.1 s from ShowNewbie. Once the guide's highlight exists, it hides it,
        // lifts this panel above the guide, and stops every invoke on this component.
        if (NewBieWindow.getInstance().transform.Find("cubParent/Sphere") != null)
        {
            GetComponent<UIPanel>().depth = 200;
            NewBieWindow.getInstance().transform.Find("cubParent/Sphere").gameObject.SetActive(false);
            CancelInvoke();
        }
    }

    public void ShowNewbie()
    {
        InvokeRepeating("check", 0.1f, 0.1f);
        NewBieUtil.ShowGuiding(gui.gameObject, 100, 100, removeNewbie);
    }

    public void removeNewbie()
    {
        instance.GetComponent<UIPanel>().depth = 1;
        if (NewBieWindow.isShow)
            NewBieWindow.getInstance().hide();
        CancelInvoke();
    }
}
