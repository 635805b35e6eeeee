/*
 * Builds the seven-day login gift window and keeps it in step with the server replies. OnStart
 * sizes the window, lays out sprites, buttons and a DragList, then registers a LoginGiftMediator
 * so that rGetLoginGift notifications reach TookGift. setListData groups
 * LoginGiftDataCenter.giftList five items per row. When the list finishes building, and after each
 * claimed gift, AutoLocation scrolls the list panel to the first cell whose CanGet is true.
 * destroy tears down the widgets, cancels the pending AutoLocation timer, removes the mediator and
 * unloads atlases, and sends sIsHaveLoginGift if a gift was claimed while the window was open.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Proto;

namespace AssemblyCSharp
{
	
	public class LoginGiftWindow:Window
	{
		private CustomInlayButton closeBtn;
		
		private LoginGiftMediator mediator;

        //标题
	    private UISprite winTitle;
		
		//标题图片背景
		private UISprite winTitleBg;
		
        //背景
        private SimpleBg imgBG;
		
	    //奖励列表
        private DragList dragList;
		
		/// <summary>
		/// Container created at (0, 50) under content; the widgets InitUI builds are parented to
		/// it, so its position offsets the whole layout.
		/// </summary>
		private GameObject wulusai;
		public int x;
		public int y;



     
        protected override void OnStart()
		{
            setSize(1003, 561);	
            InitUI();				
			
			// The mediator is registered only after InitUI, so dragList already exists when
			// TookGift first handles a reply.
			mediator = new LoginGiftMediator(this);
			AppFacade.getInstance().RegisterMediator(mediator);	
			content.transform.localPosition = new Vector3(0, -37);
		}

        private void InitUI()
		{
			wulusai = UICreate.createGameObject(content,0,50,0);
			// The base window's title label is hidden because this window draws its own title
			// sprite and label.
			pTitleLable.gameObject.SetActive(false); 
			#region layout
			
			//右上角关闭
			closeBtn = UICreate.createCustomInlayButton(wulusai, "closeBtn","closeButton", "closeButton", "",
					993, -26,onClose, "MyUISettings", true);
			closeBtn.setDepth(10);
			
			bg.spriteName = "defaultBaseboard2";
			
			winTitleBg = UICreate.createUISprite(wulusai, "title",500, -8.5f, null,null);
			winTitleBg.SetDimensions(210,38);
			winTitleBg.depth = 1;
			UILabel titleLabel = UICreate.createYellowLabel(winTitleBg.gameObject, "七天登陆", -56,-2);
			titleLabel.fontSize = 26;
			titleLabel.depth = winTitleBg.depth + 1;

			//框框--上面的图片
			winTitle = UICreate.createUISprite(wulusai, "decorate",72, -125);
	
			//背景图片
			imgBG = UICreate.createSimpleBg(wulusai, UrlManager.GetImagesPath("others/7dayBg.png"),
												500, -94, 0, 0, 0);
			imgBG.depth = 1;
			
			UISprite bottomBg = UICreate.createUISprite(wulusai,"bottomplate",502,-321) ;
			bottomBg.SetDimensions(951,336) ;
			bottomBg.depth = 1;
			
			UISprite titleBg7 = UICreate.createUISprite(wulusai, "titleBg7",499,-181) ;
			titleBg7.SetDimensions(949,33);
			titleBg7.depth = 2;
			
			UILabel gifts = UICreate.createLabel(wulusai, LanUtil.getValue("101185"),83, -182, 100, 30, 20);
	        gifts.depth = 3;
			LanUtil.ChangeToLabel(gifts,content);
			
			#endregion
			
			#region add
			
			Button btnCg = UICreate.createButton(wulusai, LanUtil.getValue("101913"), 
			                                     345, -524,183,59);
			btnCg.styleName = "Button1";
			btnCg.setDepth(1);
            // The pay window opens only when MainWinUtil.isOpenCharge is set; otherwise an alert
            // text is shown and no click sound plays.
            btnCg.onClick = delegate(GameObject go)
            {
                if (MainWinUtil.isOpenCharge)
                {
                    AudioUtil.playClickBtnSound();
                    AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("PayWindow", 0, ModuleParam.ACTION_AUTO, null));
                }
                else
                {
                    OperateAlert.getInstance().show(LanUtil.getValue(102219));
                }
            };
			
			Button btnVIP = UICreate.createButton(wulusai, LanUtil.getValue("105724"), 
			                                      685, -524,183,59);
			btnVIP.styleName = "Button1";
			btnVIP.setDepth(1);
			btnVIP.onClick = delegate (GameObject go)
			{
				AudioUtil.playClickBtnSound();
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("vip", 0, ModuleParam.ACTION_AUTO, null));				
			};						
			
			//轨迹List
			dragList = new DragList(wulusai, new Vector4(450, -93, 900, 265),
					DragList.Horizontal, "dragList");
				
			// Rows are LoginGiftListCell instances; the first argument, 90, is the same per-row
			// step that AutoLocation multiplies by.
			dragList.setCell<LoginGiftListCell>(90,w-80,1,7,w/2,0);
			
			dragList.setLocation(65,-250,0);
            dragList.isHorizontalPage = false;
			dragList.setBarVisible(false);
			dragList.depth = getParentDepth() + 1;
			// onComplete fires once the list is built; the scroll is deferred through
			// CheckLocation rather than run here.
			dragList.onComplete = delegate(GameObject go) {
				CheckLocation();
            };
            dragList.autoShowAndHideEffect(80, 80, 0);
            setListData();
			#endregion
		}
		
		
		/// <summary>
		/// Runs AutoLocation through FrameTimerManager with arguments 3 and 1 instead of calling it
		/// directly; destroy removes the same callback from the timer manager.
		/// </summary>
		private void CheckLocation()
        {
            FrameTimerManager.getInstance().add(3, 1, AutoLocation);
        }
		
		public override void destroy()
		{
			// imgBG is unloaded before its GameObject is destroyed, and each field is nulled so a
			// repeated destroy skips it.
			if(imgBG != null)
			{
				imgBG.Unload();
				UnityEngine.Object.Destroy(imgBG.gameObject);
				imgBG = null;
			}
			
			if(winTitleBg != null)
			{
				UnityEngine.Object.Destroy(winTitleBg.gameObject);	
				winTitleBg = null;
			}
			
			if(winTitle != null)
			{
				UnityEngine.Object.Destroy(winTitle.gameObject);
				winTitle = null;
			}
			
			 if(dragList != null)
            {
                dragList.dispose();
                dragList = null;
            }
			
		   if(closeBtn != null) 
			{
			  closeBtn.dispose();
			  closeBtn = null;
			}
			FrameTimerManager.getInstance().remove(AutoLocation);
			
			// The mediator is removed by the string that matches LoginGiftMediator.NAME.
			AppFacade.getInstance().RemoveMediator ("LoginGiftMediator");
			
			// 卸载资源
			LoadManager.getInstance().removeResource(UrlManager.ModelPath("7day", "uiatlas"));
			LoadManager.getInstance().removeResource(UrlManager.ModelPath("shizhuang", "uiatlas"));
		  base.destroy();
		   // isChanged is set by TookGift; LoginGiftCommand routes sIsHaveLoginGift to
		   // LoginGiftProxy, which queries the icon state again.
		   if (isChanged)
			    AppFacade.getInstance().SendNotification("sIsHaveLoginGift");
		}

        public void setListData()
        {
			List<object> ls = new List<object>();
            // Integer division drops any remainder. With 37 items m is 7, rows use items 0–34, and
            // items 35–36 get no row; with fewer than 5 items the list is empty.
            int m = (LoginGiftDataCenter.giftList.Count) / 5;
            for (int i = 0; i < m; i++)
            {
                TipsItem[] tips = new TipsItem[5];
                for (int j = 0; j < 5; j++)
                {
                    tips[j] = LoginGiftDataCenter.giftList[i * 5 + j];
                }
                // Days are numbered from 1, and row i holds items i*5 to i*5+4, so day 3 shows
                // items 10–14.
                ls.Add(new LoginGiftListVO(i + 1, tips));
            }
            dragList.setListData(ls);
        }
		
		/// <summary>
		/// 领取第几天
		/// </summary>
		public void TookGift(int day)
        {
            // isChanged is set even when the cell lookup fails, so destroy still sends
            // sIsHaveLoginGift.
            isChanged = true;
			// day is 1-based, so day 3 reads cellList[2].
			LoginGiftListCell cell = (dragList.getTileList.cellList[day - 1] as LoginGiftListCell);
			if(cell != null)
			{
                // The claimed day goes into the shared LoginGiftDataCenter.drawDays before the
                // cell switches to its taken state.
                LoginGiftDataCenter.drawDays.Add(day);
				cell.Took();
			}
			else
			{
				DebugManager.Log("TookGift : cell is null!");
			}
            // Scrolls again so the list moves to the next claimable day.
            AutoLocation();
		}

        //自动定位到可领取的单元格
        private void AutoLocation()
        {
            // Returns without scrolling when the drawVips count equals loginDays.
            if (LoginGiftDataCenter.drawVips.Count == LoginGiftDataCenter.loginDays)
                return;
            for (int i = 0; i < dragList.getTileList.cellList.Count; i++)
            {
                LoginGiftListCell lc = dragList.getTileList.cellList[i] as LoginGiftListCell;
                if (lc != null)
                {
                    if (lc.CanGet())
                    {
                        // When the first cell is claimable, the list already shows it and no
                        // scroll is started.
                        if (i == 0)
                            return;
                        // Every cell past index 4 scrolls to the same y of 359. Earlier cells
                        // scroll to i*90, so cell 3 goes to y 270. Both use strength 15.
                        if (i > 4)
                            SpringPanel.Begin(dragList.uiPanel.gameObject, new Vector3(1, 359, 0), 15);
                        else
                            SpringPanel.Begin(dragList.uiPanel.gameObject, new Vector3(1, i * 90, 0), 15);
                        return;                        
                    }
                }
            }
        }
        
		/// <summary>
		/// Set by TookGift and read in destroy to decide whether to request a fresh icon state.
		/// </summary>
		private bool isChanged = false;
	}
}
