/*
 * Draws one god-ring entry in a drag list. setData looks up the ring's config by its type, cleans
 * the previous images and draws a frame, a name image and an icon, all named from the config's
 * name field. Clicking the cell forwards the ring id to the GodRingWindow singleton.
 */
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;
using AssemblyCSharp;

public class GodRingMenuListCell : DragListCell
{
    private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
    public GodRingData data;

    private Dictionary<string,object> config;

    /// <summary>
    /// This field is static, so one selection frame is shared by all cells. The first cell to run
    /// createChildren creates it, and setSelect moves it onto whichever cell is selected.
    /// </summary>
    private static UIAtlasSimpleBg selectFrame;
    private UISprite tips;

    /// <summary>
    /// Cleans only the images in cleanList; the shared selectFrame and the tips sprite are kept.
    /// </summary>
    public override void clean()
    {
        base.clean();
        foreach (UIAtlasSimpleBg bg in cleanList)
        {
            bg.Clean();
        }
        cleanList.Clear();        
    }

    protected override void createChildren()
    {
        onClick = onAllClick;
        base.createChildren();
        if (selectFrame == null)
        {
            selectFrame = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("artifact", "select", "uiatlas"), 0, 0, 1, 1, 0);
            selectFrame.pivot = UIWidget.Pivot.Left;
            selectFrame.depth = 2;
            selectFrame.gameObject.SetActive(false);
        }
        if (tips == null)
        {
            tips = UICreate.createUISprite(gameObject, "monster_icon", 140, 30);
            tips.SetDimensions(20, 20);
            tips.gameObject.SetActive(false);
            tips.depth = 3;
        }
    }
    
    private void onAllClick(GameObject go)
    {
        GodRingWindow.getInstance().selectGodRing(data.id);
    }
    public void setSelect()
    {
        selectFrame.transform.parent = transform;
        selectFrame.gameObject.SetActive(true);
        selectFrame.setLocation(-114,0);
    }
    protected override void setData(object v)
    {
        base.setData(v);
        data = v as GodRingData;

        // The config is read before clean and createUI because createUI takes the image names from
        // its name field.
        config = JsonUtil.getMiniObject(GodRingUtil.getConfig(), GodRingUtil.getGodRingType(data.id).ToString()) as Dictionary<string, object>;
        clean();
        createUI();
    }

    private void createUI()
    {
        string framePic = "unselect";
        UIAtlasSimpleBg frameBg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("artifact", framePic, "uiatlas"), 0, 0, 1, 1, 0);
        frameBg.pivot = UIWidget.Pivot.Left;
        frameBg.setLocation(-114, 0);
        selectFrame.depth = 1;
        cleanList.Add(frameBg);

        string name = JsonUtil.getString(config, "name");
        string title = "";
        // title is empty, so this loads the image named name plus "_name", and the icon below
        // loads name itself.
        UIAtlasSimpleBg icon2 = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("godRing", name + "_name" + title, "uiatlas"), 0, 0, 1, 1, 0);
        icon2.pivot = UIWidget.Pivot.Bottom;
        icon2.setLocation(69, -18);
        icon2.depth = 3;
        cleanList.Add(icon2);

        UIAtlasSimpleBg icon = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("godRing", name + title, "uiatlas"), -55, 1, 1, 1, 0);
        icon.depth = 3;
        cleanList.Add(icon);
    }

    private void showTips(bool isShow)
    {
        tips.gameObject.SetActive(isShow);
    }
}
