/*
 * Page of a drag list holding up to six illusion tiles; the tiles are created on the first setData
 * rather than in createChildren, and each later setData reuses them.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

public class SpoorIllusionListPage:DragListCell
{
    private bool isCreated=false;
    private List<SpoorIllusionItem> itemList=new List<SpoorIllusionItem>();

    public override void clean(){
        base.clean();
    }

    protected override void createChildren ()
    {
    }

    private void init(){
        for (int i = 0; i < 6; i++) {
            // Three columns 149 apart and two rows 203 apart: x is -147, 2 and 151, and y is 105
            // for tiles 0-2 and -98 for tiles 3-5.
            SpoorIllusionItem item=UICreate.create<SpoorIllusionItem>(gameObject,-147 + (i % 3) * (140+6+3), 105 - i / 3 * (6 + 190+7));
            item.name="SpoorIllusionItem"+i;
            itemList.Add(item);
        }
        isCreated=true;
    }

    protected override void setData (object obj)
    {
        base.setData (obj);
        List<Proto.SpoorIllusionInfo> list=obj as List<Proto.SpoorIllusionInfo>;
        if(!isCreated)init();
        for (int i = 0; i < 6; i++) {
            // Tiles beyond the list are deactivated, and tiles in use are shown again here.
            itemList[i].gameObject.SetActive(i<list.Count);
            if(i<list.Count)
                itemList[i].setData(list[i]);
        }
    }

}
