/*
 * Static store shared by the divine panels: item lists, counters, message records and cost pairs
 * that other code fills and the panels read. Apart from InsertMessage trimming old messages, the
 * only list emptied here is the award list, which ShowAwardItemsTips clears after showing it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Proto;

namespace AssemblyCSharp
{
	public class DivineUtil
	{		
		//物品列表
		public static  List<ToolVO> itemListDic=new List<ToolVO>();	
		public static  List<ToolVO> ownItemListDic=new List<ToolVO>();	
		public static  int divineMaxTimes=1;
		public static  int divineLeftTimes=1;
		public static  int vipFreeTimes=0;
	
		//非凡物品
		public static  List<ToolVO> unusualItemListDic=new List<ToolVO>();	

        public static int currentMode = 0;

		//上次获得物品:根据返回的信息提示
		public static  List<ToolVO> lastTimeOwnItemList=new List<ToolVO>();

		//留言列表
		public static List<ProtoDivineRecord> messageListDic=new List<ProtoDivineRecord>();
		//本次消耗
		public static  ProtoPairObj  currentMoneyCost=new ProtoPairObj ();
		public static  ProtoPairObj  currentItemCost=new ProtoPairObj ();
		//全部消耗
		public static  ProtoPairObj  allMoneyCost=new ProtoPairObj ();
		public static  ProtoPairObj  allItemCost=new ProtoPairObj ();
			//刷新消耗
		public static  ProtoPairObj  refreshMoneyCost=new ProtoPairObj ();
		public static  ProtoPairObj  refreshItemCost=new ProtoPairObj ();
		//升级消耗
		public static  ProtoPairObj  needItem=new ProtoPairObj ();

		public static bool isFirst=true;
		public static int  playcounts=0;	

        /// <summary>
        /// DivineNoticeWindow's check box sets this to the inverse of its checked state.
        /// </summary>
        public static bool fresh_tip = true;
        public DivineUtil()
		{
		}
		/// <summary>
		/// Returns a new list of the itemListDic entries whose "&lt;id&gt;color" value in the pack
		/// config equals 5; for id 1001 the key is "1001color". itemListDic itself is left
		/// unchanged.
		/// </summary>
		public static List<ToolVO> getUnusualItem(){
			 List<ToolVO> unusualItem=new List<ToolVO>();
			 int len=itemListDic.Count;	
			for (int i=0;i<len;i++) {
				ToolVO vo=itemListDic[i];			
				if(JsonUtil.getInt(PackConfig.getConfig(),vo.id+"color")==5) {
					unusualItem.Add(vo);
				}
			}
			return unusualItem;
		}

		//留言列表:后面增加一条,超过4条时删除最前一条
		public static void InsertMessage(ProtoDivineRecord message){

				// With 4 entries, a fifth insert removes index 0, so the newest message is always
				// last.
				if(messageListDic.Count<4) {			
					messageListDic.Add(message);			
				}else {		
					messageListDic.RemoveAt(0);		
					messageListDic.Add(message);		
				}
		}
		//根据返回的信息提示
		public static void ShowAwardItemsTips(){
			if (lastTimeOwnItemList.Count==0)
				return;
			int leg = lastTimeOwnItemList.Count;
			for (int i = 0; i < leg; i++)
			{
				ToolVO vo=lastTimeOwnItemList[i];
				OperateAlert.getInstance().show(LanUtil.StringProfile(new string[]{LanUtil.getValue(101223),vo.name,"*",vo.counts+""}));
			}
			// Clearing after the alerts means a second call shows nothing until the list is filled
			// again.
			lastTimeOwnItemList.Clear();

		}
	}
}
