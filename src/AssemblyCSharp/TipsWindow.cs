/*
 * Confirmation window for converting the fashion item held in FashionUtil.tipsVo to permanent.
 * OnStart reads that static item and looks up the conversion material id and required count in the
 * intensify config under 7.convert_detail.<id>. It then shows both messages, including how many of
 * the material the bag holds. On confirm, a bag short of material opens MallBuyWindow for the
 * missing amount; otherwise sChangeFashionToForever is sent with the item. The window destroys
 * itself either way.
 */
using UnityEngine;
using System;

namespace AssemblyCSharp
{
	public class TipsWindow : Window
	{
		private Button btnConfirm;
		private Button btnCancel;

		private UILabel tipsLabel1;
		private UILabel tipsLabel2;
		private string tips1;
		private string tips2;

		private ToolVO vo ;

		private ToolVO materialVo = null;

		private EquipImage equipImage;

		protected override void OnStart()
		{
			z = -500;
			// FashionUtil.tipsVo must be set before this window starts, because every later step
			// reads vo.
			vo  = FashionUtil.tipsVo;

			setSize(400,240);
			setBGStyle("defaultBaseboard0");
			string fashionName = vo.name;

			if(btnConfirm == null)
			{
				btnConfirm = UICreate.createButton(content,"button",0,0,125,60,24);
				btnConfirm.setText(LanUtil.getValue("100203"));
				btnConfirm.setLocation(200,-150,-10);
				btnConfirm.setSize(105,48);
				btnConfirm.name = "btnConfirm";
				btnConfirm.onClick = onConfirm;
			}

			if(btnCancel == null)
			{
				btnCancel = UICreate.createButton(content,"button",0,0,125,60,24);
				btnCancel.setText(LanUtil.getValue("100204"));
				btnCancel.setLocation(250,-140,-10);
				btnCancel.setSize(100,35);
				btnCancel.name = "btnCancel";
				btnCancel.onClick = onCancel;
				btnCancel.gameObject.SetActive(false);
			}

			if(equipImage == null)
			{
				GameObject obj = new GameObject();
				equipImage = obj.AddComponent<EquipImage>();
				obj.name = "fashionImage";
				obj.layer = content.layer;
				obj.transform.parent = content.transform;
				equipImage.setSize(PackUtil.packImageWidth,PackUtil.packImageHeight);
				equipImage.setLocation(57,-40);
				equipImage.showItemCount = false;
				equipImage.cellType = 7;
				equipImage.Value = vo;
			}


			materialVo = new ToolVO();
			// Element 0 under 7.convert_detail.<fashion id> is the material id and element 1 is
			// its required count; for fashion id 5, the keys read are 7.convert_detail.5.0 and
			// 7.convert_detail.5.1.
			materialVo.id = JsonUtil.getString(IntensifyConfig.getConfig(),"7.convert_detail."+vo.id+".0");

			string fashionname = JsonUtil.getString(PackConfig.getConfig(),materialVo.id+".name");

			materialVo.name = fashionname;
			materialVo.counts = JsonUtil.getInt(IntensifyConfig.getConfig(),"7.convert_detail."+vo.id+".1");
			// Arguments: the material name, the required count, the quality text indexed by the
			// fashion's color, and the fashion's own name.
			tips1 = string.Format(LanUtil.getValue(101020),fashionname,materialVo.counts,ToolUtil.QuasInt[vo.color],fashionName);
			tips2 = string.Format(LanUtil.getValue(101021),fashionname,PackListUtil.getInstance().getVoInBag(materialVo.id).counts);

			if(tipsLabel1 == null)
			{
				tipsLabel1 = UICreate.createBlackLabel(content,"label");
				tipsLabel1.color = Color.white;
				tipsLabel1.depth = NGUITools.CalculateNextDepth(content);
				tipsLabel1.name = "tipsLabel1";
				tipsLabel1.text = tips1;
				tipsLabel1.pivot = UIWidget.Pivot.Left;
				tipsLabel1.overflowMethod = UILabel.Overflow.ShrinkContent;
				tipsLabel1.SetDimensions(260,60);
				tipsLabel1.transform.localPosition = new Vector3(114,-36,0);
			}
			if(tipsLabel2 == null)
			{
				tipsLabel2 = UICreate.createBlackLabel(content,"label");
				tipsLabel2.depth = NGUITools.CalculateNextDepth(content);
				tipsLabel2.name = "tipsLabel2";
				tipsLabel2.text = tips2;
				tipsLabel2.overflowMethod = UILabel.Overflow.ShrinkContent;
				tipsLabel2.transform.localPosition = new Vector3(114,-100,0);
			}
		}

		protected override void OnLaterStart()
		{
			base.OnLaterStart ();
		}


		private void onConfirm(GameObject btn)
		{
			// Shortfall case: if 5 are required and the bag holds 2, number is 3 and the mall
			// window opens to buy 3.
			if(PackListUtil.getInstance().getVoInBag(materialVo.id).counts < materialVo.counts)
			{
				int number = materialVo.counts-PackListUtil.getInstance().getVoInBag(materialVo.id).counts;

				MallItemVO mallItemVO = new MallItemVO();
				mallItemVO.id = Convert.ToInt32(materialVo.id);
				
				// materialVo is replaced by the pack item before mallData and counts are set, so
				// the buy window gets that item with the shortfall as its count.
				materialVo = MoreUtil.PackVo(materialVo.id);
				mallItemVO.curr_price = JsonUtil.getInt(PackConfig.getConfig(),materialVo.id+".goldPrice");
				mallItemVO.money_type = 3;
				mallItemVO.shop_type = JsonUtil.getInt(IntensifyConfig.getConfig(),"7.martial_shop_type."+materialVo.id);
				materialVo.mallData = mallItemVO;
				materialVo.counts = number;
				MallBuyWindow.getInstance().showWindow(materialVo);
			}else
			{
				AppFacade.getInstance().SendNotification("sChangeFashionToForever",vo);
			}

			// Both branches reach this line, so the window closes after the buy window opens or
			// the notification is sent.
			destroy();
		}
		
		private void onCancel(GameObject btn)
		{
			destroy();
		}

		public override void destroy()
		{
			base.destroy ();
		}

	}
}
