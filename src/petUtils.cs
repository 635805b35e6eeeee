/*
 * Holds the PageVO slot type and static pet helpers for skill experience totals and a money
 * request.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;


public class PageVO
{
	/// <summary>
	/// "0" marks an empty slot.
	/// </summary>
	public string ID;
	public int count;
}


public class petUtils{
	
	private static Dictionary<string, object> petSkillData  = null;
	public static bool isPlayingSoulEffect = false;
	public static string countCurrentExp(int skill_id, int Lvl, int exp){
		// Loads the skill config once and caches it.
		if(petSkillData == null){
			petSkillData = MountEvolutionConfig.getSkillConfig();
		}
		int lvl = Lvl - 1;
		
		int count = exp; 
		// Adds upgrade costs for levels Lvl-1 down to 1: Lvl 3 with exp 5 gives 5 + update.2 +
		// update.1, and Lvl 1 or less returns exp unchanged.
		if(lvl > 0){
			for(int i = 0; i< lvl; i++){
				count += JsonUtil.getInt(petSkillData, skill_id + ".update." + (lvl - i));
			}
		}
		return count.ToString ();
	}
	
	public static void requestMoney(int itemId, int count, int money){
		Proto11400152 proto = new Proto11400152();
		proto.item_list = new List<ProtoItem>();
		ProtoItem pi = new ProtoItem();
		pi.id = itemId;
		pi.amount = count;
		proto.item_list.Add(pi);
		
		// Sends one item with amount count, plus money as copper.
		proto.money = new ProtoMoney();
		proto.money.copper = money;
		
		AppFacade.getInstance().SendNotification("S_PANEL_MONEY", proto);
	}
}
