/*
 * Builds and drives a pet-management window. On Start it creates a pet list child, a six-tab
 * function panel and three hidden red-dot sprites. It then picks a tab, applies the dot state,
 * asks for the pet list by notification and shows a guide highlight. Data handed in later through
 * setListData, setPetListData and setPetDetailInfo first resolves the tab components once via
 * getPanels, then goes to whichever tab is selected. Red-dot state lives in static flags that
 * SetPointState can set even when no panel exists; the static instance, set on construction and
 * cleared in dispose, lets that method reach an open panel.
 */
using UnityEngine;
using AssemblyCSharp;
using System.Collections.Generic;

public class PetsPanel : MonoBehaviour,ITabbed {

    public static bool isSecond = true;
    /// <summary>
    /// Red-dot flags are static so SetPointState can record them before this panel exists; Refresh
    /// and SetPointState copy them onto sprites and child panels.
    /// </summary>
    public static bool isEvolution = false;
    public static bool isGrowUp = false;
    public static bool isSoul = false;
    public static bool isFuse = false;
    public static bool isShow = false;//PetsPanel界面是否是打开状态

    /// <summary>
    /// Tab names in tab index order. createUI appends tabs in the same order, and getPanels and
    /// PackUtil.PetPanelIndex index into this array, so reordering it breaks all three.
    /// </summary>
    readonly string[] PetTagName = new string[] {"PetInfomations", "PetGrowUp", "PetForgeSoul", "PetFuse","PetProtect","PetSkillPanel"};

    public PetTabPanel petFunctionalTab;
    public PetListPanel petListPanel;
    public PetFuse petFuse;
    public PetInfomations petInfomations;
    public PetForgeSoul petForgeSoul;
    public PetGrowUp petGrowUP;
    public PetProtect petProtect;
    public PetSkillPanel petSkillPanel;
    public static PetsPanel instance = null;
    public UISprite pointGrowUp;
    public UISprite pointSoul;
    public UISprite pointFuse;

    public PetsPanel()
    {
        // Publishes the panel for the static SetPointState; dispose sets it back to null.
        instance = this;
    }

    void Start()
    {
        gameObject.name="PetsPanel";
        createUI ();
    }

    public void createUI()
    {
        //*  petlist panel
        GameObject petList = new GameObject();
        petListPanel = petList.AddComponent<PetListPanel>();
        petList.transform.parent = gameObject.transform;
        petListPanel.setLocation(25,-42,-1);
        petListPanel.name = "petListPanel";
        petListPanel.gameObject.transform.localScale = new Vector3(1,1,1);

        //* functional panel
        GameObject petfunc = new GameObject();
        petFunctionalTab = petfunc.AddComponent<PetTabPanel>();
        petfunc.name = "PetTabPanel";
        petfunc.layer = gameObject.layer;
        petfunc.transform.parent = gameObject.transform;
        petFunctionalTab.setLocation(275,-82);
        petFunctionalTab.setSize(701,425);
        petFunctionalTab.needDispose = false;

        // Each index passed here matches that tab's position in PetTagName.
        petFunctionalTab.appendTab<PetInfomations>(0);
        petFunctionalTab.appendTab<PetGrowUp>(1);
        petFunctionalTab.appendTab<PetForgeSoul>(2);
        petFunctionalTab.appendTab<PetFuse>(3);
        petFunctionalTab.appendTab<PetProtect>(4);
        petFunctionalTab.appendTab<PetSkillPanel>(5);


        // The red-dot sprites start hidden; Refresh shows each one only when its matching function
        // is open.
        pointGrowUp = UICreate.createUISprite(gameObject,"tipsIcon",489,-81);
        pointGrowUp.depth = 5;
        pointGrowUp.SetDimensions(20, 20);
        pointGrowUp.gameObject.SetActive(false);

        pointSoul = UICreate.createUISprite(gameObject,"tipsIcon",600,-81);
        pointSoul.depth = 5;
        pointSoul.SetDimensions(20, 20);
        pointSoul.gameObject.SetActive(false);

        pointFuse = UICreate.createUISprite(gameObject,"tipsIcon",709,-81);
        pointFuse.depth = 5;
        pointFuse.SetDimensions(20, 20);
        pointFuse.gameObject.SetActive(false);

        if (PackUtil.isPackUse)
        {
            // PetPanelIndex must be 0 to 5, or the array lookup throws.
            petFunctionalTab.selectedTabName = PetTagName[PackUtil.PetPanelIndex];
        }
        else
            petFunctionalTab.selectedIndex = 0;
        petFunctionalTab.setBgVisible(true);
        // These steps need the tab panel and the dot sprites created above, so they must stay at
        // the end.
        Refresh();
        init();
        checkNewBie();
    }

    private NewBieVo GetNewBieVoByIndex(int index)
    {
        // Returns null for index 0 (the first tab) and for any index past the array. For example,
        // with Scale 1, tabWidth 100 and tabGap 10, index 2 gives x = -24 + 1 * 110 = 86.
        if (index < PetTagName.Length && index > 0)
        {
            NewBieVo tNewBieVo = new NewBieVo();
            tNewBieVo.shapeType = 1;
            tNewBieVo.w = (int)(petFunctionalTab.tabNormalWidth * Popup.Scale);
            tNewBieVo.h = (int)(petFunctionalTab.tabNormalHeight * Popup.Scale);
            tNewBieVo.x = (int)((-24 + (index - 1) * (petFunctionalTab.tabWidth + petFunctionalTab.tabGap)) * Popup.Scale);
            tNewBieVo.y = (int)(196 * Popup.Scale);
            return tNewBieVo;
        }
        return null;
    }

    private void checkNewBie()
    {
        // Only these four guide names place a highlight on a tab; any other guide leaves at once.
        switch (NewBieUtil.curGuideFun)
        {
            default:
                return;
            case "PetFuse":
            case "PetGrowUp":
            case "PetForgeSoul":
            case "PetSkillPanel":
                NewBieVo vo = GetNewBieVoByIndex(petFunctionalTab.GetTabIndexByName(NewBieUtil.curGuideFun));
                // For the fuse and skill guides, the step is reset to 0. When the tab highlight
                // finishes, the guide hands off to the pet list's CheckNewbie.
                if (NewBieUtil.IsGuiding("PetFuse") || NewBieUtil.IsGuiding("PetSkillPanel"))
                {
                    NewBieUtil.curGuideStep = 0;
                    vo.overCall = petListPanel.CheckNewbie;
                }
                vo.desc = NewBieUtil.GetDesc("tab_" + NewBieUtil.curGuideFun);
                NewBieUtil.ShowGuiding(vo, 0.01f);
                break;
        }
    }

    public void init()
    {
        // Only asks for the list; nothing is filled in here.
        AppFacade.getInstance().SendNotification("sGetPetLIst");
    }

    /// <summary>
    /// Child fields stay null until getPanels has run, hence the null checks. Clearing isPackUse
    /// makes the next open fall back to tab 0, and clearing instance stops SetPointState from
    /// touching this panel.
    /// </summary>
    public void dispose()
    {
        if (petInfomations != null)
        {
            petInfomations.dispose ();
        }
        if (petGrowUP != null)
        {
            petGrowUP.dispose ();
        }
		if(petProtect != null)
			petProtect.dispose();
		if(petSkillPanel != null)
			petSkillPanel.dispose();
        if (petForgeSoul != null)
        {
            petForgeSoul.dispose ();
        }
        if (petFuse != null)
        {
            petFuse.dispose ();
        }
        if (petListPanel != null)
            petListPanel.dispose ();
        PackUtil.isPackUse = false;
        instance = null;
    }

    /// <summary>
    /// Refreshes only the list, without re-initialising any tab.
    /// </summary>
    public void setListData(List<object> petlist)
    {
        getPanels();
        petListPanel.setData(petlist);
    }

    public void setPetListData(List<object> petlist)
    {
        int total = petlist.Count;
        getPanels();
        petListPanel.setData(petlist);
        // Outside pack mode the info tab is always re-initialised and cleared when the list is
        // empty. In pack mode the selected tab is re-initialised instead.
        if(!PackUtil.isPackUse)
        {

            petInfomations.init ();
            if (total == 0)
            {
                petInfomations.resetData();
            }
        }
        else
        {   
            setSelectPet();
        }

        Dictionary<string, object> soulCfg = MountEvolutionConfig.getGrowUpConfig();

        Dictionary<string, object> fmcfg = MountEvolutionConfig.getSoulConfig();
    }

    /// <summary>
    /// A dot whose function is not open keeps its current state. The cutePet button tip shows if
    /// any of the four flags is set and cutePet is open. For example, with only isFuse set and
    /// PetFuse open, pointFuse shows and the button tip turns on.
    /// </summary>
    public void Refresh()
    {
        if (MainWinUtil.IsOpenedFunction("PetGrowUp", false)) pointGrowUp.gameObject.SetActive(isGrowUp);
		if (MainWinUtil.IsOpenedFunction("PetForgeSoul", false)) pointSoul.gameObject.SetActive(isSoul);
		if (MainWinUtil.IsOpenedFunction("PetFuse", false)) pointFuse.gameObject.SetActive(isFuse);
        if (ButtonList.instance != null &&  ButtonList.instance.GetTab("cutePet") != null)
            ButtonList.instance.GetTab("cutePet").ShowTips((isEvolution || isGrowUp || isSoul || isFuse) && MainWinUtil.IsOpenedFunction("cutePet", false));
    }

    /// <summary>
    /// Only isPoint == 1 sets a flag; any other value clears it. An unknown tab name changes no
    /// flag but still re-applies the fuse and evolution state. The GrowUp and Soul dots are not
    /// touched here and wait for Refresh.
    /// </summary>
    public static void SetPointState(string tab,int isPoint)
    {
        if (tab == "Evolution") isEvolution = isPoint == 1;
        if (tab == "GrowUp")    isGrowUp    = isPoint == 1;
        if (tab == "Soul")      isSoul      = isPoint == 1;
        if (tab == "Fuse")      isFuse      = isPoint == 1;
        if (MainWinUtil.IsOpenedFunction("PetFuse", false))
        {
            if (instance != null && instance.pointFuse != null)instance.pointFuse.gameObject.SetActive(isFuse);
        }

        if (instance != null)
        {
            if (instance != null && instance.petFuse != null)
            {
                if (instance.petFuse.fuseItem1 != null) instance.petFuse.fuseItem1.ShowRedTip(isFuse);
                if (instance.petFuse.fuseItem2 != null) instance.petFuse.fuseItem2.ShowRedTip(isFuse);
            }
        }

        if (instance != null && instance.petInfomations != null) instance.petInfomations.ShowEvolutionTips(isEvolution);
    }

    /**
     * 刷新选中的宠物信息
     */
    public void setSelectPet()
    {
        // Needs getPanels to have run first. A tab name with no case does nothing.
        switch (petFunctionalTab.selectedTabName)
        {
            case "PetInfomations":
                petInfomations.init();
                break;
            case "PetGrowUp":
                petGrowUP.init();
                break;
            case "PetForgeSoul":
                petForgeSoul.init();
                break;
            case "PetFuse":
                petInfomations.init();
                break;
            case "PetProtect":
                petProtect.init();
                break;
            case "PetSkillPanel":
                petSkillPanel.init();
                break;
        }
    }

    public void setPetDetailInfo(PetDetailInfoVO vo)
    {
        getPanels();
        // Details go only to the selected tab. The GrowUp and ForgeSoul tabs have no case, so
        // details arriving while they are selected are dropped.
        switch(petFunctionalTab.selectedTabName)
        {
            case "PetInfomations":
                petInfomations.setData(vo);
                break;
            case "PetFuse":
                petFuse.setData(vo);
                break;
            case "PetProtect":
                petProtect.setData();
                break;
            case "PetSkillPanel":
                petSkillPanel.setData();
                break;
        }
    }

    public void setPanelMoneyLabel()
    {
        // Only panels that are currently active update their money display. The skill window is
        // refreshed whenever it exists.
        if (petGrowUP != null && petGrowUP.gameObject.activeSelf)
        {
            petGrowUP.setMoney();
        }

        if (petForgeSoul != null && petForgeSoul.gameObject.activeSelf)
        {
            petForgeSoul.moneyChange();
        }
        if (GetSkillWindow.instance != null)
        {
            GetSkillWindow.instance.RefreshMoney();
        }
        
    }

    public void setPanelMoney(Proto.Proto51400152 data)
    {
        // Because of else-if, at most one panel gets the data, and GrowUp wins if both are active.
        if (petGrowUP != null && petGrowUP.gameObject.activeSelf)
        {
            petGrowUP.setPanelMoney(data);
        }
        else if (petForgeSoul != null && petForgeSoul.gameObject.activeSelf)
        {
            petForgeSoul.setPanelMoney(data);
        }
    }

    private void getPanels()
    {
        // The petInfomations check makes the lookup run once. The PetInfomations panel must exist
        // because its result is used without a check; the other five are optional and stay null
        // when missing.
        if(petInfomations == null)
        {
            petInfomations = petFunctionalTab.getPanelByName(PetTagName[0]).GetComponent<PetInfomations>();
            GameObject go = petFunctionalTab.getPanelByName(PetTagName[1]);
            if (go != null)
            {
                petGrowUP = go.GetComponent<PetGrowUp>();
            }
            go = petFunctionalTab.getPanelByName(PetTagName[2]);
            if (go != null)
            {
                petForgeSoul = go.GetComponent<PetForgeSoul>();
            }
            go = petFunctionalTab.getPanelByName(PetTagName[3]);
            if (go != null)
            {
                petFuse = go.GetComponent<PetFuse>();
            }
            go = petFunctionalTab.getPanelByName(PetTagName[4]);
            if(go != null)
            {
                petProtect = go.GetComponent<PetProtect>();
            }
            go = petFunctionalTab.getPanelByName(PetTagName[5]);
            if(go != null)
            {
                petSkillPanel = go.GetComponent<PetSkillPanel>();
            }
        }
    }

    public bool isCreated()
    {
        // Always reports the panel as created.
        return true;
    }

    //* @Override
    public string getTitle(){ return LanUtil.getValue("105481"); }

    //* @Override
    public string getEnglishTitle(){ return "pets"; }
    

}
