/*
 * Lays out a 4-by-4 grid of item cells for the divine challenge mode from the shared
 * DivineUtil.itemListDic, with a centered name label and refresh and challenge buttons. setData
 * can run repeatedly: it rebuilds the cells each time but creates the label and buttons only once,
 * so their click handlers are bound a single time. The buttons only raise facade notifications and
 * change nothing in the panel themselves.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
    public class ChallengePanel : BasePanel
    {
        /// <summary>
        /// Local x,y of each of the 16 slots, row by row: x steps 60 across four columns and y
        /// steps -60 down four rows, so slot 5 sits at (120, -140).
        /// </summary>
        int[,] posArr ={{60, -80}, {120, -80}, {180, -80}, {240, -80}, 
					{60, -140}, {120, -140}, {180, -140}, {240, -140}, 
					 {60, -200}, {120, -200}, {180, -200}, {240, -200}, 
					 {60, -260},{ 120, -260}, {180, -260}, {240, -260}};
        List<DivineCellItem> list;
        UILabel monsterNameLabel;
        Image monsterImage;
        Button refreshBtn;
        Button challengeBtn;
        protected override void OnStart()
        {
            // setData clears this list, so OnStart has to have run before the first setData call.
            list = new List<DivineCellItem>();
        }

        public override void setData(System.Object data)
        {
            List<ToolVO> couldItemList = DivineUtil.itemListDic;
            // A cell is created for all 16 slots. Only slots that have an item get a vo and are
            // added to list; cells from an earlier call are destroyed first.
            foreach (DivineCellItem old in gameObject.GetComponentsInChildren<DivineCellItem>(true))
            {
                UnityEngine.Object.Destroy(old.gameObject);
            }
            list.Clear();
            // The loop bound is fixed at 16 to match posArr, so items past the 16th in itemListDic
            // get no cell.
            for (int i = 0; i < 16; i++)
            {		
			    GameObject go = new GameObject();
				DivineCellItem item = go.AddComponent<DivineCellItem>();
				go.layer=gameObject.layer;
				go.transform.parent=gameObject.transform;
		        item.position=new Vector2(posArr[i,0],posArr[i,1]);
                item.setLocation(posArr[i, 0], posArr[i, 1]);
                if (i < couldItemList.Count)
                {
                    item.name = couldItemList[i].name + "Image";
                    item.setVo(couldItemList[i]);
                    list.Add(item);
                }
            }
            // The null check lets a repeat setData reuse the one label instead of stacking new
            // ones.
            if (monsterNameLabel == null)
            {
                monsterNameLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30,20);
                monsterNameLabel.depth = NGUITools.CalculateNextDepth(gameObject);
                monsterNameLabel.pivot = UIWidget.Pivot.Center;
                monsterNameLabel.lineWidth = 100;
                monsterNameLabel.transform.localPosition = new Vector3(500,-80); 
            }

            if (refreshBtn == null)
            {
                refreshBtn = UICreate.createButton(gameObject, LanUtil.getValue(101206), 500, -360, 125, 60, 24);
                refreshBtn.onClick = onRefresh;
            }
            if (challengeBtn == null)
            {
                challengeBtn = UICreate.createButton(gameObject, LanUtil.getValue(101221), 700, -360, 125, 60, 24);
                challengeBtn.onClick = onChallenge;
            }
        }

        void onRefresh(GameObject go)
        {
            AppFacade.getInstance().SendNotification("sDivineAndRefresh");
        }
        void onChallenge(GameObject go)
        {
			AppFacade.getInstance().SendNotification("sOpenPk");
        }

        public override void dispose()
        {
            base.dispose();
        }
        
    }
}
