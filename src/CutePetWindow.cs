/*
 * Builds and runs the pet window. OnStart sizes the window and starts initUI. After one frame,
 * initUI adds a tab ButtonList, a hidden shadow layer and the PetsPanel, and registers a
 * CutePetMediator that holds this window. The public set methods pass server data on to PetsPanel,
 * so they only work after initUI has finished. Static root, depth, shadowBC and shadowContent let
 * other code reach the open window. destroy clears them, resets the shared pet selection state,
 * removes the mediator and releases the pet atlases.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;

public class CutePetWindow : Window
{

    public static Transform root;
    public UISprite baseImg;
    public static BoxCollider shadowBC;
    public static GameObject shadowContent;
    private ButtonList buttonList;
    private bool isHaveCreated = false;//是否已经创建
    private bool isWaiting = false;

    // 宠物界面
    public PetsPanel petsPanel;

    private CutePetMediator cuteMediator;
    private int tempIndex = 0;
    protected override void OnStart()
    {
        setSize(978, 510);
        // initUI runs as a coroutine, so petsPanel and buttonList are still null when OnStart
        // returns.
        StartCoroutine(initUI());
        root = transform;
    }

    public static int depth = 0;

    //设置金钱
    public void setMoney()
    {
        // Only setMoney checks for null here; the other forwarding methods use petsPanel directly
        // and need initUI to have completed.
        if (petsPanel != null)
        {
            petsPanel.setPanelMoneyLabel();
        }
    }
    //设置洗炼金钱数量
    public void setPanelMoney(Proto51400152 data)
    {
        petsPanel.setPanelMoney(data);
    }

    public void setFuseEggData(Proto51400525 data)
    {
        petsPanel.petFuse.UpdateEggData(data);
    }

    //初始化界面
    private IEnumerator initUI()
    {
        gameObject.name = "cutePet";

        // Yielding a plain value makes Unity resume the coroutine on the next frame, so everything
        // below is built one frame after start.
        yield return 1;
        GameObject go = new GameObject();
        buttonList = go.AddComponent<ButtonList>();
        go.name = "ButtonListForPetMount";
        go.layer = content.layer;
        go.transform.parent = content.transform;
        buttonList.gameObject.transform.localPosition = new Vector3(-140, 30f, 0);
        buttonList.setType(16, "cutePet");
        // The newbie guide waits for this callback because checkNewBie looks the tabs up by name,
        // and they exist only once the list is fully created.
        buttonList.onCreateCompletely = checkNewBie;
        #region 遮罩
        shadowContent = UICreate.createGameObject(gameObject, 0, 0, 0);
        shadowContent.name = "shadowContent";
        baseImg = UICreate.createUISprite(shadowContent, "defaultBaseboard9", 400, -250, null, null);
        baseImg.SetDimensions(2000, 2000);
        shadowContent.AddComponent<UIPanel>();
        // Reads the static depth at the moment this line runs. show sets depth to the parent depth
        // plus one, and adding two places the shadow panel above that.
        shadowContent.GetComponent<UIPanel>().depth = depth + 2;
        shadowBC = shadowContent.AddComponent<BoxCollider>();
        // The collider is centred on the same point as the baseboard sprite, so while the shadow
        // is active it catches clicks over the window area.
        shadowBC.size = new Vector3(900, 550, 0);
        shadowBC.center = new Vector3(400, -250, -10);
        UIEventListener.Get(shadowContent).onClick = onBgClick;
        shadowContent.SetActive(false);
        #endregion
        //注册
        cuteMediator = new CutePetMediator(this);
        AppFacade.getInstance().RegisterMediator(cuteMediator);

        go = new GameObject();
        go.name = "petsPanel";
        petsPanel = go.AddComponent<PetsPanel>();
        go.layer = content.layer;
        go.transform.parent = content.transform;
        go.transform.localPosition = new Vector3(0, 28, 0);
        petsPanel.transform.localScale = Vector3.one;
    }

    public void onBgClick(GameObject go)
    {

    }

    void checkNewBie()
    {
        if (NewBieUtil.IsGuiding("mount")) NewBieUtil.ShowGuiding(buttonList.GetTab("mount"), null, 1, 0.01f);
        if (NewBieUtil.IsGuiding("MountEquip")) NewBieUtil.ShowGuiding(buttonList.GetTab("MountEquip"), NewBieUtil.GuideOver, 1, 0.01f);
    }



    
    public override void show(int index)
    {
        isHaveModel = true;
        base.show();
        // depth is static, so it is shared by every instance and is read later by initUI for the
        // shadow panel.
        depth = getParentDepth() + 1;
    }

    //遮罩是否出现
    public static void setShadow()
    {
        // Needs an open window, because destroy sets shadowContent to null.
        shadowContent.SetActive(PetSkillDataCenter.isLockState);
    }

    //发送当前宠物信息
    public void setPetDetailInfo(PetDetailInfoVO infoVo)
    {
        petsPanel.setPetDetailInfo(infoVo);
    }

    //获取各个panel

    public void getPanels()
    {
        if (petsPanel == null)
        {
        }
        
    }

    //发送宠物列表
    public void setPetList(List<object> lists)
    {
        petsPanel.setPetListData(lists);
    }

    public override void destroy()
    {
        // The static references and the shared selection state outlive the window, so they are
        // reset here before base.destroy. The model id goes back to the same starting value that
        // MountAndPetDataCenter declares.
        Destroy(shadowContent);
        shadowContent = null;
        //释放面板锁定状态
        PetSkillDataCenter.isLockState = false;
        MountAndPetDataCenter.firstOpen = false;
        MountAndPetDataCenter.currentSelectPet = 0;
        MountAndPetDataCenter.currentSelectPetModel = 70000001;
        MountAndPetDataCenter.lastSelectetPetImage = null;

        LoadManager.getInstance().removeResource(UrlManager.ModelPath("petIcon", "uiatlas"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("pet", "uiatlas"));
        AssemblyCSharp.LoadManager.UnloadUnusedAssets();
        AppFacade.getInstance().RemoveMediator(cuteMediator.MediatorName);
        base.destroy();
    }
}
