/*
 * Builds a skill window with background boards, a description panel, a button list, a clipped,
 * paged grid of skill cells read from the config for the player's career, and a row of four scheme
 * slots. When the UI is built, it registers a SkillMediator and sends "sSkillList". The public
 * update methods then refresh cells by skill id through skillDic, refresh the scheme slots and
 * refresh the description panel. The selection is held in the static selectedSkillID, which is
 * reset to 0 in destroy, and a highlight sprite is reparented onto the selected cell. Paging
 * tweens the grid sideways by pageWidth per page.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class SkillWindow : Window {
    /// <summary>
    /// Cells per page, laid out by InitSkillList as two rows of four.
    /// </summary>
    private const int PER_PAGE_NUM = 8;
    private GameObject skillPanel;
    private GameObject skillGrid;
    /// <summary>
    /// Used both as the grid's cell width and as the x step per page in gotoPage, so each page sits
    /// exactly one step apart.
    /// </summary>
    private int pageWidth = 580;
    /// <summary>
    /// One-based page number, kept within 1..totalPage by onClickArrowsHandler.
    /// </summary>
    private int currentPage = 1;
    private int totalPage = 0;
    private List<GameObject> pageShowList;
    /// <summary>
    /// Maps skill id to its list cell; a repeated id in the config overwrites the earlier entry.
    /// </summary>
    private Dictionary<int, SkillListCell> skillDic;
    /// <summary>
    /// Four scheme slots, filled by UpdateSkillScheme from index 1 of the skill id list.
    /// </summary>
    private SkillListCell[] skillScheme = new SkillListCell[4];
    private GameObject skillSchemeGO;
    /// <summary>
    /// Static and set in OnStart to this window's content transform, so the most recently started
    /// window overrides it.
    /// </summary>
    public static Transform root;
    private UIPanel roopUIpanel;

    private SkillDesPanel skilldesPanel;
    private CustomInlayButton rightArrowsIcon;
    private CustomInlayButton leftArrowsIcon;
    /// <summary>
    /// Static selection shared by all instances; 0 means nothing is selected yet.
    /// </summary>
    public static int selectedSkillID = 0;
    private UIAtlasSimpleBg selectedSkillBg;

    protected override void OnStart() {
        setSize(978, 510);
        root = content.transform;
        skillDic = new Dictionary<int, SkillListCell>();
        pageShowList = new List<GameObject>();
        initUI();
    }

    protected void initUI() {
        InitItemBg();

        skilldesPanel = UICreate.create<SkillDesPanel>(this.gameObject, 800, -178, 0);
        skilldesPanel.gameObject.name = "SkillDesPanel";

        GameObject buttonListObject = new GameObject();
        ButtonList buttonList = buttonListObject.AddComponent<ButtonList>();
        buttonListObject.name = "ButtonList";
        buttonListObject.layer = this.content.layer;
        buttonListObject.transform.parent = this.content.transform;
        buttonList.gameObject.transform.localPosition = new Vector3(-140, 30, 0);
        buttonList.setType(9, "skill");



        skillPanel = new GameObject();
        skillPanel.transform.parent = content.transform;
        skillPanel.name = "skillPanel";
        skillPanel.transform.localPosition = new Vector3(412, -446, 0);
        skillPanel.transform.localScale = Vector3.one;

        // The panel soft-clips to a 580-wide rect, equal to pageWidth, so only one page of the
        // grid shows at a time.
        roopUIpanel = skillPanel.AddComponent<UIPanel>();
        roopUIpanel.clipping = UIDrawCall.Clipping.SoftClip;
        roopUIpanel.clipRange = new Vector4(-90, 260, 580, 270);
        roopUIpanel.clipSoftness = new Vector2(0, 0);
        roopUIpanel.depth = this.getParentDepth() + 1;
        // Cells being dragged use a depth one above the clipping panel.
        SkillConfig.dragItemDepth = this.getParentDepth() + 2;

        skillGrid = new GameObject();

        UIGrid uiGrid = skillGrid.AddComponent<UIGrid>();
        uiGrid.cellWidth = pageWidth;
        uiGrid.cellHeight = 300;
        skillGrid.name = "skillGrid";
        skillGrid.transform.parent = skillPanel.transform;
        skillGrid.transform.localPosition = new Vector3(-25, -40, 0);
        skillGrid.transform.localScale = Vector3.one;

        // Created under the panel, then moved onto the selected cell by SetSelectedSkill.
        selectedSkillBg = UICreate.createUIAtlasSimpleBg(skillPanel, UrlManager.ModuleAtlasPath("toolIcon", "lightBG", "uiatlas"), 0, 0, 100, 100, 0);

        // Must run after skilldesPanel and selectedSkillBg exist, because SetSelectedSkill uses
        // both.
        InitSkillList();
        InitSkillScheme();
        AppFacade.getInstance().RegisterMediator(new SkillMediator(this));
        AppFacade.getInstance().SendNotification("sSkillList");
    }

    private void InitItemBg() {
        UISprite img1 = UICreate.createUISprite(imageContain.gameObject, "defaultBaseboard1", 332, -238);
        img1.name = "itemImage1";
        img1.SetDimensions(590, 288);
        img1.depth = -1;

        UISprite img2 = UICreate.createUISprite(imageContain.gameObject, "defaultBaseboard12", 332, -478);
        img2.name = "itemImage2";
        img2.SetDimensions(591, 180);
        img1.depth = -1;

        UISprite img3 = UICreate.createUISprite(imageContain.gameObject, "defaultBaseboard11", 800, -330);
        img3.name = "itemImage3";
        img3.SetDimensions(328, 472);
        img1.depth = -1;

        UISprite img4 = UICreate.createUISprite(imageContain.gameObject, "defaultBaseboard6", 800, -154);
        img4.name = "itemImage4";
        img4.SetDimensions(316, 110);
        img4.depth = 0;

        UISprite img5 = UICreate.createUISprite(imageContain.gameObject, "defaultBaseboard3", 800, -388);
        img5.name = "itemImage5";
        img5.SetDimensions(316, 346);
        img5.depth = 0;
    }

    private void InitSkillScheme() {
        skillSchemeGO = UICreate.createGameObject(content, 0, 0, 0);
        skillSchemeGO.name = "schemeGO";
        skillSchemeGO.transform.localPosition = new Vector3(123, -478, 0);

        UISprite schemeTitleBg = UICreate.createUISprite(skillSchemeGO, "titleBg3", 210, 114);
        schemeTitleBg.SetDimensions(436, 36);
        schemeTitleBg.depth = 1;

        UISprite schemeTitle = UICreate.createUISprite(schemeTitleBg.gameObject, "skillSet", 0, 0);
        schemeTitle.depth = schemeTitleBg.depth + 1;
        for (int i = 0; i < 4; i++) {
            UISprite bg = UICreate.createUISprite(skillSchemeGO, "defaultBaseboard4", i * 140, 31);
            bg.SetDimensions(130, 118);
            bg.depth = 1;

            skillScheme[i] = UICreate.create<SkillListCell>(skillSchemeGO, i * 140, 31, -5);
            skillScheme[i].SetDepth(2);
            skillScheme[i].index = i + 1;
            skillScheme[i].name = i.ToString();
        }
    }

    public void InitSkillList() {
        GameObject pageContainer = null;
        // Skill ids come from the config path "skillList.<career>.skill" as a list whose items are
        // parsed to int.
        List<object> list = JsonUtil.getMiniObject(SkillConfig.getConfig(), "skillList." + PlayerData.getInstance().data.career + ".skill") as List<object>;

        for (int i = 0; i < list.Count; i++) {
            // A new page container starts at every multiple of 8; for example, i = 9 gives index 1
            // on page 2, which was created at i = 8.
            int index = i % PER_PAGE_NUM;
            if (index == 0) {
                totalPage++;
                pageContainer = UICreate.createGameObject(skillGrid, 0, 0, 0);
                pageContainer.name = "Page " + totalPage;
            }
            SkillListCell cell = UICreate.create<SkillListCell>(pageContainer, 0, 0, 0);
            // Column is index % 4 and row is index / 4; for example, index 5 gives x = -270 + 140
            // = -130 and y = 373 - 123 = 250.
            cell.transform.localPosition = new Vector3(-270 + (index % 4) * 140, 373 - (index / 4) * 123);
            cell.name = i.ToString();
            int skillId = int.Parse(list[i].ToString());
            cell.SetSkillID(skillId);
            skillDic[skillId] = cell;
        }
        // With no earlier selection, the first skill in the list becomes selected; isFirst forces
        // the highlight even when the id is unchanged.
        if (selectedSkillID == 0)
            selectedSkillID = int.Parse(list[0].ToString());
        this.SetSelectedSkill(selectedSkillID, true);
        // Restores the grid position when the page had already moved past the first one.
        if (currentPage > 1) {
            gotoPage();
        }
    }

    /// <summary>
    /// Destroys the arrow buttons and the skill cells, clears the static selection, removes the
    /// mediator by name, and restarts HookControl if hooking is active, before the base teardown.
    /// </summary>
    public override void destroy() {
        selectedSkillID = 0;
        if (leftArrowsIcon != null) {
            this.leftArrowsIcon.dispose();
            UnityEngine.Object.Destroy(this.leftArrowsIcon.gameObject);
            leftArrowsIcon = null;
        }
        if (rightArrowsIcon != null) {
            this.rightArrowsIcon.dispose();
            UnityEngine.Object.Destroy(this.rightArrowsIcon.gameObject);
            rightArrowsIcon = null;
        }
        if (skillDic != null) {
            foreach (KeyValuePair<int, SkillListCell> keyValuePair in skillDic) {
                if (keyValuePair.Value != null) {
                    Object.Destroy(keyValuePair.Value.gameObject);
                }
            }
            skillDic.Clear();
            skillDic = null;
        }

        if (pageShowList != null) {
            int length = pageShowList.Count;
            for (int i = 0; i < length; i++) {
                GameObject box = pageShowList[i];
                if (box != null) {
                    UnityEngine.Object.Destroy(box);
                    box = null;
                }
            }
            pageShowList.Clear();
            pageShowList = null;
        }

        selectedSkillID = 0;
        AppFacade.getInstance().RemoveMediator("SkillMediator");

        if (GlobalVar.hooking) {
            HookControl.Instance.Stop();
            HookControl.Instance.Start();
        }
        base.destroy();
    }

    /// <summary>
    /// Steps currentPage and tweens only while it stays within 1..totalPage; for example, with
    /// totalPage 2 on page 2, a right click gives 3, which is set back to 2 without moving.
    /// </summary>
    void onClickArrowsHandler(GameObject go) {
        ActivityIcon icon = go.GetComponent<CustomInlayButton>();
        switch (icon.name) {
            case "rightArrows":
                currentPage++;
                if (currentPage <= totalPage) {
                    gotoPage();
                } else {
                    currentPage = totalPage;
                }
                break;
            case "leftArrows":
                currentPage--;
                if (currentPage > 0) {
                    gotoPage();
                } else {
                    currentPage = 1;
                }
                break;
        }
    }

    private void gotoPage() {
        // Page 1 gives x = -30 and page 2 gives -(580) - 30 = -610, which shifts the grid left by
        // one page width per page.
        int finalX = -((currentPage - 1) * pageWidth) - 30;
        iTween.MoveTo(skillGrid.gameObject, iTween.Hash("position", new Vector3(finalX, -40, 0), "time", 0.4f, "islocal", true));
        changePage(currentPage - 1);
    }

    /// <summary>
    /// Marks only the page indicator at the zero-based index as chosen and clears all others.
    /// </summary>
    private void changePage(int index) {
        int len = pageShowList.Count;
        for (int i = 0; i < len; i++) {
            MailPagePrb page = pageShowList[i].GetComponent<MailPagePrb>();
            if (i == index) {
                page.setChoose(true);
            } else {
                page.setChoose(false);
            }
        }
    }

    /// <summary>
    /// Full refresh: every cell, the scheme slots from SkillDataCenter.skillIDList, and the
    /// description panel with false.
    /// </summary>
    public void SetSkillData() {
        foreach (SkillListCell cell in skillDic.Values) {
            cell.UpdateSkillData();
        }
        UpdateSkillScheme(SkillDataCenter.skillIDList);
        skilldesPanel.UpdateData(false);
    }

    /// <summary>
    /// Refreshes every cell, but refreshes the description panel (with true) only when the upgraded
    /// skill is the selected one.
    /// </summary>
    public void rSkillUpgrade(int skillID) {
        foreach (SkillListCell cell in skillDic.Values) {
            cell.UpdateSkillData();
        }
        if (SkillWindow.selectedSkillID == skillID)
            skilldesPanel.UpdateData(true);
    }

    public void UpdateSkillEquipState(int skillID) {
        bool isEquipped = SkillDataCenter.HasEquipped(skillID);
        SkillListCell cell = null;
        // TryGetValue skips ids that have no cell in this career's list.
        if (skillDic.TryGetValue(skillID, out cell)) {
            cell.Equip(isEquipped);
        }
        if (skillID == SkillWindow.selectedSkillID) {
            skilldesPanel.Equip(isEquipped);
        }
    }

    /// <summary>
    /// Element 0 of the list is skipped and element i fills slot i - 1; for example, [a, b, c, d,
    /// e] puts b to e into slots 0 to 3.
    /// </summary>
    public void UpdateSkillScheme(List<int> skillList = null) {
        if (skillList == null)
            skillList = SkillDataCenter.skillIDList;
        for (int i = 1; i < skillList.Count; i++) {
            skillScheme[i - 1].SetSkillID(skillList[i]);
        }
    }

    /// <summary>
    /// skillID must be a key of skillDic, or the indexer throws; the highlight moves and the
    /// description reloads only when the id changes or isFirst is set.
    /// </summary>
    public void SetSelectedSkill(int skillID, bool isFirst = false) {
        if (selectedSkillID != skillID || isFirst) {
            selectedSkillID = skillID;
            selectedSkillBg.transform.parent = skillDic[skillID].transform;
            selectedSkillBg.transform.localPosition = Vector3.zero;
            skilldesPanel.SetSkillID(skillID);
        }
    }
}
