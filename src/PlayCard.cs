/*
 * Displays one reward card that, once clicked or selected, flips by rotating around its Y axis in
 * frame-timer steps and reveals the reward item set through setTool, optionally doubling the shown
 * amount. While any card exists, PackConfig.CELL_MAX_COUNTS is raised to 999999. A static
 * reference count restores the saved value when the last card is destroyed.
 */
using System;
using UnityEngine;
using AssemblyCSharp;


	public class PlayCard : MonoBehaviour
	{
		public UIEventListener.VoidDelegate onClick;
		
		private UIAtlas atlas;
		
		private UISprite card;
		private ToolImage tool;
		private UISprite doubleAward ;
		
		private String spriteName = "card2";
		
		int vipMultiple = 0;
		void Start ()
		{
			// The card widgets are built only after fubenAtlas loads. Until then card is null and
			// play does nothing.
			LoadManager.getInstance ().LoadModuleResource (UrlManager.ModuleAtlasPath ("fubenAtlas", "", "uiatlas").Replace ("?", ""), initUI, null, null, null, 2);
			
			// Only the first live card saves the real limit. Later cards copy that saved value, so
			// whichever card is destroyed last restores it.
			if (raisedCardCount++ == 0) savedCellMaxCounts = PackConfig.CELL_MAX_COUNTS;
			this.raisedLimit = true;
			this.CELL_MAX_COUNTS = savedCellMaxCounts;
			PackConfig.CELL_MAX_COUNTS = 999999;
		}
		
		private void initUI (LoadParam param)
		{
			this.atlas = param.uiatlas;
			
			this.card = UICreate.createUISprite (gameObject, "card1", 0, 0, onClick0, atlas);
			this.card.MakePixelPerfect ();
			this.card.depth = 1;
			
			this.tool = UICreate.create<ToolImage> (gameObject, 0, 0, 0);
			this.tool.setPackImageDepth (2);
			this.tool.isBgImageShow = false;
			this.tool.gameObject.SetActive (false);
			this.tool.setSize (70, 70);
			this.tool.setLocation (0, 6, 0);
		}
		
		
		private void onClick0 (GameObject g)
		{
			this.play ();
			onClick (this.gameObject);
			// Marks the card as chosen. playCard swaps to this sprite at the flip midpoint and
			// uses it to decide on doubling.
			this.spriteName = "selecct_card2";
			this.card.MakePixelPerfect ();
		}
		
		
		public void setSelected ()
		{
			onClick0 (this.gameObject);
		}
		
		
		public void play ()
		{
			if (this.card != null)
			{
				// Removing the click handler first stops a second click from scheduling the flip
				// again.
				UIEventListener.Get (this.card.gameObject).onClick = null;
				FrameTimerManager.getInstance().add (1, 0, playCard);
			}
		}
		
		
		public void setEnable ()
		{
			UIEventListener.Get (this.card.gameObject).onClick = null;
		}
		
		
		public void setTool (Proto.ProtoItem item, int vip_multiple)
		{
			this.vipMultiple =  vip_multiple;

			// Four ids are remapped to item ids before display, and the passed proto item is
			// changed in place.
			if(item.id == 101) item.id = 207000006;
			if(item.id == 102) item.id = 207000003;
			if(item.id == 0)   item.id = 207000001;
			if(item.id == 2)   item.id = 207000004;

			// After remapping, only ids below 10 take the icon path.
			if (item.id < 10)
			{// 非道具
				this.tool.Url = UrlManager.ModuleAtlasPath ("toolIcon", item.id.ToString (), "uiatlas");
			
			}
			else
			{
				ToolVO vo = new ToolVO ();
				vo = MoreUtil.PackVo (item.id.ToString ());
				vo.bind = item.bind;
				this.tool.Value = vo;
			}
			
			 
			this.tool.counts = item.amount;
			AudioManager.play ("script_award");
		}
		
		
		private int i = 0;
		private void playCard ()
		{
			// Steps the angle by 8 per tick: 0, 8 … 88, where the face sprite and tool appear and
			// the angle jumps to 270, then 278 … 358. The next value, 366, ends the flip.
			if (i > 360 || this.transform == null)
			{
				// Doubling needs a selected card (sprite no longer card2) and a VIP multiple of 1.
				// The badge is created disabled, and AwardDouble later destroys it and doubles the
				// count.
				if ((spriteName != "card2") && (vipMultiple == 1))// 翻倍功能
				{
					doubleAward = UICreate.createUISprite(this.gameObject, "double_award", 0, 70 , null, atlas);
					doubleAward.enabled = false;
					doubleAward.depth = 3;
					FrameTimerManager.getTimer().add(2, 1, AwardDouble);
				}
				
				this.atlas = null;
				FrameTimerManager.getInstance().remove (playCard);
				
				if(this.tool.transform.Find("bindImage") != null)  this.tool.transform.Find("bindImage").transform.localEulerAngles = new Vector3 (0, 0, 0);
			}
			else
			{
				this.transform.transform.localEulerAngles = new Vector3 (0, i, 0);
				if (i == 88)
				{
					this.card.spriteName = this.spriteName;
					this.card.MakePixelPerfect ();
					
					tool.gameObject.SetActive (true);
					
					i = 270;
				}
				i = i + 8;
			}
		}
		
		private void AwardDouble()
		{
			if (doubleAward != null )
			{
				GameObject.Destroy(doubleAward.gameObject);
				doubleAward = null ;
			}
			tool.counts = tool.counts * 2;//奖励翻倍
		}
		
		private int CELL_MAX_COUNTS;
		private static int raisedCardCount = 0;
		private static int savedCellMaxCounts;
		private bool raisedLimit = false;
		void OnDestroy ()
		{
			// Only a card that raised the limit decrements the count, and the limit is restored
			// when the count reaches zero. Clearing the flag prevents a second decrement.
			if (raisedLimit && --raisedCardCount == 0) PackConfig.CELL_MAX_COUNTS = CELL_MAX_COUNTS;
			raisedLimit = false;
			FrameTimerManager.getInstance().remove (playCard);
		}
		
	}
