// The project's own mediator of the main screen (MainPanel): the notifications meant for the main screen go to its methods.
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using AssemblyCSharp;
using Proto;

/// <summary>
/// Mediator for the main screen: it holds a MainPanel as its view component and forwards each
/// notification it listens for to one MainPanel method or helper. PureMVC only delivers the names
/// returned by ListNotificationInterests, so every name there needs a case in HandleNotification,
/// and every case needs its name listed.
/// </summary>
public class MainWinMediaor : Mediator
{
	/// <summary>
	/// The `new` keyword hides the base Mediator NAME; this string is the key used to register,
	/// retrieve or remove this mediator.
	/// </summary>
	public new const string NAME = "MainWinMediaor";

	/// <summary>
	/// The view component should be a MainPanel; getView returns null for any other type.
	/// </summary>
	public MainWinMediaor (object viewComponent) : base (NAME, viewComponent)
	{
	}

	public MainPanel getView ()
	{
		// The `as` cast yields null for a non-MainPanel view, and then every case below that calls
		// view throws NullReferenceException.
		return ViewComponent as MainPanel;
	}

	public override IList<string> ListNotificationInterests ()
	{
		// A fresh list is built on every call and the order does not matter; a name added here
		// without a matching case below arrives and does nothing.
		List<string> result = new List<string> ();
		result.Add ("refreshRoleData");
		result.Add ("updatePlayerHp");
		result.Add ("updatePlayerMp");
		result.Add ("r_skillList");
		result.Add ("updateSkillScheme");
		result.Add ("showNpcHead");
		result.Add ("hideNpcHead");
		result.Add ("hideBossHead");
		result.Add ("showBossSkillBar");
		result.Add ("rCreatePanel");
		result.Add ("showExpPanel");
		result.Add ("hideExpPanel");
		result.Add ("hideTopMenu");
		result.Add ("hideTaskAndTeam");
		result.Add ("hideTaskTeam");
		result.Add ("hideTaskTishi");
		result.Add ("lvlUp");
		result.Add ("noTask");
		result.Add ("fubenEnter");
		result.Add ("fubenFactionWarEnter");
		result.Add ("fubenButton");
		result.Add ("showFightingInfoPanel");
		result.Add ("hideFightingInfoPanel");
		result.Add ("showSpanLadderFightPanel");
		result.Add ("hideSpanLadderFightPanel");
		result.Add ("updateSpanLadderFightInfo");
		result.Add ("hookIconState");
		result.Add ("changeHookStates");
		result.Add ("showMiniMap");
		result.Add ("playWinMainIconEffects");
		result.Add ("hideAllMainPanel");
		result.Add ("hideOrShowBottom");
		result.Add ("HideSettingIcon");
		result.Add ("sShowIcon");
		result.Add ("sRemoveIcon");
		result.Add ("ShowIcon");
		result.Add ("Get_bloodPoolInfo");
		result.Add ("contractUpdate");
		result.Add ("updateVipType");
		result.Add ("rVipUpgrade");
		result.Add ("updateActivityList");
		result.Add ("updateLoginGift");
		result.Add ("OnWingSkill");
		result.Add ("OpenLvAwardIcon");
		result.Add ("TWTimeNotices");
		result.Add ("ShowTWInfoPanel");
		result.Add ("TowardsWelkinWatchingStatue");
		result.Add ("CantOpenActivity");
		result.Add ("aShowMemberClubIcon");
		result.Add ("aShowLoveGiftIcon");
		result.Add ("aShowBindGiftIcon");
		result.Add ("aShowMoneyCatIcon");
		result.Add ("aShowMoneyCatTip");
		result.Add ("aOpenSpanRANK");
		result.Add ("aCloseSpanRANK");
		result.Add ("aShowLimitedSaleIcon");
		result.Add ("aSHowLimitedSaleAward");
		result.Add ("propsaleIconShow");
		result.Add ("scratchPrizeIconShow");
		result.Add ("rShowLotteryIcon");
		result.Add ("rSacrificeIconEffect");
		result.Add ("rUpdateSingleIconTips");
		result.Add ("hide_VipIcon");
		result.Add ("ChargeStatue");
		result.Add ("HasChargeAward");
		result.Add ("L_FundShowIconEffect");
		result.Add ("onlineAwardNoti");
		result.Add ("DRRGetReward");
		result.Add ("updateRechargeState");
		result.Add ("EndingDelivery");
		result.Add ("change_monster");
		result.Add ("onUpdateFighterData");
		result.Add ("sJoinMountainKing");
		result.Add ("rClickActivity");
		return result;
	}

	public override void HandleNotification (INotification notification)
	{
		// The view is fetched once per notification and shared by all cases; r_skillList,
		// updateSkillScheme and rCreatePanel do not use it.
		MainPanel view = getView ();
		object body = notification.Body;
		switch (notification.Name) {
		case "refreshRoleData":
			view.refreshRoleData ();
			break;
		case "updatePlayerHp":
			view.updatePlayerHp ();
			break;
		case "updatePlayerMp":
			// Convert.ToInt32 accepts any boxed number or numeric string and turns null into 0.
			// The same MP value goes to the panel and to SkillDataCenter, so both stay in step.
			view.updatePlayerMp (Convert.ToInt32 (body));
			SkillDataCenter.UpdatePlayerMp (Convert.ToInt32 (body));
			break;
		case "r_skillList":
		// Both names share one action and ignore the body; the skill check always reads
		// SkillDataCenter.skillIDList as it stands.
		case "updateSkillScheme":
			SkillTipsPopup.checkSkill (SkillDataCenter.skillIDList);
			break;
		case "showNpcHead":
			// The `as` cast hands the panel null when the body is not a ThingData, and does not
			// throw.
			view.showNpcHead (body as ThingData);
			break;
		case "hideNpcHead":
			view.hideNpcHead ();
			break;
		case "hideBossHead":
			view.hideBossHead ();
			break;
		case "showBossSkillBar":
			view.showBossSkillBar (body as Proto80400213);
			break;
		case "rCreatePanel":
			// BossInfoPanel.instance is null while no boss panel exists, so this notification is
			// dropped in that case.
			if (BossInfoPanel.instance != null)
				BossInfoPanel.instance.updateBossInfo ();
			break;
		case "showExpPanel":
			view.showExpPanel (Convert.ToInt32 (body));
			break;
		case "hideExpPanel":
			view.hideExpPanel ();
			break;
		case "hideTopMenu":
			// Unboxing with (bool) requires a boxed bool. A null body throws
			// NullReferenceException and any other type throws InvalidCastException; the same
			// holds for every (bool)body case below.
			view.showTopMenu ((bool)body);
			break;
		case "hideTaskAndTeam":
			view.showTaskAndTeam ((bool)body);
			break;
		case "hideTaskTeam":
			view.showTaskTeam ((bool)body);
			break;
		case "hideTaskTishi":
			view.hideTaskTishi ((bool)body);
			break;
		case "lvlUp":
			view.lvlUp ();
			break;
		case "noTask":
			// Convert.ToInt32 gives 0 for a null body, so a missing value is passed to the panel
			// as 0.
			view.onNoTask (Convert.ToInt32 (body));
			break;
		case "fubenEnter":
			// This case, fubenFactionWarEnter, fubenButton and sJoinMountainKing all cast the body
			// to FubenTypeVo; each passes null to the panel if the body has another type.
			view.showFubenInfo (body as FubenTypeVo);
			break;
		case "fubenFactionWarEnter":
			view.showFactionWarInfo (body as FubenTypeVo);
			break;
		case "fubenButton":
			view.fubenExitState (body as FubenTypeVo);
			break;
		case "showFightingInfoPanel":
			view.showFihgtingInfo ();
			break;
		case "hideFightingInfoPanel":
			view.removeFihgtingInfo ();
			break;
		case "showSpanLadderFightPanel":
			view.showSpanLadderFightPanel ();
			break;
		case "hideSpanLadderFightPanel":
			view.removeSpanLadderFightPanel ();
			break;
		case "updateSpanLadderFightInfo":
			view.updateSpanLadderFightInfo ();
			break;
		case "hookIconState":
			view.hideHookIcon (Convert.ToInt32 (body));
			break;
		case "changeHookStates":
			// The body is passed through unconverted, so the panel method does its own type
			// handling; this also applies to playWinMainIconEffects, ShowIcon, updateActivityList,
			// updateLoginGift, rShowLotteryIcon and onlineAwardNoti.
			view.changeHookStates (body);
			break;
		case "showMiniMap":
			view.showMap ((bool)body);
			break;
		case "playWinMainIconEffects":
			view.playWinMainIconEffects (body);
			break;
		case "hideAllMainPanel":
			view.hideEveryThing (Convert.ToInt32 (body));
			break;
		case "hideOrShowBottom":
			view.hideOrShowBottom ((bool)body);
			break;
		case "HideSettingIcon":
			view.ShowSettingIcons ((bool)body);
			break;
		case "sShowIcon":
			view.showIcon (body as IconVo);
			break;
		case "sRemoveIcon":
			// The icon is removed by its string key; a non-string body becomes null.
			view.removeIcon (body as string);
			break;
		case "ShowIcon":
			view.UpdateSAIcon (body);
			break;
		case "Get_bloodPoolInfo":
			view.GetBloodInfo (body as BloodPoolData);
			break;
		case "contractUpdate":
			view.updateContract (Convert.ToInt32 (body));
			break;
		case "updateVipType":
			view.changeVipType (Convert.ToInt32 (body));
			break;
		case "rVipUpgrade":
			view.upgradeVipType ();
			break;
		case "updateActivityList":
			view.updateActListIcon (body);
			break;
		case "updateLoginGift":
			view.updateLoginGiftIcon (body);
			break;
		case "OnWingSkill":
			view.OnWingSkill (Convert.ToInt32 (body));
			break;
		case "OpenLvAwardIcon":
			view.ShowLvAwardIcon (Convert.ToInt32 (body));
			break;
		case "TWTimeNotices":
			view.TWTimeNotice ();
			break;
		case "ShowTWInfoPanel":
			view.showTWInfoPanel ((bool)body);
			break;
		case "TowardsWelkinWatchingStatue":
			view.TowardsWelkinWatchingStatue ((bool)body);
			break;
		case "CantOpenActivity":
			view.CantOpenActivity ();
			break;
		case "aShowMemberClubIcon":
			view.showMemberClubIcon ((bool)body);
			break;
		case "aShowLoveGiftIcon":
			view.showLoveGiftIcon ((bool)body);
			break;
		case "aShowBindGiftIcon":
			view.showBindGiftIcon ((bool)body);
			break;
		case "aShowMoneyCatIcon":
			view.showMoneyCatIcon ((bool)body);
			break;
		case "aShowMoneyCatTip":
			view.showMoneyCatTip ((bool)body);
			break;
		case "aOpenSpanRANK":
			// This name and aCloseSpanRANK ignore the body and pass a fixed true or false, so the
			// notification name alone sets the rank icon's state.
			view.showSpanRankIcon (true);
			break;
		case "aCloseSpanRANK":
			view.showSpanRankIcon (false);
			break;
		case "aShowLimitedSaleIcon":
			// No body is read here; the panel decides for itself what the icon shows.
			view.showLimitedSaleIcon ();
			break;
		case "aSHowLimitedSaleAward":
			view.showLimitedSaleTips ((bool)body);
			break;
		case "propsaleIconShow":
			view.showPropSaleIcon ((bool)body);
			break;
		case "scratchPrizeIconShow":
			view.showScratchCardIcon ((bool)body);
			break;
		case "rShowLotteryIcon":
			view.UpdateLotteryIcon (body);
			break;
		case "rSacrificeIconEffect":
			view.UpdateSacrificeIconEffect ((bool)body);
			break;
		case "rUpdateSingleIconTips":
			// MainWinProxy sends this once per pushed tip, with the tip id as the body.
			view.updateSingleTipIcon (Convert.ToInt32 (body));
			break;
		case "hide_VipIcon":
			// The flag is inverted: a body of true calls showVip(false), and a body of false calls
			// showVip(true).
			view.showVip (!(bool)body);
			break;
		case "ChargeStatue":
			view.UpdateFirstCharge (Convert.ToInt32 (body));
			break;
		case "HasChargeAward":
			view.ShowFirstChargeEffect ();
			break;
		case "L_FundShowIconEffect":
			view.UpdataFundIconEffect ((bool)body);
			break;
		case "onlineAwardNoti":
			view.onlineAwardNoti (body);
			break;
		case "DRRGetReward":
			view.UpdateDayRechargeIcon ();
			break;
		case "updateRechargeState":
			view.UpdateRechargeState (Convert.ToInt32 (body));
			break;
		case "EndingDelivery":
			view.PlayDeliveryEndEffect ();
			break;
		case "change_monster":
			// The body is ignored; any change_monster notification acts as a click on the panel's
			// tab icon.
			view.tabIconClick ();
			break;
		case "onUpdateFighterData":
			view.updateFightingData ();
			break;
		case "sJoinMountainKing":
			view.showMountainKingInfo (body as FubenTypeVo);
			break;
		case "rClickActivity":
			// The body is the clicked activity's key as a string; any other type gives null.
			view.returnClickActivityIcon (body as string);
			break;
		}
	}
}
