/*
 * Fills a drag-list page with up to six mount cards laid out in a three-by-two grid. The cards are
 * created on the first setData call and are reused after that. Each later call shows and fills one
 * card per record and hides the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class MountIllusionListPage : DragListCell {

	private bool isCreated = false;

	private List<MountIllusionItem> itemList = new List<MountIllusionItem>();

	public override void clean(){
		base.clean ();

	}

	protected override void createChildren () {

	}

	void init(){
		for(int i = 0;i < 6 ;i ++){
			// Column x = -147 + (i%3)*149 gives -147, 2 and 151; row y = 105 - (i/3)*203 gives 105
			// and -98.
			MountIllusionItem item = UICreate.create<MountIllusionItem>(gameObject,-147 + (i % 3) * (4 + 145),105 - (i / 3) * (8 + 195));
			item.name = "MountIllusionItem" + i;
			itemList.Add(item);
			
		}
		isCreated = true;
	}

	protected override void setData(object obj){
		base.setData (obj);
		List<ProtoAIllusion> data = obj as List<ProtoAIllusion>;
		if(!isCreated) init ();
		// Cards past the data count are hidden, and cards in use are shown again here.
		for(int i = 0;i < 6;i ++){
			itemList[i].gameObject.SetActive(i < data.Count);
			if(i < data.Count) itemList[i].setData(data[i]);
		}
	}
}
