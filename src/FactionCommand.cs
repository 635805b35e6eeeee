/*
 * Turns each faction request notification into a call on FactionProxy, which builds and sends the
 * server message. The notification's name picks the proxy method, and its body, cast to the type
 * that method takes, becomes the argument. The proxy is looked up from the facade on the first
 * Execute and kept in the field. Only sHasFaction goes elsewhere, to FactionUtil.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// AppFacade maps the faction notifications here; each one the guild's windows send goes to
/// FactionProxy.
/// </summary>
public class FactionCommand : SimpleCommand
{
	/// <summary>
	/// Null until the first Execute, then filled once from the facade by FactionProxy.NAME.
	/// </summary>
	private FactionProxy proxy;

	public override void Execute (INotification notification)
	{
		if (proxy == null) {
			proxy = Facade.RetrieveProxy (FactionProxy.NAME) as FactionProxy;
		}

		object body = notification.Body;
		// A name with no case here falls through, and nothing is sent.
		switch (notification.Name) {
		case "sFactionList":
			// The as casts give null for a body of another type, and the proxy method gets that
			// null.
			proxy.sFactionList (body as List<int>);
			break;
		case "sJoinInFaction":
			proxy.sJoinInFaction (body as IList);
			break;
		case "sCancelJoinInFaction":
			// Unboxing casts such as (long) and (int) need a body boxed as exactly that type. An
			// int body sent for a long throws InvalidCastException, and a null body throws
			// NullReferenceException.
			proxy.sCancelJoinInFaction ((long)body);
			break;
		case "sCreateFaction":
			proxy.sCreateFaction (body as Hashtable);
			break;
		case "sFactionDonate":
			proxy.sFactionDonate (body as Hashtable);
			break;
		case "sGetFactionShopInfo":
			proxy.sGetFactionShopInfo ((string)body);
			break;
		case "sExchangeFactionShop":
			proxy.sExchangeFactionShop (body as Hashtable);
			break;
		case "sFactionSkill":
			proxy.sFactionSkill ();
			break;
		case "sLearnFactionSkill":
			proxy.sLearnFactionSkill ((int)body);
			break;
		case "sMemberManager":
			proxy.sMemberManager ((int)body);
			break;
		case "sMyFactionInfo":
			proxy.sMyFactionInfo ();
			break;
		case "sfactionPostMan":
			proxy.sfactionPostMan ((long)body);
			break;
		case "sfactionChangeToLeager":
			proxy.sfactionChangeToLeager ((long)body);
			break;
		case "sLeaveFaction":
			proxy.sLeaveFaction ((long)body);
			break;
		case "sFactionLog":
			proxy.sFactionLog ((int)body);
			break;
		case "sFactionAudit":
			proxy.sFactionAudit ((int)body);
			break;
		case "sEnterFactionBorFire":
			proxy.sEnterFactionBorFire ();
			break;
		case "sJoinFightFaction":
			proxy.sJoinFightFaction ();
			break;
		case "sUseTreasureMapGood":
			proxy.sUseTreasureMapGood ((int)body);
			break;
		case "sFinishTreasureMap":
			proxy.sFinishTreasureMap ();
			break;
		case "sEnterFactionGuard":
			proxy.sEnterFactionGuard ();
			break;
		case "sSalaryFaction":
			proxy.sSalaryFaction ();
			break;
		case "sDonateLeft":
			proxy.sDonateLeft ();
			break;
		case "sFactionAccept":
			proxy.sFactionAccept ();
			break;
		case "sJoinFightFactionQuan":
			proxy.sJoinFightFactionQuan ();
			break;
		case "sFactionProtectWinInfo":
			proxy.sFactionProtectWinInfo ();
			break;
		case "sOpenFactionProtect":
			proxy.sOpenFactionProtect ((int)body);
			break;
		case "sEnterFactionProtect":
			proxy.sEnterFactionProtect ();
			break;
		case "sFactionProtectRank":
			proxy.sFactionProtectRank ();
			break;
		case "sRenameFaction":
			proxy.sRenameFaction (body as List<string>);
			break;
		case "sCrystal_FactionList":
			// The notification's name and the proxy method's name differ here. The body is the
			// page asked for, counting from 1.
			proxy.sCrystalFactionList ((int)body);
			break;
		case "sEnterOtherFaction":
			proxy.sEnterOtherFaction ((long)body);
			break;
		case "sHasFaction":
			// The membership is the role data's league id (Proto80400101); no message asks it again.
			AssemblyCSharp.FactionUtil.rHasFaction ();
			break;
		}
	}
}
