/*
 * Turns each Peak notification into one PeakVSProxy request, converting the body into the call's
 * arguments. Scalar bodies are read through ToString and parsed, and list bodies are read by index
 * with int.Parse or Convert. Names it does not match fall through the switch and are ignored. The
 * proxy is fetched once, when the command is created.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class PeakVSCommand : SimpleCommand
{
	private PeakVSProxy proxy;
	
	public PeakVSCommand()
	{
		// If PeakVSProxy is not registered when the command is created, proxy is null and every
		// case below throws.
		proxy = Facade.RetrieveProxy(PeakVSProxy.NAME) as PeakVSProxy;
	}
	
	public override void Execute(PureMVC.Interfaces.INotification notification)
	{
		object body = notification.Body;
		switch (notification.Name)
		{
			case "sPeakEnroll":
				proxy.enroll();
				break;
			case "sPeakEnter":
				proxy.enter();
				break;
			case "sPeakCreateTeam":
				List<string> arr = body as List<string>;
				// The body comes from PeakCreateTeamWindow; for example, {"3", name} calls
				// createTeam(3, name).
				proxy.createTeam(int.Parse(arr[0]), arr[1]);
				break;
            case "sPeakTeamInfo":
                // Any body whose ToString is a long is accepted, such as a boxed long or the
                // string "12345"; anything else makes long.Parse throw.
                proxy.getTeamInfo(long.Parse(body.ToString()));
                break;
            case "sPeakMyTeamInfo":
                proxy.getMyTeamInfo();
                break;
            case "sPeakTeamList":
		        List<object> list = body as List<object>;
                // For example, {1, 0} calls getTeamList(1, 0).
                proxy.getTeamList(int.Parse(list[0].ToString()), int.Parse(list[1].ToString()));
                break;	
            case "sPeakJoinTeam":
                proxy.joinTeam(long.Parse(body.ToString()));
                break;
            case "sPeakRequestList":
                proxy.getRequestList();
                break;
            // This request is matched under an "r" name, so senders must use exactly this string.
            case "rPeakResponseRequest":
                List<object> response = body as List<object>;
                proxy.responseJoinTeam(long.Parse(response[0].ToString()), int.Parse(response[1].ToString()));
                break;
            case "sPeakKickedTeam":
                proxy.kickedTeamer(long.Parse(body.ToString()));
                break;
            case "sPeakAssignTeamer":
                proxy.assignmentTeamer(long.Parse(body.ToString()));
                break;
            case "sPeakDivisionInfo":
                proxy.getDivision(int.Parse(body.ToString()));
                break;
            case "sPeakInvite":
                proxy.invite(body.ToString());
                break;
            case "sPeakResponseInvite":
                List<object> response2 = body as List<object>;
                // Convert accepts boxed numbers or numeric strings, and a null element becomes 0
                // instead of throwing.
                proxy.responseInvite(System.Convert.ToInt64(response2[0]),System.Convert.ToInt32(response2[1]));
                break;
            case "sPeakDissolutionTeam":
                proxy.dissolutionTeam();
                break;
            case "sPeakExitTeam":
                proxy.exitTeam();
                break;
            case "sPeakWorthRank":
                proxy.getWorthRank(int.Parse(body.ToString()));
                break;
            case "sPeakVsSchemeList":
                proxy.getSchemeList();
                break;
            case "sPeakMyRecord":
                proxy.getMyRecord();
                break;
            case "sPeakBidList":
                proxy.getBidList(int.Parse(body.ToString()));
                break;
            case "sPeakBid":
                List<object> bid = body as List<object>;
                // Three elements are expected in order: int, long, int.
                proxy.bid(System.Convert.ToInt32(bid[0]), System.Convert.ToInt64(bid[1]), System.Convert.ToInt32(bid[2]));
                break;
            case "sPeakMyBidInfo":
                proxy.getMyBidInfo();
                break;
            case "sPeakCombatResult":
                List<object> record = body as List<object>;
                // Three elements are expected in order: int, long, long.
                proxy.getCombatResultList(System.Convert.ToInt32(record[0]), System.Convert.ToInt64(record[1]), System.Convert.ToInt64(record[2]));
                break;
        }
	}
}
