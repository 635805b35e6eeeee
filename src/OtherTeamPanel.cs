/*
 * Lists other teams in a paged DragList of OtherTeamListCell rows, under a header row of column
 * titles. When the list scrolls to its end it asks for the next page. setData then uses isAdd to
 * decide whether a reply replaces the rows or is appended to them.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using UnityEngine;

public class OtherTeamPanel:MonoBehaviour
{
	private AssemblyCSharp.DragList lstTeam;
	private Button btnEntry;
    /// <summary>
    /// True only between a page request from refreshCallBack and the next setData reply.
    /// </summary>
    private bool isAdd = false;

	void Start ()
	{
		initUI();
	}

	void initUI ()
	{
        UISprite bg = UICreate.createUISprite (gameObject, "titleBg1", 0, 216, null, null);
        bg.SetDimensions(1076, 33);
	    UICreate.createNormalLabel (gameObject, LanUtil.getValue (111714), -460, 228, 130, 30, 25);
		UICreate.createNormalLabel (gameObject, LanUtil.getValue (111715), -288, 228, 130, 30, 25);
		UICreate.createNormalLabel (gameObject, LanUtil.getValue (111716), -97, 228, 130, 30, 25);
		UICreate.createNormalLabel (gameObject, LanUtil.getValue (111719), 78, 228, 130, 30, 25);
        UICreate.createNormalLabel(gameObject, LanUtil.getValue(111717), 225, 228, 130, 30, 25);
        UICreate.createNormalLabel(gameObject, LanUtil.getValue(111718), 413, 228, 130, 30, 25);
		
		lstTeam = new AssemblyCSharp.DragList (gameObject, new Vector4 (0, -196, 1140, 430), AssemblyCSharp.DragList.Horizontal, "dragList");
		lstTeam.setCell<AssemblyCSharp.OtherTeamListCell> (46, 1140, 1, 1, 0, 0);
		lstTeam.setLocation (0, 168, 0);
		lstTeam.isNeedToLoadNextData = true;
		lstTeam.autoRefreshNextPageCallBack = refreshCallBack;
		lstTeam.setAutoRefreshPos (323, -435);
	    lstTeam.depth = PopupUtil.z - 1;
    }

	void refreshCallBack ()
	{
        isAdd = true;
        AppFacade.getInstance().SendNotification("sPeakDivisionInfo",1);
	}
	void onEntry (GameObject g)
	{
        AppFacade.getInstance().SendNotification("sPeakEnroll");
    }

	public void setData (Proto50101509 body)
	{
		List<object> list = new List<object> ();
		
		for (int i = 0; i < body.team_list.Count; i++)
			list.Add (body.team_list [i]);
        // An empty list, or a reply that paging did not trigger, resets the clip range and
        // replaces every row; otherwise the rows are appended.
        if (lstTeam.list.items.Count == 0 || !isAdd)
        {
            lstTeam.updateClipRange(new Vector4(0, -196, 1040, 430));
            lstTeam.setListData(list);
        }
		else
			lstTeam.addNewData (list);
        // Cleared after every reply, so a later update that was not requested by paging replaces
        // the list again.
        isAdd = false;
	}
}
