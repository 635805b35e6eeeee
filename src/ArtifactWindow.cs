/*
 * Shows a scrollable menu of artifacts, an image of the selected one with its fragments laid over
 * it, a property panel and a strip of matching pack items. OnStart builds the UI, requests the
 * artifact data and registers ArtifactMediator. setData then fills dataList and the menu and
 * starts the preset coroutine, which calls selectArtifact. selectArtifact rebuilds the image, and
 * the image's load callback positions it and, for an inactive artifact, creates clickable
 * fragments from the config's position entries. currData and dataList are shared by every step,
 * and setOneData updates dataList entries in place, so currData and the menu cells see the new
 * values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AssemblyCSharp;
using Proto;
using UnityEngine;

//==================
// 秘籍
//==================

public class ArtifactWindow : Window
{
    /// <summary>
    /// Filled from dataList by both setData overloads; setSelectFrame highlights the cell whose
    /// magic_id matches currData.
    /// </summary>
    private DragList artifactMenu;   // 宝物菜单
    /// <summary>
    /// Pack items for the selected artifact, replaced on every selectArtifact call.
    /// </summary>
    private DragList artifactItems;  // 当前碎片列表

    private SimpleBg bg;
    /// <summary>
    /// Image of the selected artifact and parent of every fragment image; clean destroys it and
    /// each selection recreates it.
    /// </summary>
    private SimpleBg artifact; // 宝物

    private UILabel lblTips;

    /// <summary>
    /// Static, so one window is shared; OnStart assigns it and getInstance creates it on demand.
    /// </summary>
    private static ArtifactWindow instance;

    private ArtifactPropertyPanel propertyPanel;


    /// <summary>
    /// Fragment images of the current artifact; clean, createFragment and destroy each clean and
    /// empty this list before anything new is built.
    /// </summary>
    private List<UIAtlasSimpleBg> fragmentList = new List<UIAtlasSimpleBg>(); // 碎片

    // 清除列表
    private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();

    private string lastImagName = ""; // 上一个秘籍名字


    protected override void OnStart()
    {
        instance = this;

        this.initUI();

        // 请求宝物数据
        AppFacade.getInstance().SendNotification("sGetArtifactInfo");

        AppFacade.getInstance().RegisterMediator(new ArtifactMediator(this));

        this.setSize(978, 510);

        ArtifactUtil.blingbling(0.1f, 1f, 2f);
    }

    public static ArtifactWindow getInstance()
    {
        // Creates a GameObject named Artifact that carries the window on first use.
        if (instance == null)
        {
            GameObject go = new GameObject();
            instance = go.AddComponent<ArtifactWindow>();
            go.name = "Artifact";
        }

        return instance;
    }

    private void initUI()
    {
        bg = UICreate.createSimpleBg(imageContain, UrlManager.GetImagesPath("artifact/bg.jpg"), 499, -325);

        // 秘籍背框
        UIAtlasSimpleBg border = UICreate.createUIAtlasSimpleBg(content,
            UrlManager.ModuleAtlasPath("artifact", "defaultBaseboard", "uiatlas"), 475, -454, 1, 1);
        border.SetDimensions(419, 94);
        border.depth = 1;


        propertyPanel = UICreate.create<ArtifactPropertyPanel>(content, 829, -81);
        propertyPanel.name = "propertyPanel";

        // 收集度满提示
        lblTips = UICreate.createLabel(content, LanUtil.getValue(110955), 380, -386, 100, 30, 20);
        lblTips.depth = 2;
        lblTips.gameObject.SetActive(false);

        artifactMenu = new DragList(base.content, new Vector4(35, -176, 268, 455), DragList.Horizontal, "dragList");
        artifactMenu.setCell<ArtifactMenuListCell>(108, 240, 1, 1,20);
        artifactMenu.setLocation(120, -99);
        artifactMenu.isHorizontalPage = false;
        artifactMenu.setBarVisible(false);
        // Both lists sit one depth above the parent so they draw over the background image.
        artifactMenu.depth = getParentDepth() + 1;

        artifactItems = new DragList(base.content, new Vector4(158, -2, 404, 86), DragList.Vertical, "dragList");
        artifactItems.setCell<ArtifactItemListCell>(90, 90, 1, 1, 0);
        artifactItems.setLocation(339, -453);
        artifactItems.isHorizontalPage = false;
        artifactItems.setBarVisible(false);
        artifactItems.depth = getParentDepth() + 1;
    }

    public override void destroy()
    {
        AppFacade.getInstance().RemoveMediator(ArtifactMediator.NAME);

        foreach (UIAtlasSimpleBg bg in cleanList)
        {
            bg.Clean();
        }

        cleanList.Clear();

        foreach (UIAtlasSimpleBg fragment in fragmentList)
        {
            fragment.Clean();
        }

        fragmentList.Clear();

        LoadManager.getInstance().removeResource(UrlManager.ModelPath("artifact", "uiatlas"));

        ArtifactUtil.stopBling();

        // presetId is static, so it is reset here; otherwise the next opened window would jump to
        // the same artifact again.
        presetId = 0;

        base.destroy();
    }

    /// <summary>
    /// 选中列表点击的宝物
    /// </summary>
    /// <param name="id"> 宝物ID </param>
    public void selectArtifact(int id)
    {
        artifactItems.setListData(ArtifactUtil.getPackArtifactItem(id));

        currData = getArtifactData(id);

        // The config name picks the image file; an inactive artifact (active == 0) uses the gray
        // variant, so name x loads artifact/x_gray.png.
        string name = JsonUtil.getString(ArtifactUtil.getConfig(), id + ".name");

        if (currData.active == 0)
        {
            name += "_gray";
        }

        lastImagName = name;

        // 获取对应宝物
        clean();

        artifact = UICreate.createSimpleBg(content, UrlManager.GetImagesPath("artifact/" + name + ".png"), 0, 0);
        artifact.depth = 1;
        // Positioning and fragment creation run in the load callback because both use the loaded
        // image and its height.
        artifact.loadOverFun = this.alignDownAndCreateFragment;

        setSelectFrame();

        propertyPanel.setData(currData);

        // The tips label is shown only while the artifact is not active.
        lblTips.gameObject.SetActive(currData.active == 0);
    }


    private void setSelectFrame()
    {
        // The cells may not exist yet right after setListData, so this retries every 0.5 seconds
        // until the menu has cells, then selects the first cell whose data has the current
        // magic_id.
        if (artifactMenu.getTileList.cellList.Count == 0)
        {
            Invoke("setSelectFrame", 0.5f);
        }
        else
        {
            foreach (ListCell item in artifactMenu.getTileList.cellList)
            {
                ArtifactMenuListCell cell = item as ArtifactMenuListCell;

                if (cell.data != null && currData != null && cell.data.magic_id == currData.magic_id)
                {
                    cell.setSelect();
                    break;
                }
            }
        }
    }

    public static int presetId = 0;

    /// <summary>
    /// With presetId 0 the first entry is selected; otherwise the entry with that magic_id is.
    /// index ends at the matched position minus 5, so entry 7 gives 2, and after a 0.5 second wait
    /// the menu panel springs to y = 180. A match in the first five positions leaves index at 0 or
    /// below, and the menu is not scrolled.
    /// </summary>
    IEnumerator preset()
    {
        int index = -5;

        if (presetId == 0 && dataList != null)
        {
            selectArtifact(dataList[0].magic_id);
        }
        else
        {
            foreach (ProtoMagicActBase item in dataList)
            {
                index++;

                if (item.magic_id == presetId)
                {
                    selectArtifact(presetId);

                    break;
                }
            }
        }

        yield return new WaitForSeconds(0.5f);

        if (index > 0)
            SpringPanel.Begin(artifactMenu.uiDPanel.gameObject, new Vector3(1, 90 * index), 15);
    }


    /// <summary>
    /// Skips fragments whose GameObject is already gone, and clears the bling effects because
    /// addBling attached them to these fragments.
    /// </summary>
    private void clean()
    {
        foreach (UIAtlasSimpleBg bg in fragmentList)
        {
            if (bg != null && bg.gameObject != null)
                bg.Clean();
        }

        fragmentList.Clear();

        if (artifact != null)
            GameObject.Destroy(artifact.gameObject);

        ArtifactUtil.clearBling();
    }


    /// <summary>
    /// 创建秘籍碎片
    /// </summary>
    /// <param name="id"></param>
    private void createFragment(int id)
    {
        // Clears earlier fragments, so a repeated load callback does not stack duplicates.
        foreach (UIAtlasSimpleBg bg in fragmentList)
        {
            bg.Clean();
        }

        fragmentList.Clear();

        string code = JsonUtil.getString(ArtifactUtil.getConfig(), id + ".code");
        // position is a list of [x, y] pairs, one per fragment. Fragment i (1-based) uses pair i -
        // 1 and atlas id + i, so id 1000 with i 3 loads atlas 1003.
        List<object> positions = JsonUtil.getMiniObject(ArtifactUtil.getConfig(), id + ".position") as List<object>;

        for (int i = 1; i <= positions.Count; i++)
        {
            UIAtlasSimpleBg fragment = UICreate.createUIAtlasSimpleBg(artifact.gameObject,
                UrlManager.ModuleAtlasPath("artifact", (id + i).ToString(), "uiatlas"), 0, 0);
            fragment.depth = 3;

            List<object> pos = positions[i - 1] as List<object>;

            // x is unboxed straight to long, so the JSON value must be stored as a long; y goes
            // through Convert.ToInt32 and accepts any numeric type.
            fragment.setLocation((long)pos[0], Convert.ToInt32(pos[1]));

            fragmentList.Add(fragment);

            // Fragments listed in currData.part are already activated and stay plain; the rest get
            // a collider so clicks reach them.
            if (!currData.part.Contains(i))
            {
                // 未激活的碎片需要UI交互
                BoxCollider box = fragment.gameObject.AddComponent<BoxCollider>();
                box.size = new Vector3(fragment.width, fragment.height);
                // A fragment held in the pack blinks and sends an activation on click; one not
                // held is grayed and opens its item details instead.
                if (ArtifactUtil.exitInPack(id, i) == true) // 包裹中存在碎片
                {
                    ArtifactUtil.addBling(fragment);
                    UIEventListener.Get(fragment.gameObject).onClick = fragmentClick;
                }
                else
                {
                    fragment.setGray(true);
                    UIEventListener.Get(fragment.gameObject).onClick = fragmentClick2;
                }
            }
        }
    }

    /// <summary>
    /// 查看碎片
    /// </summary>
    /// <param name="go"></param>
    private void fragmentClick2(GameObject go)
    {
        // The GameObject name serves as the item id for the lookup.
        ToolVO vo = MoreUtil.getVoById(go.name);

        ItemDetailUtil.openDetail(WindowManager._WINDOW_ID.PROP_DETAIL, vo);
    }

    /// <summary>
    /// 激活碎片
    /// </summary>
    /// <param name="go"></param>
    private void fragmentClick(GameObject go)
    {
        Hashtable hash = new Hashtable();

        // Integer division rounds the id down to a multiple of 10, so magic_id 1234 sends
        // artifactId 1230. go.name must parse as an integer to give the fragment id.
        hash["artifactId"] = Convert.ToInt32(currData.magic_id) / 10 * 10;
        hash["fragmentIdList"] = new List<int> { Convert.ToInt32(go.name) };
        hash["useAll"] = 0;

        AppFacade.getInstance().SendNotification("sUserArtifactFragment", hash);
    }



    List<ProtoMagicActBase> dataList;

    internal void setData(List<ProtoMagicActBase> dataList)
    {
        this.dataList = dataList;

        // The entries are copied into a List<object> for the menu.
        List<object> data = new List<object>();

        foreach (ProtoMagicActBase item in dataList)
        {
            data.Add(item);
        }

        artifactMenu.setListData(data);

        StartCoroutine(preset());
    }

    /// <summary>
    /// 更新秘籍数据，刷新列表并重新选中
    /// </summary>
    /// <param name="data">秘籍数据</param>
    internal void setData(ProtoMagicActBase data)
    {
        // Merges the new values into the matching dataList entry, rebuilds the menu from dataList
        // and reselects the artifact so the image, fragments and panel reflect the change.
        setOneData(data);

        List<object> datalist = new List<object>();
        foreach (ProtoMagicActBase item in dataList)
            datalist.Add(item);

        artifactMenu.setListData(datalist);

        selectArtifact(data.magic_id);
    }

    /// <summary>
    /// 替换一个artifactObj
    /// </summary>
    /// <param name="data"></param>
    internal void setAutoUse(ProtoMagicActBase data)
    {
        // Updates only the stored entry; the menu and view are not refreshed.
        setOneData(data);
    }

    private void setOneData(ProtoMagicActBase data)
    {
        // Copies fields into the existing object instead of replacing it, so currData and menu
        // cells that hold the same reference see the change. An id that is not in dataList changes
        // nothing.
        foreach (ProtoMagicActBase _data in dataList)
        {
            if (_data.magic_id == data.magic_id)
            {
                _data.level = data.level;
                _data.part = data.part;
                _data.active = data.active;
                _data.degree = data.degree;
                _data.auto_use = data.auto_use;
            }
        }
    }

    ProtoMagicActBase currData;

    /// <summary>
    /// 获取一个秘籍数据
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    private ProtoMagicActBase getArtifactData(int id)
    {
        // Linear search that returns null when the id is absent.
        foreach (ProtoMagicActBase item in dataList)
        {
            if (item.magic_id == id)
            {
                return item;
            }
        }

        return null;
    }

    /// <summary>
    /// 整体下移使主体显示完整 :) 并创建碎片
    /// </summary>
    /// <param name="url"></param>
    private void alignDownAndCreateFragment(String url)
    {
        // Shifts an image shorter than 284 downward by half the difference: height 200 gives y =
        // -210 - 42 = -252, and height 284 gives -210.
        artifact.setLocation(499, -210 - 0.5f * (284 - artifact.height));

        // Fragments are built only for an inactive artifact; an active one shows the full image
        // alone.
        if (currData.active == 0)
            this.createFragment(currData.magic_id);
    }
}
