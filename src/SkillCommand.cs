/*
 * Routes four skill notifications to SkillProxy methods, casting the body to a Hashtable or int as
 * each method needs.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using System.Collections;

public class SkillCommand : SimpleCommand
{
    private SkillProxy proxy;

    public override void Execute(INotification notification)
    {
        object body = notification.Body;
        string type = notification.Name;
        // The proxy is looked up on the first execution and cached. A null result is looked up
        // again on the next call.
        if (proxy == null)
        {
            proxy = Facade.RetrieveProxy(SkillProxy.NAME) as SkillProxy;
        }

        switch (type)
        {
            case "sSkillList":
                proxy.sSkillList();
                break;
            case "sChangeSkillScheme":
                proxy.sChangeScheme((Hashtable)body);
                break;
            case "changeSkillPos":
                proxy.sChangePos((Hashtable)body);
                break;
            case "sSkillUpgrade":
                proxy.sSkillUpgrade((int)body);
                break;
        }
    }
}
