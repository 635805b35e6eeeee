/*
 * Builds the sacrifice information panel: a background with normal and advanced sacrifice buttons,
 * remaining-times and cost labels for each, an award label and image, and a clickable rule
 * description. The selected ball index comes from GetCurrentIndexDelegate, or 0 when no delegate
 * is set. Both buttons send "sSacrificeResultInfoReq" with a SacrificeSendVO holding that index
 * and type 0 (normal) or 1 (advanced), which SacrificeCommand hands to the proxy. UpdateInfoPanel
 * refreshes the widgets from SacrificeUtil's static values and must follow CreateSubviews, since
 * it dereferences the widgets made there.
 */
using AssemblyCSharp;
using UnityEngine;

public class SacrificeInfoPanel : MonoBehaviour
{
	/// <summary>
	/// Supplies the selected ball index; every reader here falls back to 0 when it is null.
	/// </summary>
	public SacrificeBallPanelCurrentIndexEventHandler GetCurrentIndexDelegate;

	private UIAtlasSimpleBg bgSprite;

	private Button nButton;

	private Button aButton;

	private UIAtlasSimpleBg nMultipleAward;

	private UIAtlasSimpleBg aMultipleAward;

	private UILabel nLeftLabel;

	private UILabel aLeftLabel;

	private UILabel awardLabel;

	private UIAtlasSimpleBg introduceLabel;

	private MoneyLabel nMoneyLabel;

	private MoneyLabel aMoneyLabel;

	private ToolImage awardImage;

	public void CreateSubviews()
	{
		this.bgSprite = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("sacrificeAtlas", "sacrifice_bg", "uiatlas"), 501f, -279f, 1, 1, 0f);
		this.bgSprite.name = "BgSprite";
		this.bgSprite.depth = NGUITools.CalculateNextDepth(base.gameObject);
		// An empty parent at the same local point as bgSprite, so widgets under it and under
		// bgSprite share one coordinate origin.
		GameObject go = UICreate.createGameObject(base.gameObject, 501f, -279f, 0f);
		// x is -(int)265f = -265, mirroring the advanced button at 265. The remaining-times labels
		// sit 40 units above each button, at y -134.
		this.nButton = UICreate.createButton(this.bgSprite.gameObject, LanUtil.getValue(102203), -(int)(2 * 132.5f), -174, 120, 55, 24);
		this.nButton.setDepth(2);
		this.nButton.onClick = new UIEventListener.VoidDelegate(this.OnNormalButtonDidClick);
		this.aButton = UICreate.createButton(go, LanUtil.getValue(102204), 265, -174, 120, 55, 24);
		this.aButton.setDepth(2);
		this.aButton.onClick = new UIEventListener.VoidDelegate(this.OnAdvancedButtonDidClick);
		this.nMultipleAward = UICreate.createUIAtlasSimpleBg(this.bgSprite.gameObject, UrlManager.ModuleAtlasPath("sacrificeAtlas", "sacrifice_award_n", "uiatlas"), -370f, -172f, 1, 1, 0f);
		this.nMultipleAward.name = "MultipleLabelNormal";
		this.nMultipleAward.depth = NGUITools.CalculateNextDepth(base.gameObject);
		this.aMultipleAward = UICreate.createUIAtlasSimpleBg(this.bgSprite.gameObject, UrlManager.ModuleAtlasPath("sacrificeAtlas", "sacrifice_award_a", "uiatlas"), 366f, -172f, 1, 1, 0f);
		this.aMultipleAward.name = "MultipleLabelAdvanced";
		this.aMultipleAward.depth = NGUITools.CalculateNextDepth(base.gameObject);
		this.nLeftLabel = UICreate.createLabel(this.bgSprite.gameObject, string.Empty, 0, 0, 100, 30, 20);
		this.nLeftLabel.name = "LeftTimesLabelNormal";
		// The "10" here and the "1000" money texts below are placeholders until UpdateInfoPanel
		// writes real values.
		this.nLeftLabel.text = string.Format(LanUtil.getValue(102200), "10");
		this.nLeftLabel.pivot = UIWidget.Pivot.Center;
		this.nLeftLabel.transform.localPosition = new UnityEngine.Vector3((float)(-(float)2 * 132.5f), -134f, 0f);
		this.nLeftLabel.depth = NGUITools.CalculateNextDepth(base.gameObject);
		this.aLeftLabel = UICreate.createLabel(this.bgSprite.gameObject, string.Empty, 0, 0, 100, 30, 20);
		this.aLeftLabel.name = "LeftTimesLabelAdvanced";
		this.aLeftLabel.text = string.Format(LanUtil.getValue(102200), "10");
		this.aLeftLabel.pivot = UIWidget.Pivot.Center;
		this.aLeftLabel.transform.localPosition = new UnityEngine.Vector3(132.5f * 2, -134f, 0f);
		this.aLeftLabel.depth = NGUITools.CalculateNextDepth(base.gameObject);
		// Money type 2 here and 3 for the advanced label match the types passed to makeMoneyString
		// in UpdateInfoPanel.
		this.nMoneyLabel = UICreate.createMoneyLabel(this.bgSprite.gameObject, 2, -312f, -215f, -0.01f);
		this.nMoneyLabel.setText("1000");
		this.nMoneyLabel.txtColor = "ffffff";
		this.nMoneyLabel.setDepth(NGUITools.CalculateNextDepth(base.gameObject));
		this.aMoneyLabel = UICreate.createMoneyLabel(go, 3, 230f, -215f, -0.01f);
		this.aMoneyLabel.setText("1000");
		this.aMoneyLabel.txtColor = "ffffff";
		this.aMoneyLabel.setDepth(NGUITools.CalculateNextDepth(base.gameObject));
		this.awardLabel = UICreate.createLabel(go, string.Empty, 0, 0, 100, 30, 20);
		this.awardLabel.name = "AwardLabel";
		this.awardLabel.text = string.Format(LanUtil.getValue(102201), SacrificeUtil.GetColorBallNameWithType(SacrificeBallType.GOLD));
		this.awardLabel.pivot = UIWidget.Pivot.Center;
		this.awardLabel.transform.localPosition = new UnityEngine.Vector3(0f, -134f, 0f);
		this.awardLabel.depth = NGUITools.CalculateNextDepth(base.gameObject);
		this.introduceLabel = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("sacrificeAtlas", "ruledescription", "uiatlas"), 910f, -64f, 1, 1, 0f);
		this.introduceLabel.name = "introduceLabel";
		this.introduceLabel.setDepth(NGUITools.CalculateNextDepth(base.gameObject));
		// The collider makes the rule-description sprite clickable over an 84 by 24 area.
		BoxCollider boxCollider = this.introduceLabel.gameObject.AddComponent<BoxCollider>();
		boxCollider.size = new UnityEngine.Vector2(84f, 24f);
		UIEventListener.Get(this.introduceLabel.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnIntroduceLabelDidClick);
		this.awardImage = UICreate.create<ToolImage>(go, 0f, 0f, 0f);
		this.awardImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		this.awardImage.transform.localPosition = new UnityEngine.Vector3(0f, -185f, 0f);
		this.awardImage.setPackImageDepth(NGUITools.CalculateNextDepth(base.gameObject));
		this.awardImage.cellType = CellType.Cell_Prop;
		this.awardImage.name = "AwardImage";
	}

	/// <summary>
	/// Cleans the three atlas sprites, drops the other widget references and removes the
	/// sacrificeAtlas resource; the null checks make a repeated call skip the sprites.
	/// </summary>
	public void DestroySubviews()
	{
		if (this.bgSprite != null)
		{
			this.bgSprite.Clean();
			this.bgSprite = null;
		}
		if (this.aMultipleAward != null)
		{
			this.aMultipleAward.Clean();
			this.aMultipleAward = null;
		}
		if (this.nMultipleAward != null)
		{
			this.nMultipleAward.Clean();
			this.nMultipleAward = null;
		}
		this.aLeftLabel = null;
		this.nLeftLabel = null;
		this.aMoneyLabel = null;
		this.nMoneyLabel = null;
		this.awardLabel = null;
		this.introduceLabel = null;
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("sacrificeAtlas", "uiatlas"));
	}

	/// <summary>
	/// A normal sacrifice draws on bind gold first. If bind gold covers normal_consume the request
	/// goes straight out; if gold plus bind gold falls short, a recharge alert is shown; otherwise
	/// a popup asks first. Example: cost 100, bind 60 and gold 50 give 110, so the popup appears;
	/// with gold 30 the total of 90 brings up the alert.
	/// </summary>
	private void OnNormalButtonDidClick(GameObject obj)
	{
		if (SacrificeUtil.normal_consume > PlayerData.getInstance().data.moneyData.bind_gold)
		{
			if (PlayerData.getInstance().data.moneyData.gold + PlayerData.getInstance().data.moneyData.bind_gold < SacrificeUtil.normal_consume)
			{
				// MyAlert's settings are static, so they are set just before showWindow. The OK
				// text also persists into SacrificeIntroPanel's button.
				MyAlert.cancelEnable = true;
				MyAlert.OK_STR = LanUtil.getValue(101909);
				MyAlert.CANCEL_STR = LanUtil.getValue(101910);
				MyAlert.getInstance().showWindow(LanUtil.getValue(102217), new MyAlert.ConfirmCallback(this.ShowRechargeWindow), string.Empty, null, 0, false, 24, 400, 250, null);
			}
			else
			{
				bool showTip = true;
				// The popup shows when no choice is stored under this key or the stored value is
				// true; its OK callback sends the request.
				if (!NoMoreTipsWindow.tipsDic2.TryGetValue("SacrificeBindGoldNotEnough", out showTip) || showTip)
				{
					string text = string.Format(LanUtil.getValue(102215), SacrificeUtil.normal_consume - PlayerData.getInstance().data.moneyData.bind_gold);
					text = string.Empty;
					NoMoreTipsWindow.boxShow = true;
					NoMoreTipsWindow.showPopup("SacrificeBindGoldNotEnough", text, new NoMoreTipsWindow.OKCallback(this.SendNormalSacrificeRequest), null, LanUtil.getValue(100205), LanUtil.getValue(102216));
				}
			}
		}
		else
		{
			this.SendNormalSacrificeRequest();
		}
	}

	private void ShowRechargeWindow()
	{
		// Closes all windows and opens the pay window when charging is open; otherwise shows a
		// notice.
		if (MainWinUtil.isOpenCharge)
		{
			NewBieUtil.closeAllWin();
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("PayWindow", 0, ModuleParam.ACTION_AUTO, null));
		}
		else
		{
			OperateAlert.getInstance().show(LanUtil.getValue(102219));
		}
	}

	private void SendNormalSacrificeRequest()
	{
		int currentIndex = 0;
		if (this.GetCurrentIndexDelegate != null)
		{
			currentIndex = this.GetCurrentIndexDelegate();
		}
		SacrificeSendVO value = new SacrificeSendVO
		{
			index = currentIndex,
			type = 0
		};
		// PureMVC delivers notifications synchronously, so the request runs through
		// SacrificeCommand before sacrificeType is updated, and code reached during that call
		// still sees the previous type.
		AppFacade.getInstance().SendNotification("sSacrificeResultInfoReq", value);
		SacrificeUtil.sacrificeType = 0;
	}

	/// <summary>
	/// Unlike the normal button, this makes no currency check before sending type 1.
	/// </summary>
	private void OnAdvancedButtonDidClick(GameObject obj)
	{
		int currentIndex = 0;
		if (this.GetCurrentIndexDelegate != null)
		{
			currentIndex = this.GetCurrentIndexDelegate();
		}
		SacrificeSendVO value = new SacrificeSendVO
		{
			index = currentIndex,
			type = 1
		};
		AppFacade.getInstance().SendNotification("sSacrificeResultInfoReq", value);
		SacrificeUtil.sacrificeType = 1;
	}

	private void OnIntroduceLabelDidClick(GameObject obj)
	{
		// Five description strings joined by newlines form the rule text; the intro panel opens
		// with no OK callback.
		string desc = string.Concat(new string[]
		{
			LanUtil.getValue(102210),
			"\n",
			LanUtil.getValue(102211),
			"\n",
			LanUtil.getValue(102212),
			"\n",
			LanUtil.getValue(102213),
			"\n",
			LanUtil.getValue(102214)
		});
		SacrificeIntroPanel.GetInstance().ShowWindow(LanUtil.getValue(102202), desc, null);
	}

	/// <summary>
	/// Negative remaining counts are shown as 0, and each button is enabled only while its count is
	/// above 0: normal_left_times of -1 shows 0 and disables the normal button.
	/// </summary>
	public void UpdateInfoPanel()
	{
		int currentIndex = 0;
		if (this.GetCurrentIndexDelegate != null)
		{
			currentIndex = this.GetCurrentIndexDelegate();
		}
		this.awardLabel.text = string.Format(LanUtil.getValue(102201), SacrificeUtil.GetColorBallNameWithType((SacrificeBallType)currentIndex));
		this.nMoneyLabel.setText(MoneyConfig.makeMoneyString(SacrificeUtil.normal_consume, 2, false, "563311"));
		this.aMoneyLabel.setText(MoneyConfig.makeMoneyString(SacrificeUtil.senior_consume, 3, false, "563311"));
		this.nLeftLabel.text = string.Format(LanUtil.getValue(102200), (SacrificeUtil.normal_left_times >= 0) ? SacrificeUtil.normal_left_times : 0);
		this.aLeftLabel.text = string.Format(LanUtil.getValue(102200), (SacrificeUtil.senior_left_times >= 0) ? SacrificeUtil.senior_left_times : 0);
		if (SacrificeUtil.normal_left_times > 0)
		{
			this.nButton.enable = true;
		}
		else
		{
			this.nButton.enable = false;
		}
		if (SacrificeUtil.senior_left_times > 0)
		{
			this.aButton.enable = true;
		}
		else
		{
			this.aButton.enable = false;
		}
		// The award image takes clicks only when money_amount is 0.
		this.awardImage.can_click = (SacrificeUtil.money_amount == 0);
		this.awardImage.Value = SacrificeUtil.toolVO;
	}
}
