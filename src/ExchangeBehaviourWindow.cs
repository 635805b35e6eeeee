/*
 * Shows a window for trading experience into cultivation and quick-buying items, driven by
 * notifications sent through AppFacade. initUI lays out backgrounds and empty labels under one
 * container and sends "sEnterExchange"; setData then fills the labels from a Proto51402704 reply
 * and builds one Item row per listed mall item. The exchange button sends "sDoExchange", whose
 * result ShowResult displays, and each Item's buy button sends "sQuickBuy", whose result goes to
 * ShowBuyResult. The static gold_num, set by setData and ShowBuyResult, is the balance every Item
 * checks before buying; destroy sends "sEnterChangeLife" after the base close.
 */
using UnityEngine;
using AssemblyCSharp;

public class ExchangeBehaviourWindow : Window {

		//--------------------控件-----------------
		private UILabel lbl_title;
		private UILabel lbl_exchange_title;
		private UILabel lbl_buy_title;
		private UILabel lbl_exchange;
		private UILabel 
		lbl_current_exp;
		private UILabel lbl_current_behaviour;
		private UILabel lbl_exp_to_behaviour;
		private UILabel lbl_need_money;
		private UILabel lbl_last_num;

		private Button btn_exchange;

		private Item item_one;
		private Item item_two;

		/// <summary>
		/// Shared with every Item row, which compares it with its own price before sending a buy
		/// request; it holds whatever setData or a successful ShowBuyResult last stored.
		/// </summary>
		public static int gold_num;
		/// <summary>
		/// Kept from setData so ShowResult can judge the new extra_exp against the same threshold.
		/// </summary>
		private int m_need_exp;

		//--------------背景-------------
		private UISprite middle_bg;
		private UISprite all_bg;
		private UISprite bg1;
		private UISprite bg2;
		/// <summary>
		/// Container for every widget in the window, offset 18 units down from content; Item rows
		/// are parented here too, so moving it moves the whole layout.
		/// </summary>
		private GameObject WuRuSaI;
		
		private UISprite line1;
		private UISprite line2;
		private UISprite money;
		
		private static ExchangeBehaviourWindow instance;


		// Use this for initialization
		protected override void OnStart() {
				initUI();
		}		
		private void initUI() {
				setSize(350, 570);
				base.bg.spriteName = "defaultBaseboard2";
		    WuRuSaI = UICreate.createGameObject(content, 0, -18,0);
		    money = UICreate.createUISprite(WuRuSaI, "money_0", 158, -156, null, null);
			money.name= "money";
			money.SetDimensions(32, 26);
			money.depth = 2;
			
			middle_bg = UICreate.createUISprite(WuRuSaI, "titleBg1", 175, 24, null, null);
			middle_bg.name= "middle_bg";
			middle_bg.SetDimensions(200, 36);
			middle_bg.depth = 1;
			
			all_bg = UICreate.createUISprite(WuRuSaI, "defaultBaseboard10", 175, -240, null, null);
			all_bg.name= "all_bg";
			all_bg.SetDimensions(305, 480);
			all_bg.depth = 0;
			
			bg1 = UICreate.createUISprite(WuRuSaI, "defaultBaseboard6", 175, -172, null, null);
			bg1.name= "bg1";
			bg1.SetDimensions(295, 172);
			bg1.depth = 1;
			
			bg2 = UICreate.createUISprite(WuRuSaI, "defaultBaseboard6", 175, -369, null, null);
			bg2.name= "bg2";
			bg2.SetDimensions(295, 206);
			bg2.depth = 1;
			
			line1 = UICreate.createUISprite(WuRuSaI, "cutoffRule", 175, -380, null, null);
			line1.name= "line1";
			line1.SetDimensions(263, 2);
			line1.depth = 2;
			
			line2 = UICreate.createUISprite(WuRuSaI, "cutoffRule", 175, -292, null, null);
			line2.name= "line2";
			line2.SetDimensions(263, 2);
			line2.depth = 2;
			
				lbl_title = UICreate.createLabel(WuRuSaI, "", 0, 0, 100, 30, 20);
				lbl_title.pivot = UIWidget.Pivot.Center;
				lbl_title.transform.localPosition = new Vector3(175, 24);
				lbl_title.name = "title";
				lbl_title.depth = 2;
				lbl_title.effectStyle = UILabel.Effect.None;
				lbl_title.color = FontConfig.WordColor;
				
				lbl_exchange_title = UICreate.createYellowLabel(WuRuSaI, "", 0, 0, 100, 30, 20);
				lbl_exchange_title.pivot = UIWidget.Pivot.Center;
				lbl_exchange_title.transform.localPosition = new Vector3(175, -18);
				lbl_exchange_title.name = "exchange_title";
				lbl_exchange_title.effectStyle = UILabel.Effect.None;
				lbl_exchange_title.fontSize = 22;
				lbl_exchange_title.depth = 3;
				
				lbl_current_exp = UICreate.createYellowLabel(WuRuSaI, "", 0,0,100, 30, 20);
				lbl_current_exp.transform.localPosition = new Vector3(30, -44);
				lbl_current_exp.name = "current_exp";
				lbl_current_exp.effectStyle = UILabel.Effect.None;
				lbl_current_exp.depth = 3;
			
		  		lbl_current_behaviour = UICreate.createLabel(WuRuSaI, "", 0,0,100, 30, 20);
				lbl_current_behaviour.transform.localPosition = new Vector3(30, -70);
				lbl_current_behaviour.name = "current_behaviour";
				lbl_current_behaviour.effectStyle = UILabel.Effect.None;
				lbl_current_behaviour.depth = 3;
		
		  		lbl_exchange = UICreate.createLabel(WuRuSaI, "", 0,0,100, 30, 20);
				lbl_exchange.color = Color.white;
				lbl_exchange.transform.localPosition = new Vector3(175, -104);
				lbl_exchange.pivot = UIWidget.Pivot.Center;
				lbl_exchange.name = "exchange";
				lbl_exchange.effectStyle = UILabel.Effect.None;
				lbl_exchange.depth = 3;
				
				lbl_exp_to_behaviour = UICreate.createYellowLabel1(WuRuSaI, "", 0, 0, 100, 30, 20);
				lbl_exp_to_behaviour.pivot = UIWidget.Pivot.Left;
				lbl_exp_to_behaviour.transform.localPosition = new Vector3(47, -118);
				lbl_exp_to_behaviour.name = "exp_to_behaviour";
				lbl_exp_to_behaviour.effectStyle = UILabel.Effect.None;
				lbl_exp_to_behaviour.depth = 3;
				
				lbl_need_money = UICreate.createYellowLabel(WuRuSaI, "", 0, 0, 100, 30, 20);
				lbl_need_money.pivot = UIWidget.Pivot.Left;
				lbl_need_money.transform.localPosition = new Vector3(47, -146);
				lbl_need_money.name = "need_money";
				lbl_need_money.effectStyle = UILabel.Effect.None;
				lbl_need_money.depth = 3;
				
				btn_exchange = UICreate.createButton(WuRuSaI, LanUtil.getValue(107521), 175, -200, 125, 60, 24);//兑换
				btn_exchange.name = "btn_exchange";
				btn_exchange.setDepth(3);
				btn_exchange.onClick = ClickExchange;
				btn_exchange.effectStyle(UILabel.Effect.None, new Color(0,0,0,0));
				
				
				lbl_last_num = UICreate.createYellowLabel(WuRuSaI, "", 0, 0, 100, 30, 20);
				lbl_last_num.pivot = UIWidget.Pivot.Center;
				lbl_last_num.transform.localPosition = new Vector3(175, -240);
				lbl_last_num.name = "last_num";
				lbl_last_num.effectStyle = UILabel.Effect.None;
				lbl_last_num.depth = 3;
				
				lbl_buy_title = UICreate.createLabel(WuRuSaI, "", 0, 0, 100, 30, 20);
				lbl_buy_title.pivot = UIWidget.Pivot.Center;
				lbl_buy_title.color = Color.white;
				lbl_buy_title.transform.localPosition = new Vector3(175, -280);
				lbl_buy_title.name = "buy_title";
				lbl_buy_title.effectStyle = UILabel.Effect.None;
				lbl_buy_title.depth = 3;
				
				// setData writes into these labels, so the request is sent only after all of them
				// exist.
				AppFacade.getInstance().SendNotification("sEnterExchange");
		}
		
		//兑换
		public void ClickExchange(GameObject go){
				// Carries no payload; the window's labels change only through ShowResult or
				// ShowBuyResult.
				AppFacade.getInstance().SendNotification("sDoExchange");
		}
		
		// 设置数据
		public void setData(Proto.Proto51402704 data){
			m_need_exp = data.need_exp;
			lbl_title.text = LanUtil.getValue(107522);//屌丝升级
			lbl_exchange_title.text = LanUtil.getValue(107523);//修为兑换
			// Picks one of two text ids by whether extra_exp reaches need_exp, e.g. need 500 with
			// 600 extra uses 107524, and with 400 extra uses 107525.
			if(data.need_exp <= data.extra_exp){
					lbl_current_exp.text = string.Format(LanUtil.getValue(107524),data.extra_exp);//当前经验:%s
			}else{
					lbl_current_exp.text = string.Format(LanUtil.getValue(107525),data.extra_exp);//当前经验:%s(不足)
			}
			
			lbl_current_behaviour.text = string.Format(LanUtil.getValue(107526),data.cultivation);//当前修为:%s
			lbl_exchange.text = LanUtil.getValue(107527);//兑换比例
			// The ratio text is appended with += to whatever text this FontConfig call leaves in
			// the label.
			FontConfig.changeNumLabel(lbl_exp_to_behaviour, "", 20);
			lbl_exp_to_behaviour.text += string.Format(LanUtil.getValue(107528),data.need_exp,data.get_cultivation);//%s点经验可兑换%s修为
			lbl_need_money.text = string.Format(LanUtil.getValue(107529),data.copper);//银币可兑换
			lbl_last_num.text = string.Format(LanUtil.getValue(107530),data.left_times);//你今天还可以购买%s次
			lbl_buy_title.text = LanUtil.getValue(107531);//道友可快速购买所需道具：
			
			// One row per mall item, stacked 88 units apart from y -336, so the second row sits at
			// -424; the first row gets red, the second yellow, and any later ones red again.
			for(int i=0;i<data.Item_list.Count;i++)
			{
				
				Proto.ProtoMallItem proto = data.Item_list[i];
				Color color = Color.red;
				if(i == 1)
				color = Color.yellow;
				// The Item object is not stored; its widgets stay in the scene under WuRuSaI, and
				// the buy button's callback keeps it reachable.
				Item item = new Item(72, -336 - 88*i,WuRuSaI, proto.item_id.ToString(), proto.cur_price.ToString(),color);
				
			}
				gold_num =data.gold;
		}
		//兑换修为
		public void ShowResult(Proto.Proto51402703 data)
		{
			lbl_current_behaviour.text = string.Format(LanUtil.getValue(107526),data.cultivation);//当前修为:%s
			// Relies on the need_exp stored by setData; if setData has not run, m_need_exp is 0
			// and any non-negative extra_exp counts as enough.
			if(m_need_exp <= data.extra_exp){
					lbl_current_exp.text = string.Format(LanUtil.getValue(107524),data.extra_exp);//当前经验:%s
			}else{
					lbl_current_exp.text = string.Format(LanUtil.getValue(107525),data.extra_exp);//当前经验:%s(<color=#ff0000ff>不足</color>)
			}		
			lbl_last_num.text = string.Format(LanUtil.getValue(107530),data.left_times);//你今天还可以购买%s次
			OperateAlert.getInstance().show(LanUtil.getValue(107533));//兑换成功
		}
		
		//quickbuy
		public void ShowBuyResult(Proto.Proto51402705 data)
		{
			// Only a flag of 1 shows the success alert and updates gold and cultivation; any other
			// value leaves the window unchanged.
			if(data.flag == 1)
			{
			   OperateAlert.getInstance().show(string.Format(LanUtil.getValue(107534),data.get_cultivation));//成功兑换%s修为
			    gold_num = data.gold;
			    lbl_current_behaviour.text = string.Format(LanUtil.getValue(107526),data.cultivation);//当前修为:%s
			}
			 
		}
		
		public override void destroy ()
		{
			base.destroy ();
			AppFacade.getInstance().SendNotification("sEnterChangeLife");
		}
		
		public static ExchangeBehaviourWindow Instance{
			get{
				// Lazily creates the component on a fresh unnamed GameObject; later reads return
				// it while the static field stays non-null.
				if(instance == null){
						GameObject empty = new GameObject();
						instance = empty.AddComponent<ExchangeBehaviourWindow>();
				}
				return instance;
			}
		}
		
		//item
		public class Item{
				private UISprite bg;
				private UIAtlasSimpleBg icon;
				private UILabel lbl_good_name;
				private UILabel lbl_need_money;
				private Button btn_buy;
				private UISprite sprite_money;
				private string name;
				private int money;
				
				/// <summary>
				/// Builds a row under a new GameObject named after the item id, with a grid
				/// background, the item icon from MoreUtil.PackVo, the coloured name, the price
				/// with a currency icon and a quick-buy button. _money must be numeric text,
				/// because Convert.ToInt32 throws on anything else.
				/// </summary>
				public Item(int x, int y, GameObject content, string _name, string _money,Color color) {
						GameObject game = new GameObject(_name);
						game.transform.parent = content.transform;
						game.transform.localScale = new Vector3(1, 1, 1);
						game.transform.localPosition = new Vector3(x, y, 1);
						
						bg = UICreate.createUISprite(game, "single_grid", 0, 0, null, null);
						
						ToolVO vo = new ToolVO();
						vo = MoreUtil.PackVo(_name);
						ToolImage toolImage = UICreate.create<ToolImage>(game, 0, 0, 0);
						toolImage.Value = vo;
						toolImage.cellType = CellType.Cell_Prop;
						toolImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);//55  49
						toolImage.setLocation(0, 0, 0);
						
						lbl_good_name = UICreate.createLabel(game, _name, 66,24,100, 30, 20);
						lbl_good_name.effectStyle = UILabel.Effect.None;
						lbl_good_name.depth = 3;
						
						lbl_need_money = UICreate.createLabel(game, _money, 83, -21, 100, 30, 20);
						lbl_need_money.effectStyle = UILabel.Effect.None;
						lbl_need_money.depth = 3;
						
						btn_buy = UICreate.createButton(game, LanUtil.getValue(107535), 196, -11, 107, 52, 18);//快速购买
						btn_buy.effectStyle(UILabel.Effect.None, new Color(0,0,0,0));
						btn_buy.setDepth(3);
						
						sprite_money = UICreate.createUISprite(game, "money_3", 0, 0, null, null);
						sprite_money.transform.localPosition = new Vector3(62.8f, -19);
						sprite_money.SetDimensions(34, 24);
						sprite_money.depth = 3;
						
						this.name = _name;
						this.money = System.Convert.ToInt32(_money);
						
						btn_buy.onClick = ClickButton;
						// The name label first shows the raw id it was created with; this replaces
						// it with the item's name, wrapped in the colour ToolUtil.QuasIntLight
						// gives for vo.color.
						lbl_good_name.text = FontConfig.makeColorStr(vo.name,ToolUtil.QuasIntLight[vo.color]+"");
					}
				private void ClickButton(GameObject g) {
						// Compares the shared gold_num with this row's price: too little gold
						// opens an alert wired to firme and close, otherwise "sQuickBuy" is sent
						// with the item id as an int, e.g. 50 gold against a price of 80 shows the
						// alert.
						if(ExchangeBehaviourWindow.gold_num < money)
						{
							MyAlert.getInstance().showWindow(LanUtil.getValue("101906"), firme, "", close, 0, false, 24, 400, 250, null);
						}else
							AppFacade.getInstance().SendNotification("sQuickBuy", System.Convert.ToInt32(name));
				}
				/// <summary>
				/// Asks the menu system to open PayWindow through a "menuOpen" notification.
				/// </summary>
				private void firme(){
					AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("PayWindow",0,ModuleParam.ACTION_AUTO,null));
				}
				private void close(){
					
				}
				/// <summary>
				/// Writes the given text straight into both labels, without the quality colouring
				/// the constructor applies.
				/// </summary>
				public void setItem(string name,string money)
				{
					lbl_good_name.text = name;
					lbl_need_money.text = money;
				}
			}
}
