/*
 * Row in a list of join requests: name, level and combat power, plus accept and refuse buttons.
 * Both buttons post the same "rPeakResponseRequest" notification with a three-item list: the role
 * id as a string, "1" for accept or "2" for refuse, and the row's data object. The handler of that
 * notification decides what happens.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;

namespace AssemblyCSharp
{
public class RequestListCell : DragListCell
{
	private UILabel lblName,lblLvl,lblBattle;
	
	protected override void createChildren ()
	{
		base.createChildren();
		UISprite line = UICreate.createUISprite(gameObject,"cutoffRule",0f,-23f);
		line.alpha = 0.5f;
		line.SetDimensions(615,2);
		
		lblName = UICreate.createYellowLabel(gameObject,"16强赛",0,0,180,30,20);
		lblName.pivot = UIWidget.Pivot.Center;
		lblName.transform.localPosition = new Vector3(-222,-3,0);
		lblLvl = UICreate.createYellowLabel(gameObject,"56",0,0,150,30,20);
		lblLvl.pivot = UIWidget.Pivot.Center;
		lblLvl.transform.localPosition = new Vector3(-82,-3,0);
		lblBattle = UICreate.createYellowLabel(gameObject,"666661",59,8,100,30,20);
		lblBattle.pivot = UIWidget.Pivot.Center;
		lblBattle.transform.localPosition = new Vector3(61,-3,0);
		
		Button btnAccept = UICreate.createButton(gameObject, LanUtil.getValue(106133), 178, 0, 125, 60, 24);
		btnAccept.spaceX = 4;
		btnAccept.setDepth(1);
		btnAccept.setSize(84,34);
		btnAccept.onClick = onAccept;
		btnAccept.styleName = "Button2";
		Button btnRefuse = UICreate.createButton(gameObject, LanUtil.getValue(106134), 268, 0, 125, 60, 24);
		btnRefuse.onClick = onRefuse;
		btnRefuse.setDepth(1);
		btnRefuse.spaceX = 4;
		btnRefuse.styleName = "Button2";
		btnRefuse.setSize(84,34);
	}
	
	protected override void setData (object data)
	{
		ProtoTeamer teamer = data as ProtoTeamer;
		lblName.text = teamer.role_name;
		lblLvl.text = transLvl(teamer.role_level);
		lblBattle.text = teamer.role_force.ToString();
	}
	
	/// <summary>
	/// Levels above 1000 fill localized template 100362 with two parts, thousands and remainder:
	/// 2045 gives 2 and 45. Anything else shows the remainder plus suffix 100363: 56 gives 56 and
	/// the suffix. Exactly 1000 takes the second branch and shows 0.
	/// </summary>
	private string transLvl(int lvl){
		if(lvl > 1000 )
			return string.Format(LanUtil.getValue("100362"),lvl / 1000, lvl % 1000);
		return (lvl % 1000) + LanUtil.getValue("100363");
	}
	
	/// <summary>
	/// Here data is the inherited member, not the setData parameter, and is cast to ProtoTeamer for
	/// its role id.
	/// </summary>
	void onAccept(GameObject g){
		List<object> list = new List<object>();
		list.Add((data as ProtoTeamer).role_id.ToString());
		list.Add("1");
		list.Add(data);
		AppFacade.getInstance().SendNotification("rPeakResponseRequest",list);
	}
	
	void onRefuse(GameObject g){
		List<object> list = new List<object>();
		list.Add((data as ProtoTeamer).role_id.ToString());
		list.Add("2");
		list.Add(data);
		AppFacade.getInstance().SendNotification("rPeakResponseRequest",list);
	}
}
}
