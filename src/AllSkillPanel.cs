/*
 * Window that lists all pet skills grouped by category. OnStart sets the background and size,
 * builds the frame, title and scroll container, and hides the effects of PetSkillPanel while this
 * window is open. When the container signals completion, addDetail reads "allSkill.id" from the
 * pet config, a list of id lists, and stacks one AllSkillPanelItem per category downward. The
 * static instance is set in the constructor and cleared in destroy; cells register themselves in
 * itemList through it.
 */
using UnityEngine;
using AssemblyCSharp;
using System.Collections.Generic;
using Proto;

public class AllSkillPanel : Window
{
	private GameObject myContent;
	
	private ScrollContainer scontainer;
	
	private int w = 574;
	private int h = 444;
	
	public List<AllItem> itemList;
	private UISprite spriteBg2;
	private UISprite spriteBg1;
	private UISprite spriteBg3;
	private UILabel lblTitle;
	public static AllSkillPanel instance;
	/// <summary>
	/// Publishes the instance before any cell is built, because AllItem.SetData adds itself through
	/// AllSkillPanel.instance.
	/// </summary>
	public AllSkillPanel() {
		instance = this;
	}
	
	protected override void OnStart()
	{
		base.OnStart();
		
		setBGStyle("defaultBaseboard0");
		// itemList must exist before addDetail creates cells, since each cell appends itself
		// during SetData.
		itemList = new List<AllItem>();
		
		setSize(w, h);
		
		myContent = UICreate.createGameObject(this.gameObject, w / 2,-211, 0); 
		
		InitUI();
        if (PetSkillPanel.instance != null) PetSkillPanel.instance.SetEffect(false);
	}
	
	private void InitUI() {
		
		spriteBg1 = UICreate.createUISprite(myContent, "defaultBaseboard10", 0, -28);
		spriteBg1.SetDimensions(527, 370);
		spriteBg1.depth = 1;
		spriteBg2 = UICreate.createUISprite(myContent, "defaultBaseboard6", 0, -28);
		spriteBg2.SetDimensions(505, 346);
		spriteBg2.depth = 2;
		spriteBg3 = UICreate.createUISprite(myContent, "titleBg7", 0, 180);
		spriteBg3.SetDimensions(308, 30);
		spriteBg3.depth = 3;
		lblTitle = UICreate.createLabel(myContent, "", 0, 0, 100, 30, 20);
		lblTitle.pivot = UIWidget.Pivot.Center;
		lblTitle.depth = 4;
		lblTitle.text = "技能图鉴";
		lblTitle.transform.localPosition = new Vector3(0, 180, 0);
		
		scontainer = UICreate.createScrollContainer( myContent);
		scontainer.dragable = true;
		scontainer.setLocation(0,118, 0);
		scontainer.setSize(w, h);
		// Sections are only created once the container reports completion, through addDetail.
		scontainer.onComplete = addDetail;
		scontainer.setDepth(this.getParentDepth() + 2);
	}
	
	private void Effect() {
		
		for (int i = 0; i < instance.itemList.Count; i++)
		{
			instance.itemList[i].SetEffect();
		}
	}

    /// <summary>
    /// Forces every registered cell's effect on or off, without checking its position.
    /// </summary>
    public void SetEffect(bool isShow)
    {
        for (int i = 0; i < instance.itemList.Count; i++)
        {
            instance.itemList[i].SetEffectEnable(isShow);
        }
    }

	private void addDetail( GameObject gameobject ){
		scontainer.content.GetComponent<UIPanel>().baseClipRegion = new Vector4(0f, -148.0f, w, 335f);
		scontainer.content.GetComponent<BoxCollider>().enabled = false;
		Dictionary<string, object> allPetData = ConfigManager.getInstance().getMiniJson("pet");
		List<object> list = JsonUtil.getMiniObject(allPetData, "allSkill.id") as List<object>;
		
		int y = 0;
		int i = 0;
		// Each section moves y down by rows times 100 plus 54. For example, 7 skills give 2 rows,
		// so the next section starts 254 lower.
		for (int cat = 0; cat < list.Count; cat++)
		{
			int line = GetLine(list[cat] as List<object>);
			GameObject cell = UICreate.createGameObject(scontainer.content.gameObject,0,y,0);
			y -= line * 100 + 54;
			AllSkillPanelItem panel = cell.AddComponent<AllSkillPanelItem>();
			panel.name = "cell_" + i;
			// i counts sections and selects the matching entry of "allSkill.title" inside the
			// item.
			panel.SetData(list[cat] as List<object> , i);
			i ++;
		}
	}
	
	public override void destroy()
	{
        // Restores PetSkillPanel effects before the base teardown, then clears the static
        // reference.
        if (PetSkillPanel.instance != null) PetSkillPanel.instance.SetEffect(true);
		base.destroy();
		instance = null;
	
	}
	
	/// <summary>
	/// Rounds up the division by five per row: 7 gives 2, 10 gives 2, 0 gives 0.
	/// </summary>
	public int GetLine( List<object> list) {
		
		int len = list.Count;
		int rowCount = len / 5;
		int rest = len % 5;
		if(rest != 0) rowCount ++;
		
		return rowCount;
		
	}

}
