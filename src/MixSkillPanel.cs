/*
 * Shows a window that lists every skill-book group from the pet config "skillBook.id" entry in a
 * draggable scroll container. Once the container signals completion, addDetail stacks one
 * MixSkillPanelItem per group vertically, giving each group a height based on how many rows of
 * five books it needs.
 */
using AssemblyCSharp;
using System.Collections.Generic;
using UnityEngine;

public class MixSkillPanel : Window
{
    /// <summary>
    /// Set in the constructor and cleared after base.destroy, so it is null while no panel is open.
    /// </summary>
    public static MixSkillPanel instance;
    private GameObject myContent;
    private int w = 574;
    private int h = 444;
    private ScrollContainer scontainer;


    protected override void OnStart()
    {
        base.OnStart();
        setBGStyle("defaultBaseboard0");
        setSize(w, h);
        myContent = UICreate.createGameObject(this.gameObject, w / 2, -211f);
        InitUI();
    }

    public override void destroy()
    {
        base.destroy();
        instance = null;
    }

    public MixSkillPanel()
    {
        instance = this;
    }

    void InitUI()
    {
        UISprite spriteBg1 = UICreate.createUISprite(myContent, "defaultBaseboard10", 0, -28);
        spriteBg1.SetDimensions(527, 370);
        spriteBg1.depth = 1;

        UISprite spriteBg2 = UICreate.createUISprite(myContent, "defaultBaseboard6", 0, -28);
        spriteBg2.SetDimensions(505, 346);
        spriteBg2.depth = 2;

        UISprite spriteName = UICreate.createUISprite(myContent, "titleBg7", 0, 180);
        spriteName.SetDimensions(308, 30);
        spriteName.depth = 3;

        UILabel temp = UICreate.createLabel(myContent, "", 0, 0, 100, 30, 20);
        temp.pivot = UIWidget.Pivot.Center;
        temp.depth = 4;
        temp.text = "获得技能书";
        temp.transform.localPosition = new Vector3(0f, 180f);

        scontainer = UICreate.createScrollContainer(myContent);
        scontainer.dragable = true;
        scontainer.setLocation(0, 118, 0);
        scontainer.setSize(w, h);
        // The rows are built only after the container is ready, because addDetail sets the clip
        // region on the container's content panel.
        scontainer.onComplete = addDetail;
        scontainer.setDepth(getParentDepth() + 2);
    }

    void addDetail(GameObject gameobject)
    {
        int count = 0;
        scontainer.content.GetComponent<UIPanel>().baseClipRegion = new Vector4(0, -153f, w, 346);
        Dictionary<string, object> petConfig = ConfigManager.getInstance().getMiniJson("pet");
        List<object> list = JsonUtil.getMiniObject(petConfig, "skillBook.id") as List<object>;
        int groupY = 0;

        for (int i = 0; i < list.Count; i++)
        {
            int rowCount = GetLine(list[i] as List<object>);
            GameObject bg = UICreate.createGameObject(scontainer.content.gameObject, 0, groupY);
            // Each group takes 100 per row plus 54; for example, a group of 7 books needs 2 rows,
            // so the next group starts 254 lower.
            groupY -= (rowCount * 100) + 54;
            MixSkillPanelItem item = bg.AddComponent<MixSkillPanelItem>();
            item.name = "cell_" + count;
            item.SetData(list[i] as List<object>, count);
            count++;
        }
    }

    /// <summary>
    /// Rounds up the number of rows of five; for example, 7 books give 1 row with 2 left over, so 2
    /// rows are returned, and an empty list gives 0.
    /// </summary>
    public int GetLine(List<object> list)
    {
        int bookCount = list.Count;
        int rowCount = bookCount / 5;
        int rest = bookCount % 5;
        if (rest != 0)
            rowCount += 1;
        return rowCount;
    }
}
