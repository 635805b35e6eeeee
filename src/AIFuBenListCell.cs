/*
 * Builds one row of a scrolling list: a hidden highlight sprite, a place label and a text label.
 * setData fills the place from the row's zero-based sequence index plus one, and the text from the
 * row object. A click records the row and its index in the shared AIFuBenData singleton, and
 * switches off the light of the row chosen before, so the last row clicked is the one lit.
 */
using System.Collections;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// One line of the AI dungeon ranking (an entry of AIFuBenData.rankData): the place and the
/// entry; a click chooses the line (AIFuBenData.currentSelectedIndexCell) and lights it.
/// </summary>
public class AIFuBenListCell : DragListCell
{
	private UILabel rankLabel;
	private UILabel infoLabel;
	private UISprite light;

	protected override void createChildren ()
	{
		base.createChildren ();
		light = UICreate.createUISprite (gameObject, "task_select", w / 2f - 60, 0f);
		light.name = "light";
		light.SetDimensions (w - 10, h - 4);
		light.gameObject.SetActive (false);
		rankLabel = UICreate.createLabel (gameObject, "", -50, 0, 60, 30, 20);
		rankLabel.name = "rank";
		rankLabel.depth = 1;
		infoLabel = UICreate.createLabel (gameObject, "", 20, 0, w - 80, 30, 20);
		infoLabel.name = "info";
		infoLabel.depth = 1;
		UIEventListener.Get (gameObject).onClick += onCellClick;
	}

	protected override void setData (object obj)
	{
		base.setData (obj);
		// The place is one-based, so the cell at sequence index 0 shows "1".
		rankLabel.text = (cellSeqIndex + 1).ToString ();
		// A null item shows an empty line instead of throwing on ToString.
		infoLabel.text = obj != null ? obj.ToString () : "";
	}

	public override void selected (bool s)
	{
		// Guards against selected being called before createChildren has built the sprite.
		if (light != null)
			light.gameObject.SetActive (s);
	}

	private void onCellClick (GameObject go)
	{
		AIFuBenData data = AIFuBenData.getInstance ();
		// The check against this keeps a second click on the same row from switching its light off
		// and then on again.
		if (data.currentSelectedIndexCell != null && data.currentSelectedIndexCell != this)
			data.currentSelectedIndexCell.selected (false);
		data.currentSelectedIndexCell = this;
		data.currentSelectedIndex = cellSeqIndex;
		selected (true);
	}
}
