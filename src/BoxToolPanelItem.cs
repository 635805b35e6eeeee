/*
 * Shows one choosable fashion item as a list cell: its icon, its coloured name and an owned badge,
 * with clicks that preview it or pick it. createChildren builds the widgets once. setData, which
 * needs those widgets, turns the FashionBoxVO into a ToolVO that every click handler later reads.
 * Picking runs through ChooseBtn, which adds a confirmation when the item is already owned, and
 * then ClickOkItem's final confirmation, which sends sChooseFashion and closes the box window.
 */
using System;
using System.Collections;
using AssemblyCSharp;
using UnityEngine;

public class BoxToolPanelItem : DragListCell
{
	private FashionBoxVO fashionBoxVO;
	private EquipImage equipImage;
	private UILabel equipNameLabel;
	private ToolVO toolVO;
	private UISprite fashionBgImage;
	private UISprite pinarelloBg;
	private Button btnChoose;

	protected override void createChildren()
	{
		// A click on the whole cell previews the fashion. Each widget below is built only while
		// its field is null, so a second createChildren call adds nothing.
		onClick = new UIEventListener.VoidDelegate(BtnClick);
		base.createChildren();
		if (fashionBgImage == null)
		{
			fashionBgImage = UICreate.createUISprite(gameObject, "defaultBaseboard6", 88f, -55f);
			fashionBgImage.type = UISprite.Type.Sliced;
			fashionBgImage.SetDimensions(170, 178);
		}
		if (equipImage == null)
		{
			GameObject imageObj = new GameObject();
			equipImage = imageObj.AddComponent<EquipImage>();
			imageObj.name = "equipImage";
			imageObj.layer = this.gameObject.layer;
			imageObj.transform.parent = this.gameObject.transform;
			equipImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
			equipImage.setPackImageDepth(2);
			equipImage.setLocation(85f, -50f);
			equipImage.showItemCount = false;
			equipImage.cellType = 7;
			equipImage.can_click = false;
			// Clicking the icon opens the prop detail window for the current toolVO, apart from
			// the cell click handled by BtnClick.
			equipImage.onClick = ItemClick;
		}
		if (equipNameLabel == null)
		{
			equipNameLabel = UICreate.createLabel(gameObject, "");
			equipNameLabel.depth = NGUITools.CalculateNextDepth(gameObject);
			equipNameLabel.name = "equipNameLabel";
			equipNameLabel.pivot = UIWidget.Pivot.Center;
			equipNameLabel.alignment = NGUIText.Alignment.Center;
			equipNameLabel.effectStyle = UILabel.Effect.Shadow;
			equipNameLabel.transform.localPosition = new Vector3(85f, 10f);
		}
		if (btnChoose == null)
		{
			btnChoose = UICreate.createButton(gameObject, "选择", 85, -113, 80, 35);
			btnChoose.onClick = ChooseBtn;
			btnChoose.setDepth(3);
		}
		if (pinarelloBg == null)
		{
			pinarelloBg = UICreate.createUISprite(gameObject, "alreadyHave", 120f, -65f);
			pinarelloBg.MakePixelPerfect();
			pinarelloBg.transform.localPosition = new Vector3(111f, -73f);
			pinarelloBg.depth = 10;
			// The owned badge starts hidden; setData shows it when isOwner is 1.
			pinarelloBg.gameObject.SetActive(value: false);
		}
	}

	protected override void setData(object data)
	{
		base.setData(data);
		// Expects a FashionBoxVO; any other type leaves fashionBoxVO null and the next line
		// throws.
		fashionBoxVO = data as FashionBoxVO;
		pinarelloBg.gameObject.SetActive(fashionBoxVO.isOwner == 1);
		// Builds a minimal pack update (fashion id, current part from FashionBoxDataControl,
		// intensity 0, shown) so PackListUtil can produce the ToolVO used for the icon, the name,
		// the preview and the choose notification.
		PackUpdateVO packUpdateVO = new PackUpdateVO();
		packUpdateVO.id = fashionBoxVO.fashionId.ToString();
		FashionVo fashionVo = new FashionVo();
		fashionVo.show = true;
		fashionVo.part = FashionBoxDataControl.Instance.fashionIndex;
		PackEquipUpdateVO packEquipUpdateVO = new PackEquipUpdateVO();
		packEquipUpdateVO.intensity_level = 0;
		packEquipUpdateVO.fashionVo = fashionVo;
		packUpdateVO.equipData = packEquipUpdateVO;
		toolVO = PackListUtil.getInstance().getVoByPackUpdateVO(packUpdateVO);
		equipImage.Value = toolVO;
		equipNameLabel.text = ToolUtil.getItemNameWithColor(toolVO.id);
	}

	private void ChooseBtn(GameObject go)
	{
		// An owned fashion (isOwner 1) gets an extra confirmation before the shared path;
		// otherwise it goes straight to the final confirmation.
		if (fashionBoxVO.isOwner == 1)
		{
			MyAlert.getInstance().showWindow("已经激活了相同的时装，确定获取该时装吗？", ChooseItem);
		}
		else
		{
			ChooseItem();
		}
	}

	private void ChooseItem()
	{
		StartCoroutine(ClickOkItem());
	}

	private IEnumerator ClickOkItem()
	{
		// The final confirmation opens 0.3 seconds after the coroutine starts. On OK the item id
		// is sent as an int and the fashion box window is destroyed, which ends the choice.
		yield return new WaitForSeconds(0.3f);
		MyAlert.getInstance().showWindow("确认选择这件时装吗？", delegate
		{
			AppFacade.getInstance().SendNotification("sChooseFashion", Convert.ToInt32(toolVO.id));
			FashionBoxWindow.Instance.destroy();
		});
	}

	private void BtnClick(GameObject go)
	{
		// Sends the ToolVO for preview and highlights this cell's background.
		AppFacade.getInstance().SendNotification("sShowFashion", toolVO);
		FashionBoxUtil.Instance.ShowLightBg(base.gameObject, isShow: true);
	}

	private void ItemClick(GameObject go)
	{
		ItemDetailUtil.openDetail(WindowManager._WINDOW_ID.PROP_DETAIL, toolVO);
	}
}
