using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The list of the player's friends to pick one from, for the window that opened it (WhichOneOpenMe):
/// a button per friend by name; a click sends "sClickFriendItem" with the friend, and the opener
/// takes the name and closes the list.
/// </summary>
public class FriendPopup : Window
{
	public static FriendPopup instance;

	/// <summary>The same popup as instance, as the write-mail mediator names it.</summary>
	public static FriendPopup friendPopUp;

	/// <summary>The name of the window that opened the list.</summary>
	public static string WhichOneOpenMe = "";

	private List<Button> items = new List<Button>();
	private List<FriendVO> friendVos = new List<FriendVO>();

	public static void show(string opener)
	{
		WhichOneOpenMe = opener;
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("friendPopUp", 0, ModuleParam.ACTION_OPEN));
	}

	protected override void OnStart()
	{
		instance = this;
		friendPopUp = this;
		setBGStyle("defaultBaseboard0");
		setSize(300, 420);

		List<object> friends = PlayerData.getInstance().data.friendList == null ? null : PlayerData.getInstance().data.friendList.friendList;
		if (friends == null)
			return;
		for (int i = 0; i < friends.Count; i++)
		{
			FriendVO vo = friends[i] as FriendVO;
			if (vo == null)
				continue;
			Button btn = UICreate.createButton(content, vo.name, 0, 0, 240, 44, 20);
			btn.name = "friend" + i;
			btn.setLocation(w / 2, -30 - items.Count * 50, -10);
			btn.onClick = onItem;
			items.Add(btn);
			friendVos.Add(vo);
		}
	}

	private void onItem(GameObject go)
	{
		int index = items.FindIndex(b => b.gameObject == go);
		if (index >= 0)
			AppFacade.getInstance().SendNotification("sClickFriendItem", friendVos[index]);
	}

	public override void destroy()
	{
		instance = null;
		friendPopUp = null;
		base.destroy();
	}
}
