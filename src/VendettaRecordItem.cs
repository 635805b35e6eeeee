/*
 * Fills up to six VendettaRecordListCell children from a list of ProtoKiller, creating each on
 * first use, reusing it later and hiding those beyond the list's length.
 */
using AssemblyCSharp;
using Proto;
using System.Collections.Generic;
using UnityEngine;

class VendettaRecordItem : DragListCell {
	private VendettaRecordListCell[] cellList = new VendettaRecordListCell[6];
	protected override void setData(object obj) {
		gh.gameObject.SetActive(false);
		var dataList = obj as List<ProtoKiller>;
        var posy = -160;
        var posx = 0;
        for (int j = 0; j < dataList.Count; j++) {
            // Existing cells are reused and given the new data.
            if (cellList[j] == null) {
                cellList[j] = UICreate.create<VendettaRecordListCell>(gameObject, posy, posx, 0);
                cellList[j].gameObject.name = j.ToString();
            } 
            cellList[j].gameObject.SetActive(true);
            cellList[j].data = dataList[j];
            // Cells go in pairs: the first position value alternates between -160 and 170, while
            // the second drops by 113 after each pair. Positions apply only when a cell is first
            // created.
            if (j % 2 == 1) { posy = -160; posx -= 113; }
            else posy += 330;
        }
        for (int k = dataList.Count; k < cellList.Length; k++) {
            if (cellList[k] != null) cellList[k].gameObject.SetActive(false);
        }
	}
}
