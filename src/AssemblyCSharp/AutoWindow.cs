/*
 * Shows a popup about a fashion item from the pack, with a confirm button that opens the shop buy
 * window for that item. setVo must run first: it stores the pack update, looks up the matching
 * ToolVO and attaches a ShopItemVO to it. OnStart then builds two messages from the player's
 * nickname, the item name and the remaining time, shows one of them, and adds the item icon. The
 * static instance is set by every constructor, and getInstance builds a window only when none
 * exists.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class AutoWindow : Window
	{
		private Button btnConfirm;
		private Button btnCancel;
		private PackUpdateVO packVo;
		private ToolVO toolVo;

		private UILabel tipsLabel1;
		private UILabel tipsLabel2;
		private string tips1;
		private string tips2;

		static public AutoWindow instance;

		/// <summary>
		/// Assigning instance here means getInstance returns the most recently constructed window,
		/// even one not created through getInstance.
		/// </summary>
		public AutoWindow()
		{
			instance  = this;
		}
		
		static public AutoWindow getInstance()
		{
			if(instance == null)
			{
				instance = new AutoWindow();
				
			}
			
			return instance;
		}

		protected override void OnStart()
		{
			setSize(350,240);
			setBGStyle("defaultBaseboard0");

			gameObject.name = "fashionauto";

			string nickname = PlayerData.getInstance().data.nickname;

			// Both messages depend on setVo having run: they read toolVo and the fashion item's
			// remaining server time.
			if(packVo != null)
			{
				string time = TimeTransform.getInstance().transSeconds1(packVo.equipData.fashionVo.serverLeftTime,true);
				tips1 = string.Format(LanUtil.getValue(101016),nickname,toolVo.name,time,toolVo.name);
				tips2 = string.Format(LanUtil.getValue(101017),nickname,toolVo.name);
			}

			if(btnConfirm == null)
			{
				btnConfirm = UICreate.createButton(content,"button",0,0,125,60,24);
				btnConfirm.setText(LanUtil.getValue(101018));
				btnConfirm.setLocation(175,-150,-10);
				btnConfirm.setSize(85,40);
				btnConfirm.name = "btnConfirm";
				btnConfirm.onClick = onConfirm;
			}

			if(btnCancel == null)
			{
				btnCancel = UICreate.createButton(content,"button",0,0,125,60,24);
				btnCancel.setText(LanUtil.getValue(101019));
				btnCancel.setLocation(250,-140,-10);
				btnCancel.setSize(100,35);
				btnCancel.name = "btnConfirm";
				btnCancel.onClick = onCancel;
				// The cancel button is built but hidden, so onCancel only runs if something
				// activates it later.
				btnCancel.gameObject.SetActive(false);
			}

			if(tipsLabel1 == null)
			{
				tipsLabel1 = UICreate.createLabel(content,"",0,0,100,30,20);
				tipsLabel1.depth = NGUITools.CalculateNextDepth(content);
				tipsLabel1.name = "tipsLabel";
				tipsLabel1.transform.localPosition = new Vector3(90,-55,-10);
				// A non-zero remaining time shows tips1, which includes the formatted time; zero
				// shows tips2, which has no time.
				if(packVo.equipData.fashionVo.serverLeftTime != 0)
				{
					tipsLabel1.text = tips1;
				}else
				{
					tipsLabel1.text = tips2;
				}
				tipsLabel1.pivot = UIWidget.Pivot.Left;
			}

			if(fashionIcon == null)
			{
				GameObject obj = new GameObject();
				fashionIcon = obj.AddComponent<EquipImage>();
				obj.name = "fashionImage";
				obj.layer = content.layer;
				obj.transform.parent = content.transform;
				
				fashionIcon.setSize(PackUtil.packImageWidth,PackUtil.packImageHeight);
				fashionIcon.setLocation(60f,-54f);
				fashionIcon.showItemCount = false;
				fashionIcon.cellType = 7;
				fashionIcon.Value = toolVo;
			}

		}
		


		private void onConfirm(GameObject btn)
		{
			// The buy window receives toolVo with the shopData that setVo attached; this window is
			// destroyed right after.
			ShopBuyWindow.getInstance().showWindow(toolVo);
			destroy();
		}

		private void onCancel(GameObject btn)
		{
			destroy();
		}


		EquipImage fashionIcon;
		public void setVo(PackUpdateVO _data)
		{
			packVo = _data;
			toolVo = PackListUtil.getInstance().getVoByPackUpdateVO(packVo);

			// The shop entry takes its id and count from the pack update and uses a fixed price of
			// 10; it goes on toolVo so the buy window can read it.
			ShopItemVO shopVo = new ShopItemVO();
			shopVo.shopType = 1;
			shopVo.id = packVo.id;
			shopVo.price = 10;
			shopVo.counts = packVo.count;

			toolVo.shopData = shopVo;
		}
	}
}
