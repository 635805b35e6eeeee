/*
 * Drives the login gift exchange on the default connection. The reply to sIsHaveLoginGift updates
 * the icon through updateLoginGift. On the first such reply, and only when both flags are 1, it
 * schedules sObtainLoginGift. That reply loads the days, gift list and drawVips into
 * LoginGiftDataCenter and opens LoginGiftWindow when showWin is set. sGetLoginGift claims a day,
 * and its reply raises rGetLoginGift for the window.
 */
using Proto;
using System.Collections;
using AssemblyCSharp;


	
	public class LoginGiftProxy:PureMVC.Patterns.Proxy
	{
		public new static string NAME = "LoginGiftProxy";
	    private IConnection con;
	
	    public LoginGiftProxy()
			:base(LoginGiftProxy.NAME)
		{
	        con = ConnectionManager.getConnection("default");
	        MsgUtil.addEventListener("51400117", rObtainLoginGift);
	        MsgUtil.addEventListener("51400118", rGetLoginGift);
	        MsgUtil.addEventListener("51400119", rIsHaveLoginGift);
		}
		
		/// <summary>
		/// Limits the auto-open check to the first successful rIsHaveLoginGift. Later replies, such
		/// as the one requested when LoginGiftWindow closes after a claim, only refresh the icon.
		/// </summary>
		bool isFirstSend = true;
		
		/// <summary>
		/// 标志是否需要显示
		/// </summary>
		public void sIsHaveLoginGift()
		{
			BaseCmd c = new BaseCmd(11400119);
	    	con.sendMsg<BaseCmd>(c);
		}
		
		private void rIsHaveLoginGift(object evt)
		{
			if((evt as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
			{
				Proto51400119 p = MsgUtil.unSerialize((evt as ByteCode).getBody(),typeof(Proto51400119)) as Proto51400119;
				
				Hashtable ht = new Hashtable();
				// updateType is 0 when reward_flag is 1 and 1 otherwise; isActive mirrors
				// draw_flag.
				ht.Add("updateType", p.reward_flag==1?0:1);
                ht.Add("isActive", p.draw_flag==1);
				SendNotification("updateLoginGift",ht);
                // 更新数据中心
				LoginGiftDataCenter.showIcon = p.reward_flag==1;
                if (isFirstSend) {
                    isFirstSend = false;
                    if (p.draw_flag == 1 && p.reward_flag == 1) {
                        LoginGiftDataCenter.showWin = true;
                       // The data request goes through FrameTimerManager with arguments 10 and 1
                       // instead of being sent directly.
                       FrameTimerManager.getInstance().add(10,1,sObtainLoginGift); 
                    }
                } 
			}
		}

        public void sObtainLoginGift()
		{
			BaseCmd c = new BaseCmd(11400117);
	    	con.sendMsg<BaseCmd>(c);	
		}
		
		private void rObtainLoginGift(object evt)
		{
			if((evt as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
			{
				Proto51400117 p = MsgUtil.unSerialize((evt as ByteCode).getBody(),typeof(Proto51400117)) as Proto51400117;
				
				//领取了的那些天日期
				LoginGiftDataCenter.loginDays = p.login_days;
                LoginGiftDataCenter.drawDays = p.draw_days;
                LoginGiftDataCenter.giftList = p.login_reward;
                LoginGiftDataCenter.drawVips = p.draw_vips;
                // The window is not opened while sceneId / 10000 equals 6 (for example sceneId
                // 60012). showWin then stays true, so a later reply can still open it.
                if (LoginGiftDataCenter.showWin && PlayerData.getInstance().data.sceneId/10000 != 6)
                {
                    // showWin is cleared before the window opens, so a later reply does not open
                    // it again.
                    LoginGiftDataCenter.showWin = false;
                    AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("LoginGiftWindow", 0, ModuleParam.ACTION_OPEN, new MyVector(UnityEngine.Vector3.zero)));
                }
			}
		}

        public void sGetLoginGift(int day)
		{
			Proto11400118 c = new Proto11400118();
			c.draw_day = day;
			con.sendMsg<Proto11400118>(c);
		}
		
		private void rGetLoginGift(object evt)
		{
			if((evt as ByteCode).getErrorCode() == ErrorCode.SUCCESS)
			{
				Proto51400118 p = MsgUtil.unSerialize((evt as ByteCode).getBody(),typeof(Proto51400118)) as Proto51400118;
				
				SendNotification("rGetLoginGift",p.draw_day);
			}
		}
		
	}
