/*
 * Gets FuBenProxy on this instance's first Execute, then dispatches on the notification name to
 * one proxy call, unboxing the body to that call's parameter type. Bodies are mostly boxed ints, a
 * few are longs, a bool, Vector2 or Vector3, a List<int>, a Hashtable or a proto; a direct cast of
 * the wrong type throws InvalidCastException, and names not listed do nothing. sMopupFuben and
 * sFubenMopup both reach proxy.mopup, and sFubenTeamInfo and sFubenTeamInfo2 reach the two
 * getTeamInfo overloads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Forwards copy-dungeon, sweep, team-dungeon and revive requests to FuBenProxy.
	/// </summary>
	public class FuBenCommand : SimpleCommand
	{
		private FuBenProxy proxy;

		public override void Execute (INotification notification)
		{
			string name = notification.Name;
			object body = notification.Body;

			if (proxy == null) {
				proxy = Facade.RetrieveProxy (FuBenProxy.NAME) as FuBenProxy;
			}

			// Shared by the three List<int> cases; each reads fixed indexes, so a shorter list
			// throws ArgumentOutOfRangeException, and a body that is not a List<int> becomes null.
			List<int> param;
			switch (name) {
			case "sExchallengeFuben":
				// {dungeon id, piece, chapter}; chapter 100 asks for the price of one more attempt.
				param = body as List<int>;
				// Example: a body of {5, 1, 100} calls intoScene(5, 1, 100).
				proxy.intoScene (param [0], param [1], param [2]);
				break;
			case "sMopupFuben":
				proxy.mopup ((int)body);
				break;
			case "sFubenInfo":
				proxy.getInfo ();
				break;
			case "sFubenStart":
				proxy.start ();
				break;
			case "sFubenPause":
				proxy.stop ();
				break;
			case "sFubenExit":
				proxy.exitScene ();
				break;
			case "sExitNewbie":
				proxy.exitNewbie ();
				break;
			case "sPlayerJump":
				// Vector2 and Vector3 are structs, so the body must be exactly that boxed type; a
				// Vector3 sent here throws.
				proxy.sJump ((Vector2)body);
				break;
			case "sPlayerSlide":
				proxy.sSlide ((Vector2)body);
				break;
			case "sPlayerJumpOver":
				proxy.sJumpOver ((Vector3)body);
				break;
			case "sFubenZhanyao":
				proxy.getZhanyaoInfo ((int)body);
				break;
			case "sTurnCard":
				proxy.turnCard ((int)body);
				break;
			case "sFubenChapter":
				proxy.getChater ();
				break;
			case "sFubenMopupInfo":
				proxy.getMopupInfo ();
				break;
			case "sFubenMopupAward":
				proxy.getMopupAward ();
				break;
			case "sFubenMopup":
				proxy.mopup ((int)body);
				break;
			case "sFubenFastMopup":
				proxy.fastMopup ();
				break;
			case "sFubenOverMopup":
				proxy.overMopup ();
				break;
			case "sFubenMopupStop":
				proxy.stopMopup ();
				break;
			case "sFubenTime":
				// Asks how many sweeps are left; the reply opens the sweep windows.
				proxy.getFubenMopupTime ((int)body);
				break;
			case "sFubenFastTime":
				proxy.getFubenMopupTime2 ();
				break;
			case "sFubenMopupMoney":
				proxy.getFubenMopupMoney ();
				break;
			case "sFubenMoneyMopup":
				proxy.moneyPopup ();
				break;
			case "sFubenTeamInfo":
				proxy.getTeamInfo ((int)body);
				break;
			case "sFubenTeamInfo2":
				// The no-argument overload, unlike sFubenTeamInfo, which passes an int.
				proxy.getTeamInfo ();
				break;
			case "sFubenResponseTeam":
				proxy.responseTeam ((int)body);
				break;
			case "sFubenPrepare":
				// The body must be a boxed bool; 0 or 1 throws.
				proxy.prepare ((bool)body);
				break;
			case "sFubenAvatarList":
				proxy.getAvatarList ();
				break;
			case "sFubenRecruit":
				// recruit takes a long, so a boxed int body throws here.
				proxy.recruit ((long)body);
				break;
			case "sFubenDissolve":
				proxy.dissolveTeam ();
				break;
			case "sFubenTeamFriend":
				proxy.getFubenTeamFriend ();
				break;
			case "sFubenRecruitAll":
				proxy.recruitAll ();
				break;
			case "sFubenSwitch":
				proxy.switchFuben ((int)body);
				break;
			case "sFubenInto":
				// {dungeon id, flag}; flag -1 asks for the price of one more attempt.
				param = body as List<int>;
				// Example: a body of {7, -1} calls intoFuben2(7, -1).
				proxy.intoFuben2 (param [0], param [1]);
				break;
			case "sMopupLeftTimes":
				proxy.mopupLeftTimes ();
				break;
			case "sFubenLeftTimes":
				proxy.fubenLeftTimes ((int)body);
				break;
			case "sFubenZhenFa":
				proxy.zhenFaLvlUp ((int)body);
				break;
			case "sTeamerCloseWindow":
				proxy.teamerCloseWindow ();
				break;
			case "sStartFuben":
				proxy.start0 ();
				break;
			case "sFubenBuyUse":
				proxy.buyAndUse ((int)body);
				break;
			case "sFubenReveiveInfo":
				proxy.getReveiveInfo ((int)body);
				break;
			case "sFubenList":
				proxy.getFubenList ();
				break;
			case "sRecruitNewbie":
				proxy.sRecruitNewbie ((int)body);
				break;
			case "sFubenAddTimes":
				// as Hashtable passes null for any other body type instead of throwing.
				proxy.getUseMoney (body as Hashtable);
				break;
			case "sDramaFubenStart":
				proxy.sEnterDramaFuben ((int)body);
				break;
			case "sDramaFubenStep":
				proxy.sDramaFubenStep ((int)body);
				break;
			case "sZhayaoAwardInfo":
				proxy.sZhanyaoAwardInfo ((int)body);
				break;
			case "sGetZhanyaoAward":
				// {chapter, award star}
				param = body as List<int>;
				proxy.sGetZhanyaoAward (param [0], param [1]);
				break;
			case "sEnterFieldFuben":
				proxy.sEnterFieldFuben ();
				break;
			case "sNewBieFubenFight":
				proxy.newBieFubenFight ();
				break;
			case "sBossLastHit":
				proxy.bossLastHit ();
				break;
			case "sBuyFubenTime":
				proxy.addTimes ((int)body);
				break;
			case "sBuyFubenStrength":
				proxy.addStrength ((int)body);
				break;
			case "sKillPeople":
				proxy.GoToKillPeople ();
				break;
			case "sSendMaterial":
				// Likewise, null is passed when the body is not a Proto10401402.
				proxy.SendMaterial (body as Proto.Proto10401402);
				break;
			case "sEnterFourXiang":
				proxy.enterFourXiang ();
				break;
			case "sFiveSelectPropeety":
				// FiveElementsWindow.onChoice sends the index of the clicked choice, 0 to 5.
				proxy.UpdatePropertyId ((int)body);
				break;
			case "sFiveFubenStart":
				proxy.sEnterFiveFuben ();
				break;
			case "sMountainKingEnter":
				proxy.enterMountainKing ();
				break;
			case "sGetQuartetBuff":
				// Convert.ToInt32 accepts any convertible body, such as a long or a string of
				// digits, unlike the (int) casts; a value out of int range throws
				// OverflowException.
				proxy.getQuartetBuff (Convert.ToInt32 (body));
				break;
			case "sFaeriesIsland":
				proxy.enterFaeriesIsland ();
				break;
			}
		}
	}
}
