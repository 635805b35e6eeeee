/*
 * Holds the client-side state of the challenge panel in one lazily created shared instance. The
 * proxy fills it from the panel-info reply, and other code reads it, for example index to build
 * ids and to format scores.
 */
using System.Collections.Generic;
using UnityEngine;
using Proto;
/**
 * 挑战副本data
 * */
public class AIFuBenData
{
	/** 副本id **/
	public string fubenID = "";
	public int model = 0;
	//消耗元宝
	public int chargeModel = 0;
	public int chargeSingle = 0;
	
	
	//各副本数组的索引
	public int index = 1;
	/**副本要发送的协议的stype标识（50101201）**/
	public int teamFlag;
	/** 本次通过时间 **/
	public int current_pass_time;
	/** 本次排行 **/
	public int current_rank_pos;
	/** 我的最快成绩 **/
	public int mybest_pass_time;
	/** 最高排行 **/
	public int mybest_rank_pos;
	/** 我的最快成绩 图标档次 **/
	public int mybest_difficuty;
	/** 最快通关时间 **/
	public int best_pass_time;
	/** 最快通关 图标档次 **/
	public int best_difficuty;
	/** 最快排名角色 **/
	public string best_role_name;
	/** 是否有奖励 **/
	public bool isHasReward = false;
	/** 本次难度档次 **/
	public int current_model = 0;
	/** 上一次通过时间 **/
	public int last_pass_time;
	/** 上一次的难度档次 ID **/
	public int last_model;
	/** 上一次的排名 **/
	public int last_rank;
	/** 副本挑战的排行榜数据 **/
	public List<object> rankData;
	/** 选中的id **/
	public int currentSelectedIndex = -1;
	public int currentSelectedImage = -1;
	
	public AIFuBenListCell currentSelectedIndexCell = null;

	public AIFuBenListCell currentSelectedImageCell = null;

	private static AIFuBenData _instance;

	public AIFuBenData()
	{
	}

	public static AIFuBenData getInstance()
	{
		if (_instance == null)
		{
			_instance = new AIFuBenData();
		}
		return _instance;
	}
	
	
}
