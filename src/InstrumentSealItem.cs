/*
 * Draws one instrument cell in the seal list: a background, a head icon and a name image. setData
 * reads type and index from a Hashtable and builds both sprite URLs from the configured name for
 * that type. It shows the selected background when the index equals the shared
 * InstrumentUtil.SelectIndex and greys the icons when that slot is inactive. Clicking a different
 * cell stores its index as the selection and sends "InstrumentSealInfo", which
 * InstrumentSealMediator passes on to the window.
 */
using System.Collections;

using AssemblyCSharp;
using UnityEngine;

public class InstrumentSealItem : DragListCell
{
	private UIAtlasSimpleBg itemBg ;
	private UIAtlasSimpleBg itemHead;
	private UIAtlasSimpleBg itemName;
	private int type;
	private int index;
	protected override void createChildren ()
	{
		onClick = OnAllClick;

		base.createChildren ();
		itemBg=UICreate.createUIAtlasSimpleBg (gameObject, "", 0, 0, 264, 114);
		itemBg.depth = 0;

		// The head and name images start at 1x1; MakePixelPerfect in setData resizes them to their
		// sprites.
		itemHead=UICreate.createUIAtlasSimpleBg (gameObject, "", -75, 0, 1, 1);
		itemHead.depth = 1;

		itemName = UICreate.createUIAtlasSimpleBg (gameObject, "", 45, 0, 1, 1);
		itemName.depth = 2;
	}

	void OnAllClick(GameObject go)
	{
		// Clicking the cell that is already selected does nothing. The background of the old
		// selection changes only when setData runs again.
		if(index==InstrumentUtil.SelectIndex)return;
		InstrumentUtil.SelectIndex = index;
		AppFacade.getInstance ().SendNotification ("InstrumentSealInfo",InstrumentUtil.getSealHash(index));
	}
	protected override void setData (object obj)
	{
		base.setData (obj);
		Hashtable hash = obj as Hashtable;
		type = System.Convert.ToInt32(hash ["type"]);
		index = System.Convert.ToInt32(hash ["index"]);
		
		// The config key is "<type>.name", so type 3 reads "3.name". That name picks the head
		// sprite, and the name plus "_name" picks the title sprite.
		string name = JsonUtil.getString (InstrumentUtil.getConfig (),type + ".name");
		itemName.Url = UrlManager.ModuleAtlasPath ("instrument", name+"_name");
		itemName.MakePixelPerfect ();
		itemHead.Url = UrlManager.ModuleAtlasPath ("instrument", name);
		itemHead.MakePixelPerfect ();

		// Both branches choose the background the same way; they differ only in greying.
		if(!InstrumentUtil.getActive(index))
		{
			if(InstrumentUtil.SelectIndex==index)
			{
				itemBg.Url = UrlManager.ModuleAtlasPath ("artifact", "select");
			}
			else
			{
				itemBg.Url = UrlManager.ModuleAtlasPath ("artifact", "unselect");
			}
			itemName.setGray(true);
			itemHead.setGray(true);

		}
		else
		{
			if(InstrumentUtil.SelectIndex==index)
			{
				itemBg.Url = UrlManager.ModuleAtlasPath ("artifact", "select");
			}
			else
			{
				itemBg.Url = UrlManager.ModuleAtlasPath ("artifact", "unselect");
			}
			itemName.setGray(false);
			itemHead.setGray(false);
		}
	}
	
	public override void clean ()
	{
		base.clean ();
		// Each child is set to null after Clean, so a repeated clean call skips it.
		if(itemBg != null)
		{
			itemBg.Clean();
			itemBg = null;
		}
		if(itemHead != null)
		{
			itemHead.Clean();
			itemHead = null;
		}
		if(itemName != null)
		{
			itemName.Clean();
			itemName = null;
		}
	}
}
