/*
 * Static helpers for the challenge feature. They open its windows through menuOpen notifications,
 * test scene ids against a fixed list, and build ids and display text from the shared AIFuBenData.
 * Display strings are read from LanUtil once, when the class is first used.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;
using AssemblyCSharp;


public class AIFuBenUtil
{
	//挑战副本的id
	public static List<int> AI_FUBEN_LIST = new List<int>
	{
		29110,
		29120,
		29130,
		29140,
		29150,
		29160,
		29170,
		29180,

		29210,
		29220,
		29230,
		29240,
		29250,
		29260,
		29270,
		29280,

		29310,
		29320,
		29330,
		29340,
		29350,
		29360,
		29370,
		29380,

		29410,
		29420,
		29430,
		29440,
		29450,
		29460,
		29470,
		29480,

		29510,
		29520,
		29530,
		29540,
		29550,
		29560,
		29570,
		29580,

		29610,
		29620,
		29630,
		29640,
		29650,
		29660,
		29670,
		29680,

		29710,
		29720,
		29730,
		29740,
		29750,
		29760,
		29770,
		29780,

		28100,
		28200,
		28300,
		28400,
		28500,
		28600,
		28700,
	};
	
	
	private static string[] modelStrArr = new string[]{LanUtil.getValue("105304"),LanUtil.getValue("105305"),LanUtil.getValue("105306"),LanUtil.getValue("105307"),};
	
	private static string myScore = LanUtil.getValue("105308");
	
	private static string myRank = LanUtil.getValue("105309");
	
	public static void openAIFuBen()
	{
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("aiFuBen", 0, ModuleParam.ACTION_AUTO, null));
	}

	public static void openAIFuBenRank(bool isSingle)
	{
		AppFacade.getInstance().SendNotification("S_AIFUBEN_RANKDATA", isSingle ? 0 : 1);		
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("aiFuBenRank", 0, ModuleParam.ACTION_AUTO, null));
	}

	public static void openAIFuBenTeam(int model = 0)
	{
		FuBenTeamWindow.selectedId = int.Parse(AIFuBenData.getInstance().fubenID);
		FuBenTeamWindow.grade = model;
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("fuBenTeam", 0, ModuleParam.ACTION_AUTO, null));
	}

	public static bool isAiFuBen(int sceneId)
	{
		return AI_FUBEN_LIST.IndexOf(sceneId) == -1 ? false : true;
	}

	public static string getFuBenId(int model)
	{
		// A model of -1 is treated as 0. With index 3 and model 1, the parts passed to
		// StringProfile are "29", "3", "5" and "0".
		model = model == -1 ? 0 : model;
		return LanUtil.StringProfile(new string[]{"29" , AIFuBenData.getInstance().index +"" , (4 + model) +"" ,"0"});
	}

	public static string getModelStr(int index)
	{
		if (index < 0) return "";
		// A negative index gives the empty string, and anything above 3 is clamped to the last of
		// the four labels.
		index = index > 3 ? 3 : index;
		return modelStrArr[index];
	}
	
	public static string formateTime(int time)
	{
		// Splits seconds into minutes and seconds, each padded to two digits, so 125 gives 02:05.
		// Minutes of 100 or more are printed in full.
		int m = time / 60;
		StringBuilder sb = new StringBuilder();
		sb.Length = 0;
		if (m < 10)
		{
			sb.Append("0");
		}
		sb.Append(m);
		sb.Append(":");
		
		int s = time - m * 60;
		if (s<10)
		{
			sb.Append("0");
		}
		sb.Append(s);
		return sb.ToString();
	}
	
	public static string getSocreTxt(int time, int index)
	{
		// A zero time or a negative model shows the score label with the no-score text instead of
		// a time.
		if (time == 0 || index < 0)
		{
			return LanUtil.StringProfile(new string[]{myScore, LanUtil.getValue("105310")});
		}
		
		// When the shared index is 7, the time is shown as a plain number rather than as mm:ss.
		if (AIFuBenData.getInstance().index == 7)
		{
			return LanUtil.StringProfile(new string[]{myScore, time + "", " - ", getModelStr(index)});
		}
		else
		{
			return LanUtil.StringProfile(new string[]{myScore, formateTime(time), " - ", getModelStr(index)});
		}
	}
	
	public static string getCurrRankTxt(int rank)
	{
		return LanUtil.StringProfile(new string[]{myRank,rank+""});
	}
}
