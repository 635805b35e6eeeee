/*
 * Lays out one category section of the catalogue. SetData places a title label taken from
 * "allSkill.title" at position num, over a background bar. It then creates one AllItem per id,
 * five per row and 100 units apart, starting 75 below the title. It also adds a trigger collider
 * that starts disabled and is switched on later by Delay through the default frame timer.
 */
using UnityEngine;
using AssemblyCSharp;
using System.Collections.Generic;
using Proto;

public class AllSkillPanelItem : MonoBehaviour
{
	private BoxCollider myBoxCollider;
	private bool isChange = false;
	
	private UILabel lblTitle;
	private UISprite spriteBg;

	public void SetData(List<object> list, int num)
	{
		//初始化标题
		object title = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("pet"), "allSkill.title");
		List<object> titleList = title as List<object>;
		lblTitle = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);		
		// "allSkill.title" needs at least num plus one entries, or indexing throws.
		lblTitle.text = titleList[num].ToString();
		lblTitle.pivot = UIWidget.Pivot.Center;
		lblTitle.transform.localPosition = Vector3.zero;
		lblTitle.depth = 5;
		
		spriteBg = UICreate.createUISprite(this.gameObject, "titleBg1", 0, 0);
		spriteBg.SetDimensions(289, 30);
		spriteBg.depth = 2;
		
		//初始化 item
		int len = list.Count;
		
		// Full rows are built first, then the remaining rest items go into one more row.
		int rowCount = len / 5;
		int rest = len % 5;
		int index = 0;
		if (rest == 0) {
			for (int k = 0; k < rowCount; k ++) {
				for (int j = 0; j < 5; j ++) {
			   		GameObject itemGO = UICreate.createGameObject(this.gameObject, 0, 0, 0);
					// Column offsets of -200 to 200 centre the five cells. For example, index 6
					// gives k 1 and j 1, at x -100 and y -175.
					itemGO.transform.localPosition = new Vector3((j-2)*100, -75 - (k*100),0);
					AllItem allItem = itemGO.AddComponent<AllItem>();
					allItem.Init();
					allItem.SetData(list[index]);
			
					allItem.name = "item_" + index;
					index ++;
			 	}
			}
		} else {
			int k = 0;
			for (k = 0; k < rowCount; k ++) {
				for (int j = 0; j < 5; j ++) {
			   		GameObject itemGO = UICreate.createGameObject(this.gameObject, 0, 0, 0);
					itemGO.transform.localPosition = new Vector3((j-2)*100, -75 - (k*100),0);
					AllItem allItem = itemGO.AddComponent<AllItem>();
					allItem.Init();
					allItem.SetData(list[index]);
			
					allItem.name = "item_" + index;
					index ++;
			 	}
			}
			
			// The last, partial row sits one row below the full rows and fills from the left
			// column, -200.
			k = rowCount;
			for (int j = 0; j < rest; j ++)
		  	{
		   		GameObject itemGO = UICreate.createGameObject(this.gameObject, 0, 0, 0);
				itemGO.transform.localPosition = new Vector3((j-2)*100, -75 - (k*100),0);
				AllItem allItem = itemGO.AddComponent<AllItem>();
				allItem.Init();
				allItem.SetData(list[index]);
			
				allItem.name = "item_" + index;
				index ++;
		  	}  
		}
		
		myBoxCollider = this.gameObject.AddComponent<BoxCollider>();
		myBoxCollider.size = new Vector3(500, 500);
		myBoxCollider.center = new Vector3(0, 0, 10);
		myBoxCollider.isTrigger = true;
		myBoxCollider.enabled = false;
		
		// Assumes the parent holds the UIDraggablePanel, so dragging a section also scrolls the
		// list.
		this.gameObject.AddComponent<UIDragPanelContents>().draggablePanel = this.gameObject.transform.parent.GetComponent<UIDraggablePanel>();
		FrameTimerManager.getInstance("default").add(30,1,Delay);
	}
	
	/// <summary>
	/// Removes itself from the timer after enabling the collider.
	/// </summary>
	private void Delay(){
		if(myBoxCollider != null) myBoxCollider.enabled = true;
		FrameTimerManager.getInstance("default").remove(Delay);
	}
}
