/*
 * A countdown popup kept as one static instance: getInstance creates it under the main UI object,
 * and IsShow reports whether it exists. setData stores the time, image url and size, and picks one
 * of three modes: ticking onTimer from the default FrameTimerManager, ticking countDown once a
 * second with InvokeRepeating, or showing a fixed number. NumberImage draws the digits, and
 * SimpleBg is shifted right as the number grows longer. dispose stops both tick sources, clears
 * instance and destroys the object.
 */
using UnityEngine;
using AssemblyCSharp;


/**
 *  错误的处理类,防止alert自身不会回收
 * */
public class ImageOperaAlert : MonoBehaviour
{
    /// <summary>
    /// dispose clears this field, so the next getInstance builds a fresh popup.
    /// </summary>
    public static ImageOperaAlert instance;
    public static bool IsShow
    {
        get
        {
            return instance != null;
        }
    }

    private SimpleBg bg;
    private NumberImage numberimage;

    public int _time;
    private int _width;
    private int _height;
    private string _url;

    private bool isCreate = false;

    public static ImageOperaAlert getInstance()
    {
        if (instance == null)
        {
            instance = UICreate.create<ImageOperaAlert>(DataUtils.getMainUIGo, -6, -12, 0);
            instance.gameObject.name = "ImageOperaAlert";
        }
        return instance;
    }
    /// <summary>
    /// Hiding disposes whatever object instance holds rather than deactivating it; showing only
    /// reactivates this object.
    /// </summary>
    public void show(bool isShow)
    {
        if (isShow == false)
        {
            if(instance != null)
            {
                instance.dispose();
            }
        }
        else
        {
            gameObject.SetActive(true);
        }
    }

    void Start()
    {
        // Built in Start, so setData called first only stores values and skips the background
        // update, except in fixed-value mode, which builds the UI itself.
        initUI();
    }
    private void initUI()
    {
        gameObject.transform.localScale = new Vector3(1, 1, 1);
        if (numberimage == null)
        {
            numberimage = UICreate.create<NumberImage>(gameObject, -100, 1, 0);
            numberimage.prefix = "a";
            numberimage.setNum(_time, "");
        }
        if (bg == null)
        {
            bg = UICreate.createSimpleBg(gameObject.gameObject, _url, 25, 0, _width, _height, 0);
            bg.setLocation(25, 0, 0.1f);
        }
        isCreate = true;
    }
    /// <summary>
    /// Example: setData(1500, url, w, h, false, false) builds the UI at once, shows 1500 and moves
    /// bg to x 42. A time of exactly 1 in this mode hides both the number and the background.
    /// </summary>
    public void setData(int time,string url,int width,int height,bool isCountSelf = true,bool isInvokeCount = false)
    {
        _time = time;
        _width = width;
        _height = height;
        _url = url;
        if (isCountSelf)
        {
            FrameTimerManager.getTimer("default").add(1, 0, onTimer);
        }
        else if (isInvokeCount)
        {
            InvokeRepeating("countDown", 0, 1f);
        }
        else
        {
            if (numberimage == null) initUI();
            if (numberimage != null)
            {
                numberimage.setNum(time, "");
                if (time >= 10000)
                {
                    bg.setLocation(60, 0, 0.1f);
                }
                else if (time >= 1000)
                {
                    bg.setLocation(42, 0, 0.1f);
                }
                else if (time >= 100)
                {
                    bg.setLocation(25, 0, 0.1f);
                }
                else
                {
                    bg.setLocation(0, 0, 0.1f);
                }
                if (time == 1)
                {
                    numberimage.gameObject.SetActive(false);
                    bg.gameObject.SetActive(false);
                }
            }
        }
        // Before initUI has run, bg and numberimage do not exist yet, so the values are only
        // stored and Start's initUI uses them.
        if (!isCreate) return;
        bg.Url = url;
        bg.setSize(width, height);
        // The background's x offset grows with the digit count: 10000 and up gives 60, 1000 and up
        // gives 42, 100 and up gives 25, and anything lower gives 0.
        if (time >= 10000)
        {
            bg.setLocation(60, 0, 0.1f);
        }
        else if (time >= 1000)
        {
            bg.setLocation(42, 0, 0.1f);
        }
        else if (time >= 100)
        {
            bg.setLocation(25, 0, 0.1f);
        }
        else
        {
            bg.setLocation(0, 0, 0.1f);
        }
        numberimage.setNum(time, "");
    }
    /// <summary>
    /// The count is decremented before the check, so a start value of 3 shows 2, 1 and 0, and the
    /// popup is disposed on the next tick, when the count would reach -1. Only the 25 and 0 offsets
    /// are used here.
    /// </summary>
    private void onTimer()
    {
        _time--;

        if (_time < 0)
        {
            _time = 0;
            FrameTimerManager.getTimer("default").remove(onTimer);
            dispose();
            return;
        }

        if (numberimage != null)
        {
            numberimage.setNum(_time, "");

            if (_time >= 100)
            {
                bg.setLocation(25, 0, 0.1f);
            }
            else
            {
                bg.setLocation(0, 0, 0.1f);
            }
        }
    }

    /*本地倒计时*/
    private void countDown()
    {
        // The count is displayed first and decremented afterwards, so a start of 3 shows 3, 2 and
        // 1, and the tick that finds 0 ends the countdown.
        if (_time > 0)
        {
            if (numberimage != null)
            {
                numberimage.setNum(_time, "");
                if (_time >= 10000)
                {
                    bg.setLocation(60,0,0.1f);
                }
                else if (_time >= 1000)
                {
                    bg.setLocation(42, 0, 0.1f);
                }
                else if (_time >= 100)
                {
                    bg.setLocation(25, 0, 0.1f);
                }
                else 
                {
                    bg.setLocation(0, 0, 0.1f);
                }
            }
            _time--;
        }
        else
        {
            // In the mountain king dungeon, the end of the countdown also calls changeMpt, removes
            // the things with ids 100 and 101 if they are present, and sets
            // MountainKingUtil.countDownOver before disposing.
            if (FuBenUtil.isMountainKing())
            {
                FuBenUtil.getInstance().changeMpt(40010, -1);
                for (int i = 0; i < 2; i++)
                {
                    ThingPlayer tp = ThingUtil.getThingById(100 + i);
                    if (tp != null) ThingUtil.removeThing(tp.data.roleId);
                }
                MountainKingUtil.countDownOver = true;
            }
            CancelInvoke("countDown");
            dispose();
        }
    }
    public void dispose()
    {
        // Both tick sources are stopped, whichever mode setData chose, so no callback reaches the
        // destroyed object.
        CancelInvoke("countDown");
        bg = null;
        instance = null;
        FrameTimerManager.getTimer("default").remove(onTimer);
        if (gameObject != null)
        {
            Destroy(gameObject);
        }
    }
}
