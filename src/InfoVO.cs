/*
 * Keeps, in one shared instance created on first access, the boss records of six floors in two
 * arrays of lists. AllList is filled by SetAllInfo and merged by RefreshInfo; SpecialList is
 * filled by SetSpecialList and read by the boss panel. Both arrays are built on first read with
 * one empty list per floor, so a record's floor must be 0 to 5. Names, levels and colours come
 * from the "boss" config keyed by BossSort, and SetAllInfo also derives each record's State and
 * the red-point flags copied into Point.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;

public class InfoVO
{
	public static InfoVO instance;

	public int NowID = 0;

	public int time_tick = 0;

	/// <summary>
	/// Sets the array length when an array is first built; changing it later does not resize arrays
	/// already made.
	/// </summary>
	public static int floor_num = 6;

	public List<ProtoBossVO>[] m_all_list;

	public List<ProtoBossVO>[] speciallist;

	public static int next_time = 90;

	public static int now_floor;

	/// <summary>
	/// Copied from the six Item red-point flags at the end of SetAllInfo, indexed by floor.
	/// </summary>
	public static bool[] Point = new bool[6];

	public List<ProtoBossVO>[] AllList
	{
		get
		{
			// Built on first read; the setter can put null back, and the next read then rebuilds
			// six empty lists. SpecialList below works the same way.
			if (this.m_all_list == null)
			{
				this.m_all_list = new List<ProtoBossVO>[InfoVO.floor_num];
				for (int i = 0; i < InfoVO.floor_num; i++)
				{
					this.m_all_list[i] = new List<ProtoBossVO>();
				}
			}
			return this.m_all_list;
		}
		set
		{
			this.m_all_list = value;
		}
	}

	public List<ProtoBossVO>[] SpecialList
	{
		get
		{
			if (this.speciallist == null)
			{
				this.speciallist = new List<ProtoBossVO>[InfoVO.floor_num];
				for (int i = 0; i < InfoVO.floor_num; i++)
				{
					this.speciallist[i] = new List<ProtoBossVO>();
				}
			}
			return this.speciallist;
		}
		set
		{
			this.speciallist = value;
		}
	}

	public void Replace(ProtoBossVO vo, int j)
	{
		// Indexes by the record's floor, so j must be a valid position in that floor's list.
		AllList[vo.floor][j] = vo;
	}

	public void Add(ProtoBossVO vo)
	{
		AllList[vo.floor].Add(vo);
	}

	public void Remove(ProtoBossVO vo, int j)
	{
		// ProtoBossVO does not override Equals, so this removes the same object reference.
		AllList[vo.floor].Remove(vo);
	}

	public void RemoveNull()
	{
		for (int i = 0; i < floor_num; i++)
		{
			// After a removal the next item shifts into index j, so j steps back to check it;
			// nulls at 2 and 3 are both removed.
			for (int j = 0; j < AllList[i].Count; j++)
			{
				ProtoBossVO boss = AllList[i][j];
				if (boss == null)
				{
					AllList[i].Remove(boss);
					j--;
				}
			}
		}
	}

	public void RefreshInfo(List<ProtoBossVO> data)
	{
		for (int i = 0; i < data.Count; i++)
		{
			// Each incoming record is matched by BossSort against its floor's list: a match is
			// replaced, or removed when is_deleter is set, and an unmatched record is appended.
			// Records on floors 0 and 1 also set that floor's is_fresh flag.
			bool isMatched = false;
			ProtoBossVO protoBossVO = data[i];
			switch (protoBossVO.floor)
			{
			case 0:
				ItemOne.is_fresh = true;
				break;
			case 1:
				ItemTwo.is_fresh = true;
				break;
			}
			for (int j = 0; j < AllList[protoBossVO.floor].Count; j++)
			{
				if (protoBossVO.BossSort == AllList[protoBossVO.floor][j].BossSort)
				{
					if (!protoBossVO.is_deleter)
					{
						Replace(protoBossVO, j);
					}
					else
					{
						AllList[protoBossVO.floor]
							.Remove(AllList[protoBossVO.floor][j]);
					}
					isMatched = true;
				}
			}
			if (!isMatched)
			{
				Add(protoBossVO);
			}
		}
		// One page-refresh notification is sent after all records, with first false and floor 0.
		Hashtable refreshArgs = new Hashtable();
		refreshArgs.Add("first", false);
		refreshArgs.Add("floor", 0);
		AppFacade.getInstance().SendNotification("rRefreshPage", refreshArgs);
	}

	public void SetSpecialList(List<ProtoBossVO> data)
	{
		Dictionary<string, object> bossConfig =
			ConfigManager.getInstance().getMiniJson("boss");
		for (int i = 0; i < data.Count; i++)
		{
			ProtoBossVO protoBossVO = data[i];
			// Convert.ToInt32 returns 0 for a null string and throws FormatException for text that
			// is not a number.
			protoBossVO.BossName =
				JsonUtil.getString(bossConfig,
				                   string.Format("{0}.name",
				                                 protoBossVO.BossSort));
			protoBossVO.BossLevel =
				System.Convert.ToInt32(JsonUtil.getString(bossConfig,
				                                          string.Format(
				                                          "{0}.level",
				                                          protoBossVO
					                                          .BossSort)));
			// Appends to the floor's list, so a second call without clearing adds the records
			// again.
			this.SpecialList[protoBossVO.floor].Add(protoBossVO);
		}
	}

	public void SetAllInfo(List<ProtoBossVO> data)
	{
		this.time_tick = GlobalVar.cur_tick;
		Dictionary<string, object> bossConfig =
			ConfigManager.getInstance().getMiniJson("boss");
		for (int i = 0; i < data.Count; i++)
		{
			ProtoBossVO protoBossVO = data[i];
			protoBossVO.BossName =
				JsonUtil.getString(bossConfig,
				                   string.Format("{0}.name",
				                                 protoBossVO.BossSort));
			protoBossVO.BossLevel =
				System.Convert.ToInt32(JsonUtil.getString(bossConfig,
				                                          string.Format(
				                                          "{0}.level",
				                                          protoBossVO
					                                          .BossSort)));
			protoBossVO.color =
				System.Convert.ToInt32(JsonUtil.getString(bossConfig,
				                                          string.Format(
				                                          "{0}.color",
				                                          protoBossVO
					                                          .BossSort)));
			// BossId above 0 gives State 1. For colour 2, lefttime 0 then gives 0, and a player
			// level below needLevel gives 2, with the later rule winning. For example, colour 2,
			// BossId 7, lefttime 0 and too low a level gives 2. Otherwise State keeps its prior
			// value.
			if (protoBossVO.BossId > 0L)
			{
				protoBossVO.State = 1;
			}
			if (protoBossVO.color == 2 && protoBossVO.lefttime == 0)
			{
				protoBossVO.State = 0;
			}
			if (protoBossVO.color == 2)
			{
				int needLevel = Convert.ToInt32(JsonUtil.getString(bossConfig,
				                                             string.Format(
				                                             "{0}.needLevel",
				                                             protoBossVO
					                                             .BossSort)));
				if (PlayerData.getInstance().data.lvl < needLevel)
				{
					protoBossVO.State = 2;
				}
			}
			if (protoBossVO.State == 1)
			{
				// Floor 0 has no case here.
				switch (protoBossVO.floor)
				{
				case 1:
					ItemTwo.is_redpoint = false;
					break;
				case 2:
					ItemThree.is_redpoint = false;
					break;
				case 3:
					ItemFour.is_redpoint = true;
					break;
				case 4:
					ItemFive.is_redpoint = false;
					break;
				case 5:
					ItemSix.is_redpoint = false;
					break;
				}
			}
			this.AllList[protoBossVO.floor].Add(protoBossVO);
		}
		InfoVO.Point[0] = ItemOne.is_redpoint;
		InfoVO.Point[1] = ItemTwo.is_redpoint;
		InfoVO.Point[2] = ItemThree.is_redpoint;
		InfoVO.Point[3] = ItemFour.is_redpoint;
		InfoVO.Point[4] = ItemFive.is_redpoint;
		InfoVO.Point[5] = ItemSix.is_redpoint;
	}

	public void SetCanKill()
	{
	}

	public long GetKillerID(long bossID)
	{
		// Returns the role id of the first SpecialList record, scanned floor by floor, with this
		// BossId and a target role; returns 0 if none matches.
		for (int i = 0; i < floor_num; i++)
		{
			for (int j = 0; j < SpecialList[i].Count; j++)
			{
				ProtoBossVO protoBossVO = SpecialList[i][j];
				if (protoBossVO != null && protoBossVO.BossId == bossID && protoBossVO.aim_role != null)
				{
					return protoBossVO.aim_role.role_id;
				}
			}
		}
		return 0L;
	}

	public void Clear()
	{
		// Drops only AllList, whose next read builds empty lists; SpecialList is kept.
		this.m_all_list = null;
	}

	public static InfoVO Instance
	{
		get
		{
			if (InfoVO.instance == null)
			{
				InfoVO.instance = new InfoVO();
			}
			return InfoVO.instance;
		}
	}
}
