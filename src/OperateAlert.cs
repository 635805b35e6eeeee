/*
 * Shows short text messages that rise, hold and fade above the anchor UI. show displays a message
 * at once while none is on screen; otherwise it queues the message, and OnTimerAddMsg releases one
 * queued message per timer tick. Each message gets its own UIPanel, inserted at the front of txts,
 * with a countdown in dic. onMove runs on one shared timer while txts has entries: it raises each
 * panel to its slot, fades it in, and removes it when the countdown or the alpha reaches zero.
 * Dispose clears all state and drops the singleton.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

public class OperateAlert
{

	private static OperateAlert instance;
    public OperateAlert()
    {
        // Messages start 555 units below the top-left anchor, or below half the screen height when
        // there is no anchor. They rise to 50 units above that start.
        Vector3 v3 = MainPanel.topLeft == null ? new Vector3(0, Screen.height / 2) : MainPanel.topLeft.transform.localPosition;
		startY = (int)v3.y - 555;
		endY = startY + 50;
    }

	private int startY;	
	private List<UIPanel> txts = new List<UIPanel>();
	private Dictionary<UIPanel, float> dic = new Dictionary<UIPanel, float>();
	private bool _running;
    private float flySpeed = 0.05f;
    private int endY = 0;
    /// <summary>
    /// Slot i sits at endY + i * 60, and index 0, the newest message, takes the lowest slot.
    /// </summary>
    private int space = 60;
    /// <summary>
    /// Each message lives for 30 onMove ticks; during the last 10 its alpha is delay * 0.1.
    /// </summary>
    private int DELAY = 30;
    private int MAX_TXT = 3;
    private int ADD_DELAY = 10;

    private List<string> msgQueen = new List<string>();

    public void show(string message)
    {
        // Empty messages are dropped, and so is every message while the scene id is 0.
        if (string.IsNullOrEmpty(message) || MapConfig.currSceneId == "0") return;

        if (txts.Count == 0) ShowMessage(message);
        else
        {
            // The timer is added only when the queue was empty, so a single timer drains the whole
            // queue.
            if (msgQueen.Count == 0) FrameTimerManager.getInstance().add(ADD_DELAY, 0, OnTimerAddMsg);
            msgQueen.Add(message);
        }
    }

    void ShowMessage(string message)
    {
        UIPanel panel = NGUITools.AddChild<UIPanel>(DataUtils.getAnchorUIGo);
        panel.name = "OperateAlert";
        panel.transform.localPosition = new Vector3(0, startY, -3000);
        panel.transform.localScale = Vector3.one;
        panel.depth = 600;

        panel.alpha = 0;
        CreateOperateAlert(panel.gameObject, message, false);
        dic[panel] = DELAY;
        txts.Insert(0, panel);

        // The move timer starts once and stops when the last panel is removed.
        if (!_running)
        {
            FrameTimerManager.getInstance().add(2, 0, onMove);
            _running = true;
        }
    }

    public static UILabel CreateOperateAlert(GameObject parent, string txtContent, bool isNeedBg = true)
    {
		UILabel title = UICreate.createLabel(parent, "", 0, 0, 100, 30, 20);
		title.effectDistance = FontConfig.stroke_0;
        title.width = Screen.width;
        title.pivot = UIWidget.Pivot.Center;

        title.text = string.Format("[ffee02]{0}[-]", txtContent);
        title.fontSize = 25;
        title.effectStyle = UILabel.Effect.Shadow;
        title.effectDistance = new Vector2(1.6f, 1.5f);
        title.transform.localPosition = Vector3.zero;
        title.depth = 2;

        if (isNeedBg)
        {
            UISprite bg = UICreate.createUISprite(parent, "piao_bg");
            bg.pivot = UIWidget.Pivot.Center;
            bg.name = "txtBG";
            // The optional background is 120 wider and 24 taller than the label, which spans the
            // whole screen width.
            bg.SetDimensions(title.width + 120, title.height + 24);
            bg.depth = 1;
        }
        return title;
    }

    void OnTimerAddMsg()
    {
        string message = msgQueen[0];
        msgQueen.RemoveAt(0);
        ShowMessage(message);

        if (msgQueen.Count == 0) FrameTimerManager.getInstance().remove(OnTimerAddMsg);
    }

    void onMove()
    {
        UIPanel txt;
        Transform trans;
        for (int i = 0; i < txts.Count; i++)
		{
            txt = txts[i];
            if (txt == null)
            {
                txts.RemoveAt(i);
                continue;
            }
            trans = txt.transform;

            // Each tick moves a panel up by 0.05 until it passes its slot; it is then snapped to
            // the slot at z -300. For example, index 1 stops at endY + 60.
            if (trans.localPosition.y < endY + i * space)
            {
                //飞
                trans.Translate(txt.transform.up * flySpeed);
                if (trans.localPosition.y >= endY + i * space)
                {
                    txts[i].transform.localPosition = new Vector3(0, endY + i * space, -300);
                }
            }
            //隐现
            if (txt.alpha < 1) txt.alpha += 0.2f;
            float delay = dic[txt];
            delay--;
            // For example, at delay 9 the alpha becomes 0.9; it reaches 0 when delay reaches 0.
            if (delay < 10)
            {
                txt.alpha = delay * 0.1f;//减少显示时间
            }
            //超过3条提前消失
            if (i >= MAX_TXT)
            {
                txt.alpha -= 0.5f;
            }
            dic[txt] = delay;
            //时间到或者透明到0
            if (delay <= 0 || txt.alpha <= 0)
            {
				GameObject.Destroy (txt.gameObject);
                dic.Remove(txt);
                txts.RemoveAt(i);
                // Stepping i back keeps the element that slid into this index from being skipped.
                i--;
                if (txts.Count == 0)
                {
                    FrameTimerManager.getInstance().remove(onMove);
                    _running = false;
                }

            }
        }
    }

    public static OperateAlert getInstance()
    {
        if (instance == null)
        {
            instance = new OperateAlert();
        }
        return instance;
    }

    public void Dispose()
    {
        if (txts != null)
        {
            for (int i = 0; i < txts.Count; i++)
            {
                if (txts[i] == null) continue;
                GameObject.Destroy(txts[i].gameObject);
            }
            txts.Clear();
        }
        if (dic != null)
        {
            dic.Clear();
        }
        if (msgQueen != null)
        {
            msgQueen.Clear();
        }
        // OnTimerAddMsg is removed along with the cleared queue.
        FrameTimerManager.getInstance().remove(OnTimerAddMsg);
        FrameTimerManager.getInstance().remove(onMove);
        instance = null;
    }
}
