/*
 * Maps each outgoing "s…" notification name to the matching FactionVSProxy request, parsing the
 * notification body into the argument that request needs. Replies return later as "r…"
 * notifications sent by the proxy. The proxy is looked up in the constructor, so it must already
 * be registered with the facade when this command is created.
 */
using AssemblyCSharp;
using System.Collections;
using System.Collections.Generic;

public class FactionVSCommand : PureMVC.Patterns.SimpleCommand {
    private FactionVSProxy proxy;
    public FactionVSCommand() {
        proxy = Facade.RetrieveProxy(FactionVSProxy.NAME) as FactionVSProxy;
    }
    public override void Execute(PureMVC.Interfaces.INotification notification) {
        object body = notification.Body;
        switch (notification.Name) {
            case "sFactionVSEnter":
                proxy.enter();
                break;
            case "sFactionWorthRank":
                // The body may be any object whose ToString parses as an int, such as a boxed int
                // or a numeric string.
                proxy.getWorthRank(int.Parse(body.ToString()));
                break;
            case "sFactionVsSchemeList":
                proxy.getSchemeList();
                break;
            case "sFactionMyRecord":
                proxy.getMyRecord(int.Parse(body.ToString()));
                break;
            case "sFactionScoreRank":
                proxy.getScoreRank();
                break;
            case "sOtherFactionInfo":
                // Expects a list of two strings: the area id at index 0 and the faction id at
                // index 1, e.g. ["3", "12345"] calls otherInfo(3, 12345).
                List<string> ll = body as List<string>;
                proxy.otherInfo(int.Parse(ll[0]), long.Parse(ll[1]));
                break;
            case "sFactionBid":
                // A body that is not a Hashtable becomes null here, and bid then throws when it
                // reads its first key.
                proxy.bid(body as Hashtable);
                break;
            case "sFactionMyBidInfo":
                proxy.getMyBidInfo();
                break;
            case "sFactionOccupyRes":
                proxy.occupyRes(long.Parse(body.ToString()));
                break;
        }
    }
}
