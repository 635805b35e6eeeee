using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The player's own line under the faction fight ranking: the same columns as a ranking line
/// (FactionFightingPersonListItem), on its own background.
/// </summary>
public class FactionFightingItemCell : FactionFightingPersonListItem
{
	protected override void createChildren ()
	{
		w = 450;
		h = 35;
		base.createChildren ();
		UISprite bg = UICreate.createUISprite (gameObject, "titleBg1", w / 2f, 0f);
		bg.SetDimensions (w, h);
		bg.depth = -1;
	}

	/// <summary>Shows the player's own line (a FactionFightingPersonListItemVO).</summary>
	public new void setData (object obj)
	{
		setValue (obj);
	}
}
