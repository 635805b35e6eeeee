using System.Collections;
using System.Collections.Generic;

namespace AssemblyCSharp
{
	/// <summary>
	/// The social lists' shared state and rules: the list types the server uses, the tabs of the
	/// friend window, and the changes to the player's lists after adds and deletes.
	/// </summary>
	public static class FriendUtil
	{
		public const int TYPE_GOODFRIEND = 1;
		public const int TYPE_BLACK = 3;
		public const int TYPE_FOES = 5;
		public const int TYPE_NEAR = 6;

		public const int TYPE_GOODFRIEND_WINDOW = 0;
		public const int TYPE_NEAR_WINDOW = 1;
		public const int TYPE_BLACK_WINDOW = 2;
		public const int TYPE_FOES_WINDOW = 3;
		public const int TYPE_FIND_FRIEND_WINDOW = 4;
		public const int TYPE_FRIEND_MANAGE_WINDOW = 5;

		public static int currentWinIndex = -1;
		public static int friendMenuDepth;
		public static UIAtlasSimpleBg lightBg;
		public static FriendVO currentFriendPushInfo;
		public static long nearId;

		/// <summary>Set while the added friends' full info is being asked for.</summary>
		public static bool reqFriendInfoToAddFriend;
		public static int delType;
		public static List<long> delFriendList;
		public static List<long> delBlacklist;

		public static bool isFriend(long roleId)
		{
			return indexOf(getList(TYPE_GOODFRIEND), roleId) >= 0;
		}

		public static bool isBlack(long roleId)
		{
			return indexOf(getList(TYPE_BLACK), roleId) >= 0;
		}

		public static void addTo(long roleId, int type)
		{
			Hashtable ht = new Hashtable();
			ht.Add("list", new List<long> { roleId });
			ht.Add("type", type);
			AppFacade.getInstance().SendNotification("sAddFriendToList", ht);
		}

		public static void addFriendByVo(FriendVO vo)
		{
			List<object> list = new List<object>();
			list.Add(vo);
			addToList(list, TYPE_GOODFRIEND);
		}

		/// <summary>Puts the players into the list of the type (replacing the same id) and shows it.</summary>
		public static void addToList(List<object> players, int type)
		{
			List<object> list = getList(type);
			if (list == null || players == null || players.Count == 0) return;
			foreach (object item in players) {
				FriendVO vo = item as FriendVO;
				if (vo == null) continue;
				vo.priority = type;
				int index = indexOf(list, vo.id);
				if (index >= 0) list[index] = vo;
				else list.Add(vo);
			}
			notifyList(type);
		}

		/// <summary>Takes delFriendList out of the friend list; returns the players taken out.</summary>
		public static List<object> delGoodFriend()
		{
			return remove(TYPE_GOODFRIEND, delFriendList);
		}

		/// <summary>Takes delBlacklist out of the black list; returns the players taken out.</summary>
		public static List<object> delBlack()
		{
			return remove(TYPE_BLACK, delBlacklist);
		}

		private static List<object> remove(int type, List<long> ids)
		{
			List<object> removed = new List<object>();
			List<object> list = getList(type);
			if (list == null || ids == null) return removed;
			foreach (long id in ids) {
				int index = indexOf(list, id);
				if (index < 0) continue;
				removed.Add(list[index]);
				list.RemoveAt(index);
			}
			notifyList(type);
			return removed;
		}

		private static List<object> getList(int type)
		{
			RoleData data = PlayerData.getInstance().data;
			if (data == null) return null;
			if (data.friendList == null) data.friendList = new FriendList();
			FriendList lists = data.friendList;
			switch (type) {
			case TYPE_GOODFRIEND:
				if (lists.friendList == null) lists.friendList = new List<object>();
				return lists.friendList;
			case TYPE_BLACK:
				if (lists.blackList == null) lists.blackList = new List<object>();
				return lists.blackList;
			case TYPE_FOES:
				if (lists.foesList == null) lists.foesList = new List<object>();
				return lists.foesList;
			case TYPE_NEAR:
				if (lists.nearList == null) lists.nearList = new List<object>();
				return lists.nearList;
			}
			return null;
		}

		private static int indexOf(List<object> list, long roleId)
		{
			if (list == null) return -1;
			for (int i = 0; i < list.Count; i++) {
				FriendVO vo = list[i] as FriendVO;
				if (vo != null && vo.id == roleId) return i;
			}
			return -1;
		}

		private static void notifyList(int type)
		{
			if (type == TYPE_GOODFRIEND) AppFacade.getInstance().SendNotification("rGoodFriendInfo");
			else if (type == TYPE_BLACK) AppFacade.getInstance().SendNotification("rBlackInfo");
			else if (type == TYPE_NEAR) AppFacade.getInstance().SendNotification("rNearInfo");
			else if (type == TYPE_FOES) AppFacade.getInstance().SendNotification("rFoesInfo");
		}
	}
}
