/*
 * List cell that renders one property range as a single label line. The line is built from a
 * Hashtable holding type, isAttack, lowper and upper entries.
 */
using System;
using System.Collections;
using UnityEngine;
using AssemblyCSharp;
using Object = UnityEngine.Object;

public class InstrumentListCell : DragListCell 
{
	private UILabel lblProperty;
	
	public InstrumentListCell()
	{
	}
	
	public override void clean()
	{
		base.clean ();
	}
	
	protected override void createChildren()
	{
		// Scale is reset to one before the base class builds its children.
		transform.localScale = Vector3.one;
		
		base.createChildren();

		lblProperty = UICreate.createLabel(this.gameObject, 
		                                   "", 
		                                   0, 0, 100, 30, 20);
		lblProperty.effectStyle = UILabel.Effect.None;
		lblProperty.depth = 1;
	}
	
	protected override void setData(object obj)
	{
		Hashtable data = obj as Hashtable;

		int type = Convert.ToInt32(data["type"]);
		bool isAttack = Convert.ToBoolean(data["isAttack"]);
		// The bounds pass through Convert.ToInt64 before widening to double, so a fractional
		// double input is rounded; for example, 2.6 shows as 3.
		double lowper = Convert.ToInt64(data["lowper"]);
		double upper = Convert.ToInt64(data["upper"]);

		string typeStr = InstrumentUtil.getTypeStr(type);
		string attackStr = getAttackStr(isAttack);

		// The line is type text, then the attack or non-attack text, then the range; for example,
		// lowper 10 and upper 20 end in "10-20".
		lblProperty.text = typeStr + attackStr + lowper + "-" + upper;

	}

	private string getAttackStr(bool isAttack)
	{
		string str = "";
		if (isAttack)
			str = LanUtil.getValue(112024);
		else
			str = LanUtil.getValue(112025);

		return str;
	}
}
