/*
 * A friends-window tab. init builds the list, backdrop and depths on first use, then asks the
 * server for nearby players with "sNearInfo" and marks the near window as current. setData fills
 * the list or shows the no-data tip. dispose tears the parts down and clears the created flag, so
 * the next init builds them again.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Friends tab that lists the players nearby, in two-row cells of a horizontal drag list.
/// </summary>
public class NearPlayerPlayer : MonoBehaviour, ITabbed
{
	private DragList dragList;
	private UILabel tipLabel;
	private UISprite bgSprite;
	private bool IsCreated = false;

	void Start ()
	{
		name = "NearPlayerPlayer";
		transform.localScale = Vector3.one;
	}

	protected void CreateUI ()
	{
		if (dragList == null) {
			// Set before setCell makes the FriendItem cells; because it is static, it stays false
			// for any FriendItem made later too.
			FriendItem.showSendFlowerButton = false;
			dragList = new DragList (gameObject, new Vector4 (400, -132, 886, 370), DragList.Horizontal, "dragList");
			dragList.setCell<FriendItem> (105, 443, 2, 1, 183, 0);
			dragList.setLocation (53, -84, -2);
			dragList.setBarVisible (false);
			dragList.depth = PopupUtil.getNewDepth ();
		}
		FriendUtil.friendMenuDepth = PopupUtil.getNewDepth ();
		if (bgSprite == null) {
			bgSprite = UICreate.createUISprite (gameObject, "defaultBaseboard9", 457, -217);
			bgSprite.SetDimensions (908, 406);
			bgSprite.depth = 1;
		}
		IsCreated = true;
	}

	public void setNoDataTip (bool isShow)
	{
		if (tipLabel == null) {
			tipLabel = UICreate.CreateTipLabel (gameObject, LanUtil.getValue (100034), 470, -210);
			tipLabel.fontSize = 30;
			tipLabel.depth = PopupUtil.getNewDepth ();
		}
		tipLabel.gameObject.SetActive (isShow);
	}

	public void setData (object d)
	{
		List<object> list = d as List<object>;
		// A null or empty list shows the tip. Rows are set only when the list exists, so data
		// arriving before init or after dispose only toggles the tip.
		setNoDataTip (list == null || list.Count == 0);
		if (dragList != null && list != null)
			dragList.setListData (list);
	}

	public void init ()
	{
		if (!IsCreated)
			CreateUI ();
		AppFacade.getInstance ().SendNotification ("sNearInfo");
		FriendUtil.currentWinIndex = FriendUtil.TYPE_NEAR_WINDOW;
	}

	public void dispose ()
	{
		if (tipLabel != null)
			Destroy (tipLabel.gameObject);
		tipLabel = null;
		if (bgSprite != null)
			Destroy (bgSprite.gameObject);
		bgSprite = null;
		IsCreated = false;
		if (dragList != null) {
			dragList.dispose ();
			dragList = null;
		}
	}

	public bool isCreated ()
	{
		return true;
	}

	public string getTitle ()
	{
		return LanUtil.getValue (100001);
	}

	public string getEnglishTitle ()
	{
		return "NearPlayerPlayer";
	}
}
