/*
 * Draws one day's cell in a sign-in grid and picks its look by comparing its SignVo index with
 * WelfareUtil.currentIndex: an earlier day, the current day, or a later day. Start calls
 * createChildren, which builds each child widget only when its field is still null and then calls
 * setData. setData can be called again later to restyle the cell when the data changes. On the
 * current day, when WelfareUtil.award is 1, the cell gets a collider, a click handler and a loaded
 * highlight effect. A click then either shows a VIP choice dialog or destroys the effect and sends
 * "sGetWelfareIndex", and clicks on other days open the item's detail window.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class SignItem : MonoBehaviour
    {
        public static string currentUrl = "default_bg";
		/// <summary>
		/// Atlas sprite names shared by every cell: choosenUrl styles days before the current
		/// index, and setData uses normalUrl for the current day and every later day.
		/// </summary>
		public static string choosenUrl = "select_bg";
		public static string normalUrl = "default_bg";
		
        /// <summary>
        /// Must be assigned before Start runs, because createChildren reads _data.index and setData
        /// reads every field of it.
        /// </summary>
        public SignVo _data;//奖品信息数据类
        
        public LockImage itemImage;//奖品物品图片
        public UIAtlasSimpleBg cellBgImage;//每个格子背景
        public UISprite checkInImage;//签到了的图片
        
        private bool isStartUIFinish = false;
        /// <summary>
        /// Created once by loadEffectsCompleted and destroyed when the player claims the reward.
        /// </summary>
        private GameObject currentItemEffect;
        //VIP特权签到奖励
        private UILabel vipLvlLabel;//vip限定等级显示
		private UILabel vipNumLabel;
        private UILabel lblDay;//当天数显示
		
		private UIAtlasSimpleBg myBg;
		private UIAtlasSimpleBg vipLvlSprite;
		private UIAtlasSimpleBg vipCountSprite;

        public void dispose()
        {

        }

        public void Start()
        {
            createChildren();
        }
		//===========================================================
        public void createChildren()
        {
            // Each widget is built only when its field is null, so widgets assigned beforehand are
            // kept.
            if (cellBgImage == null)
            {
                cellBgImage = UICreate.createUIAtlasSimpleBg(gameObject, "", 0, 0, 1, 1);
                cellBgImage.SetDimensions (114,145);
				// The background chosen here is only a first pick, because setData sets Url again.
				// For example, with index 2, currentIndex 2 and award 0 this block picks
				// choosenUrl, and setData then replaces it with normalUrl.
				if (_data.index < WelfareUtil.currentIndex)
				{
                    cellBgImage.Url = UrlManager.ModuleAtlasPath("checkin", SignItem.choosenUrl, "uiatlas");
				}
				if (_data.index == WelfareUtil.currentIndex)
				{
					if(WelfareUtil.award==1){
						cellBgImage.Url = UrlManager.ModuleAtlasPath("checkin", SignItem.normalUrl, "uiatlas");
					}else{
                        cellBgImage.Url = UrlManager.ModuleAtlasPath("checkin", SignItem.choosenUrl, "uiatlas");
                    }
				}
				if (_data.index > WelfareUtil.currentIndex)
				{
                    cellBgImage.Url = UrlManager.ModuleAtlasPath("checkin", SignItem.normalUrl, "uiatlas");
				}
				cellBgImage.depth = 1 ;
            }
			
			// Depth 3 draws the VIP labels above the background (depth 1) and the item image
			// (depth 2).
			if(vipLvlLabel == null){
				vipLvlLabel = UICreate.createLabel(gameObject, "", 0, 0,100,30,20);
				vipLvlLabel.name="vipLvlLabel";
				vipLvlLabel.gameObject.transform.localPosition = new Vector3(-45,-55,0);
				vipLvlLabel.fontSize = 22;
				vipLvlLabel.color = Color.yellow;
				vipLvlLabel.depth = 3;
			}
			if(vipNumLabel == null){
				vipNumLabel = UICreate.createLabel(gameObject, "", 0, 0,100,30, 20);
				vipNumLabel.name="vipNumLabel";
				vipNumLabel.gameObject.transform.localPosition = new Vector3(25,-55,0);
				vipNumLabel.fontSize = 20;
				vipNumLabel.color = Color.yellow;
				vipNumLabel.depth = 3;
			}
			
            if (lblDay == null)
            {
                lblDay = UICreate.createYellowLabel(gameObject, "label", 0, 0,100,30, 20);
                lblDay.fontSize = 22;
                lblDay.pivot = UIWidget.Pivot.Center;
				lblDay.transform.localPosition = new Vector3(-3,-56,0);
            }

            if (checkInImage == null)
            {
                // Depth 7 draws the checked mark over the item. setData shows it only for days
                // before the current index.
                checkInImage = UICreate.createUISprite(gameObject,"pinarello",-3,-31);
                checkInImage.SetDimensions (52,47);
                checkInImage.depth = 7;
                checkInImage.gameObject.SetActive(false);
            }

			// These three VIP badge widgets start hidden, and setData shows them only when
			// _data.vipLvl is not -1.
			if (myBg == null)
			{
				myBg = UICreate.createUIAtlasSimpleBg (gameObject, "", -18, 35, 1, 1);
				myBg.setDepth(7);
				myBg.gameObject.SetActive (false);
			}
			if (vipLvlSprite == null)
			{
				vipLvlSprite = UICreate.createUIAtlasSimpleBg (gameObject, "", -43, 36, 25, 22);
				vipLvlSprite.setDepth(8);
				vipLvlSprite.gameObject.SetActive (false);
			}

			if (vipCountSprite == null)
			{
				vipCountSprite = UICreate.createUIAtlasSimpleBg (gameObject, "", -23, 56, 30, 29);
				vipCountSprite.setDepth(8);
				vipCountSprite.gameObject.SetActive (false);
			}

            if (itemImage == null)
            {
                // The item image is built at runtime on the cell's layer, so the same camera draws
                // it and its clicks go to onAllClick.
                GameObject itemImageGo = new GameObject() ;
                itemImage = itemImageGo.AddComponent<LockImage>();
                itemImageGo.name = "itemImage";
                itemImageGo.layer = this.gameObject.layer;
                itemImageGo.transform.parent = this.gameObject.transform ;
                itemImage.setSize(PackUtil.packImageWidth,PackUtil.packImageHeight);
                itemImage.setLocation(0,0,-1);
                itemImage.setPackImageDepth(2);
                itemImage.onClick = onAllClick ;

            }
            
            // Called last because it uses every widget created above.
            setData();
        }
		//===============================================================
		private void loadEffectsCompleted(LoadParam param){
            // The guard stops a second effect from being attached when a load finishes after one
            // already exists, or after the item image is gone.
            if (currentItemEffect == null && itemImage != null)
            {
                currentItemEffect = Instantiate(param.assetbundle.Load(("GUI_QD_sel"))) as GameObject;
                currentItemEffect.transform.parent = itemImage.transform;
                currentItemEffect.transform.localScale = Vector3.one;
                currentItemEffect.transform.localPosition = Vector3.zero;
                currentItemEffect.name = "currentItemEffect";
                // Once the instance exists, the loaded resource is removed by its url.
                LoadManager.getInstance().removeResource(param.url);

                EffectUitl.resetShader(currentItemEffect.transform);
            }
        }
        //===============================================================
        public void setData() //数据发生变化的时候，需要重新刷新该item
        {
			// Three cases: days already passed get the chosen background and the checked mark, the
			// current day may become claimable, and later days keep the plain background.
			if (_data.index < WelfareUtil.currentIndex)
			{
                cellBgImage.Url = UrlManager.ModuleAtlasPath("checkin", SignItem.choosenUrl, "uiatlas");
				checkInImage.gameObject.SetActive(true);
            }else if (_data.index == WelfareUtil.currentIndex)
			{
				if (WelfareUtil.award == 1)
				{
					// A 95x130 collider on the cell catches clicks across the whole cell, not only
					// on the item image, and sends them to onAllClick as well.
					BoxCollider cBox = gameObject.AddComponent<BoxCollider>();
					cBox.size = new Vector3(95f, 130f, 0f);
					cBox.center = new Vector3(0f, 0f, 0f);
					UIEventListener curListener = UIEventListener.Get(gameObject);
					curListener .onClick = onAllClick;
                    cellBgImage.Url = UrlManager.ModuleAtlasPath("checkin", SignItem.normalUrl, "uiatlas");

                    // The effect loads asynchronously, and loadEffectsCompleted attaches it under
                    // the item image.
                    LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_QD_sel","effects"),loadEffectsCompleted) ;
				}else
				{
                    cellBgImage.Url = UrlManager.ModuleAtlasPath("checkin", SignItem.normalUrl, "uiatlas");
				}
                checkInImage.gameObject.SetActive(false);
            }else if (_data.index > WelfareUtil.currentIndex)
			{
                cellBgImage.Url = UrlManager.ModuleAtlasPath("checkin", SignItem.normalUrl, "uiatlas");
				checkInImage.gameObject.SetActive(false);
            }
            // index starts at 0, so index 0 shows 第1天.
            lblDay.text = string.Format("第{0}天", _data.index + 1);

            // The default vipLvl of -1 means this day has no VIP bonus. Sprite names are a prefix
            // plus a number: vipLvl 3 gives "v3" and countNum 2 gives "p2".
            if (_data.vipLvl != -1)
            {
				vipLvlSprite.gameObject.SetActive(true);
				vipCountSprite.gameObject.SetActive(true);
				myBg.gameObject.SetActive(true);

				vipCountSprite.Url = UrlManager.ModuleAtlasPath("checkin","p"+_data.countNum, "uiatlas");
				vipCountSprite.MakePixelPerfect();
				vipLvlSprite.Url = UrlManager.ModuleAtlasPath("checkin","v"+_data.vipLvl, "uiatlas");
				vipLvlSprite.MakePixelPerfect();
				
				// The position is set after MakePixelPerfect has resized the count sprite.
				vipCountSprite.transform.localPosition= new Vector3(-20,56,0);
				myBg.Url = UrlManager.ModuleAtlasPath("checkin","myBg", "uiatlas");
				myBg.MakePixelPerfect();
            }

            itemImage.Value = _data.toolVo;
        }
		
		/// <summary>
		/// Turns a VIP type into the number shown in the dialog: 0 gives 0, and 100 or more gives
		/// type - 99 (100 gives 1, 105 gives 6). Any other value, negatives included, gives 0.
		/// </summary>
		private int VipTypeToNum(int type)
		{
			if(type==0)
				return 0;
			else if(type >= 100){
				return type - 100 + 1;
			}
			return 0;
		}
		
        private void onAllClick(GameObject go)
        {
            // A claim is possible only on the current day while award is not 0. Every other click
            // falls through to the item detail window.
            if (_data.index == WelfareUtil.currentIndex && WelfareUtil.award != 0)
            {
				// A needShowLvl of -1 turns the dialog off. Otherwise, when the player's vipType
				// matches, a dialog with custom button labels offers recharging
				// (ShowRechargeWindow) or claiming (GetAward).
				if (_data.needShowLvl != -1 &&  PlayerData.getInstance().data.vipType == _data.needShowLvl)
				{
					MyAlert.cancelEnable = true;
					MyAlert.OK_STR = LanUtil.getValue(110426); //普通签到
					MyAlert.CANCEL_STR = LanUtil.getValue(110436);
					MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue(110437),VipTypeToNum(PlayerData.getInstance().data.vipType)
						,_data.vipLvl),ShowRechargeWindow, "", GetAward);
				}
				else
				{
                    // The highlight effect is destroyed before the claim request is sent, so it
                    // disappears at once.
                    if (currentItemEffect != null)
                    {
                        GameObject.Destroy(currentItemEffect);
                    }
                    AppFacade.getInstance().SendNotification("sGetWelfareIndex");
				}
            }
            else
            {
				// The item with this one id never opens a detail window.
				if(_data.toolVo.id != "205900004")
				{
                	ItemDetailUtil.openDetail(WindowManager._WINDOW_ID.PROP_DETAIL, _data.toolVo); 
				}
            }
        }
		//----------------------------------------------
		private void ShowRechargeWindow() {
		// Opens the pay window only when MainWinUtil.isOpenCharge allows it; otherwise a notice is
		// shown.
		if(MainWinUtil.isOpenCharge)
		{
			AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("PayWindow",0,ModuleParam.ACTION_AUTO,null));
		}
		else
		{
			OperateAlert.getInstance().show(LanUtil.getValue(105709)); //系统暂未开放充值功能
		}
	}
		//----------------------------------------------
		private void GetAward() {
			// Does the same as onAllClick's direct claim: it removes the highlight and then sends
			// the claim notification.
			if (currentItemEffect != null)
			{
				GameObject.Destroy(currentItemEffect);
			}
			AppFacade.getInstance().SendNotification("sGetWelfareIndex");
		}
        /// <summary>
        /// 根据坐标设置元件位置
        /// </summary>
        /// <param name="x">新的x位置</param>
        /// <param name="y">新的y位置</param>
        public void setLocation(int x, int y, int z = 0)
        {
            // z defaults to 0, so two-argument calls place the cell on the parent's plane.
            this.gameObject.transform.localPosition = new Vector3(x, y, z);
        }
		//------------------------------------------------
    }
}
