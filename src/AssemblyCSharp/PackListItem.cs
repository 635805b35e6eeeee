/*
 * Builds one page of the pack grid: each list item takes a page number from a counter shared in
 * PackUtil, lays out 20 slots in rows of five, adds an item image for every slot, and adds a slot
 * background only where the slot number reaches PackListUtil's packCounts. Only pages up to
 * initPageIndex are built on creation; later pages wait for initThisPage, and clean releases all
 * cells.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	//背包二级列表项
	//背包一共分六大项
	public class PackListItem : DragListCell
	{
		public const int blockXGap=16;//每个格子的间隔x
		public const int blockYGap=16;//每个格子的间隔y
		private int perPageNum=20;//每页包格个数
		private int perColNum=5;//每行格子个数
		public List<PackCellImage> bgarr=new List<PackCellImage>();//一页的格子列表
		public List<PackImage> celllist=new List<PackImage>();//一页的图片列表
		public int packListIndex=0;//分页下标
		
		bool _isInit=false;//是否创建UI
		public PackListItem ()
		{

		}
		
		//创建UI
		override protected void createChildren ()
		{
			// Pages are numbered from 1 in creation order; the shared counter goes back to 0 after
			// the sixth page, so the next set of six items again gets 1 to 6.
			packListIndex=++PackUtil.getInstance().packListIndex;
			//只初始化前几页的包格面板, 减轻对卡顿的影响
			if(packListIndex<=PackUtil.getInstance().initPageIndex){
				initImagePanel(packListIndex,bgarr,celllist);
			}
			AppFacade.getInstance().SendNotification("packListItemInitFinish");
			if(packListIndex == 6)PackUtil.getInstance().packListIndex = 0;
		}
		
		private void setBox(){
			this.GetComponent<BoxCollider>().enabled=false;
		}
		
		private void initImagePanel(int num,List<PackCellImage> bgarr,List<PackImage> celllist){
			// _isInit makes this body run once and is never set back, so after clean a call to
			// initThisPage returns here without rebuilding.
			if(_isInit)return;
			_isInit=true;
			base.createChildren();
			//包格面板
			GameObject imagePanel=new GameObject();
			imagePanel.name="imagePanel"+num;
			imagePanel.layer=this.gameObject.layer;
			imagePanel.transform.parent=this.gameObject.transform;
			imagePanel.gameObject.transform.localPosition=new Vector3(-125,-10,0);
			imagePanel.gameObject.transform.localScale=Vector3.one;
			string pageIndex;
			//初始包格个数为20个,超出按需加载
			//1.此次还没初始化的,创建包格背景格子
			//2.剩余的创建图片格子
			for(int i=0;i<perPageNum;i++){
				// Column is i%5 and row is i/5 rounded down, each step being the slot size plus a
				// 16 gap; for i=7 that is column 2, row 1, so x = 2*(packBgWidth+16) and y =
				// -(packBgHeight+16), with rows going down.
				int _x=i%perColNum*PackUtil.packBgWidth+(i%perColNum)*blockXGap;
				int _y=(int)-(PackUtil.packBgHeight*System.Math.Floor((i/(float)perColNum))+blockYGap*System.Math.Floor((i/(float)perColNum)));
				// Slot number across all pages: page 2 with i=7 gives 27.
				pageIndex=(i+(num-1)*perPageNum).ToString();
				// Background cells are created only for slot numbers at or above packCounts.
				if(int.Parse(pageIndex)>=PackListUtil.getInstance().packCounts){
					GameObject bgSprite=new GameObject();
					PackCellImage cell=bgSprite.AddComponent<PackCellImage>();
					bgSprite.name=LanUtil.StringProfile("bg",pageIndex);
					bgSprite.layer=imagePanel.layer;
					bgSprite.transform.parent=imagePanel.transform;
					cell.setSize(PackUtil.packBgSize,PackUtil.packBgSize);
					cell.packType=2;
					cell.bgType=1;
					cell.setLocation(_x,_y,-1.5f);
					cell.gameObject.AddComponent<UIDragPanelContents>();
					bgarr.Add(cell);
				}
				//装备图片
				GameObject cSprite=new GameObject();
				PackImage cell1=cSprite.AddComponent<PackImage>();
				cSprite.name=LanUtil.StringProfile("cell",pageIndex);
				cSprite.layer=imagePanel.layer;
				cSprite.transform.parent=imagePanel.transform;
				cell1.itemFrom="PackWindow";
				cell1.setSize(PackUtil.packImageWidth,PackUtil.packImageHeight);
				// Images use z -10 and backgrounds -1.5, keeping the two layers at separate
				// depths.
				cell1.setLocation(_x,_y,-10f);
				celllist.Add(cell1);
				cell1.gameObject.AddComponent<UIDragPanelContents>();
			}
			// The item's own collider is turned off once its cells exist.
			setBox();
		}
		
		//当页初始化
		public void initThisPage(){
			initImagePanel(packListIndex,bgarr,celllist);
		}
		
		//是否UI已创建
		public bool isInit(){
			return _isInit;
		}
		
		protected override void setData (object v)
		{
			
		}
		
		//清
		public override void clean(){
			// Each cell is cleaned before its list is emptied and set to null; the null checks
			// make a second call do nothing.
			if(celllist!=null){
				int pNum=celllist.Count;
				for(int i=0;i<pNum;i++){
					PackImage cell=celllist[i];
					cell.Clean();
				}
				celllist.Clear();
				celllist=null;
			}
			if(bgarr!=null){
				int pNum=bgarr.Count;
				for(int i=0;i<pNum;i++){
					PackCellImage cell=bgarr[i];
					cell.Clean();
				}
				bgarr.Clear();
				bgarr=null;
			}
		}
	}
}
