/*
 * Builds one cell of the skill catalogue grid from a skill id and turns its effect on only while
 * the cell sits inside the visible band of the scrolling list. Init must run before SetData,
 * because SetData uses the PetSkillCell2 that Init adds. SetData also adds the cell to
 * AllSkillPanel.instance.itemList, so a panel instance must exist by then. That list is how the
 * panel reaches every cell when it shows or hides their effects.
 */
using System;
using UnityEngine;
using AssemblyCSharp;
using System.Collections.Generic;
using Proto;

public class AllItem : MonoBehaviour
{
	private ToolImage thingImage;
	private PetSkillCell2 petCell;
	
	private UIDraggablePanel content;
	
	private ToolVO toolVO;
	
	//初始化
	public void Init() {
		petCell = this.gameObject.AddComponent<PetSkillCell2>();
		petCell.isCreateEffect(false);
		
		// Assumes the cell's grandparent holds the UIDraggablePanel, which is the scroll content
		// above the section object, so dragging a cell scrolls the list.
		petCell.gameObject.AddComponent<UIDragPanelContents>().draggablePanel = this.gameObject.transform.parent.parent.GetComponent<UIDraggablePanel>();
		content = petCell.gameObject.GetComponent<UIDragPanelContents>().draggablePanel;
	}
	
	//设置数据
	public void SetData(object data) {
		
		// The skill id arrives as an object; Convert.ToInt32 below throws if its text is not
		// numeric.
		string skillID = data.ToString();
		
		ProtoBeastSkill vo = new ProtoBeastSkill();
		Dictionary<string, object> skillData = MountEvolutionConfig.getSkillConfig();
		
		vo.skill_id = Convert.ToInt32(skillID);
		vo.quality = AssemblyCSharp.JsonUtil.getInt(skillData,skillID.ToString()+".skillQuality");
		
		petCell.SetAllSKill(vo);
		
		AllSkillPanel.instance.itemList.Add(this);
	}
	
	//判断是否需要启动特效
	public void SetEffect() {
		
		if(content == null || petCell == null || petCell.GetBg() == null) return;
		
		int min = (int)content.gameObject.transform.localPosition.y;
		int max = min + 346;
		int cent = (int)(petCell.GetBg().transform.localPosition.y + Math.Abs(petCell.GetBg().transform.parent.transform.localPosition.y) + Math.Abs(petCell.GetBg().transform.parent.parent.transform.localPosition.y));
		// Worked example: content at y 100 gives a band from 100 to 446; background y 0, parent y
		// -175 and grandparent y -154 give cent 329, which is inside, so the effect shows.
		if(min < cent && cent < max) petCell.SetEffectActive(true);
		else petCell.SetEffectActive(false);
	}
	
	/// <summary>
	/// Sets the effect on or off regardless of position.
	/// </summary>
	public void SetEffectEnable(bool isShow) {
		if (petCell != null) petCell.SetEffectActive(isShow);
	}
}
