/*
 * Shows a modal help dialog the first time a feature is used, keyed by a number in the firstTips
 * config. Show destroys any open dialog, creates a new one under the anchor UI with the tip number
 * and hides the main panels. Start runs afterwards and reads the entry: for a missing key it
 * reports the problem and destroys the dialog; otherwise it builds the backgrounds, title image,
 * content label, optional illustration and confirm button. Destroy unloads the loaded images and
 * clears the one static instance. The confirm button calls it and brings the main panels back
 * unless the faction fight window is open.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

/// <summary>
/// 首次系统说明框
/// </summary>
public class FirstTipDialog : MonoBehaviour
{
    public static FirstTipDialog instance;

    public int index;
    SimpleBg title;
    SimpleBg illustration;

    /// <summary>
    /// Loaded once on first use and shared by all dialogs; its keys are tip numbers written as
    /// strings.
    /// </summary>
    static Dictionary<string, object> _config;

    static Dictionary<string, object> config
    {
        get
        {
            if (_config == null) _config = ConfigManager.getInstance().getMiniJson("firstTips");
            return _config;
        }
    }

    /// <summary>
    /// Checks only that the key exists, not what the entry contains.
    /// </summary>
    public static bool IsNeedTip(int index)
    {
        return config.ContainsKey(index.ToString());
    }

    public static void Show(int tipIndex)
    {
        Destroy();
        // Destroy leaves instance null, so every call creates a new dialog.
        if (instance == null)
        {
            instance = UICreate.create<FirstTipDialog>(DataUtils.getAnchorUIGo);
            instance.gameObject.transform.localPosition = new Vector3(0, 0, -500);
            // index is set here, before Start runs and reads it.
            instance.index = tipIndex;
        }
        AppFacade.getInstance().SendNotification("hideAllMainPanel", 2);
    }

    public static void Destroy()
    {
        if (instance != null)
        {
            if (instance.title != null)
            {
                instance.title.Unload();
            }
            if (instance.illustration != null)
            {
                instance.illustration.Unload();
            }

            Destroy(instance.gameObject);
            instance = null;
        }
    }

    // Use this for initialization
    void Start()
    {
        object curConfig;
        if (!config.TryGetValue(index.ToString(), out curConfig))
        {
            OperateAlert.getInstance().show("firstTip no index:" + index);
            Destroy();
        }
        else
        {
            name = "FristTipDialog";

            UIPanel panel = gameObject.AddComponent<UIPanel>();
            // The panel sits 100 above a new popup depth, with a render queue starting at 3485.
            panel.depth = PopupUtil.getNewDepth() + 100;
            panel.renderQueue = UIPanel.RenderQueue.StartAt;
            panel.startingRenderQueue = 3485;

            // The screen-sized collider catches taps, so the UI behind the dialog does not get
            // them.
            BoxCollider bc = gameObject.AddComponent<BoxCollider>();
            bc.size = new Vector3(Screen.width, Screen.height, 1);


            UISprite bg = UICreate.createUISprite(gameObject, "defaultBaseboard0");
            bg.SetDimensions(560, 400);
            bg.depth = 0;

            UISprite bgContent = UICreate.createUISprite(gameObject, "defaultBaseboard10");
            bgContent.SetDimensions(526, 250);
            bgContent.depth = 1;

            UISprite bgContent2 = UICreate.createUISprite(gameObject, "defaultBaseboard6");
            bgContent2.SetDimensions(516, 240);
            bgContent2.depth = 1;

            UISprite titleBg = UICreate.createUISprite(gameObject, "firstTipTitleBg", 0, 155);
            titleBg.type = UISprite.Type.Sliced;
            titleBg.SetDimensions(441, 33);


            //标题
            title = UICreate.createSimpleBg(gameObject, UrlManager.GetImagesPath("firstTips/" + index + ".png"), 0, 155);
            title.name = index.ToString();
            title.depth = 2;
            // Tip 40003 gets a fixed title size of 206x58.
            if (index == 40003) title.setSize(206, 58);

            Button btnIKnow = UICreate.createButton(gameObject, LanUtil.getValue(11), 0, -160, 104, 56);
            btnIKnow.onClick = OnIKnowClick;
            btnIKnow.setDepth(2);

            UILabel lblContent = UICreate.createYellowLabel1(gameObject, JsonUtil.getString(curConfig, "content"));
            lblContent.depth = 2;
            lblContent.fontSize = 20;
            lblContent.effectStyle = UILabel.Effect.None;
            lblContent.SetDimensions(500, 500);
            lblContent.overflowMethod = UILabel.Overflow.ResizeHeight;
            lblContent.spacingY = 3;
            lblContent.pivot = UIWidget.Pivot.TopLeft;
			lblContent.transform.localPosition = new Vector3(-250, 115);

            // A missing or zero fontSize falls back to 20.
            int fontSize = JsonUtil.getInt(curConfig, "fontSize");
            lblContent.fontSize = fontSize == 0 ? 20 : fontSize;

            // With the illustration flag set to 1, a 220x220 image goes on the left at x -146. The
            // text then narrows to width 300 and moves right to (-30, 105).
            if (JsonUtil.getInt(curConfig, "illustration") == 1)
            {
                illustration = UICreate.createSimpleBg(gameObject, UrlManager.GetImagesPath("firstTips/" + index + "_illustration.png"), -146, 0, 220, 220);
                illustration.name = "illustration";
                illustration.depth = 2;

				lblContent.transform.localPosition = new Vector3(-30, 105);
                lblContent.SetDimensions(300, 500);
            }
        }
    }

    void OnIKnowClick(GameObject go)
    {
        Destroy();
		if (FactionFightingWindow.instance == null)
            AppFacade.getInstance().SendNotification("hideAllMainPanel", 1);
    }
}
