/*
 * Holds static warehouse state shared between classes, including whether the window was opened
 * from an NPC.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;

public class WarehouseUtil 
{

	public static Hashtable warehouse;
	public static string takeOutItemId;

	public WarehouseUtil () 
	{
	}


	public static int initTimes = 0;

	//仓库式从npc打开的 如果是非会员权限需要关闭主界面菜单上的入口
	public static bool openOnNpc = false;
}
