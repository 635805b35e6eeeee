/*
 * Handles four client request notifications by passing them to the matching TalismanSoulProxy
 * method, with the body passed through unchanged except for activation. sSoulTalisman here is the
 * name TalismanPromotePanel sends in quality mode.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;


	public class TalismanSoulCommand : SimpleCommand
	{

        public override void Execute(INotification notification)
        {
            object body = notification.Body;
            string name = notification.Name;

            TalismanSoulProxy proxy = Facade.RetrieveProxy(TalismanSoulProxy.NAME) as TalismanSoulProxy;

            switch (name)
            {
                case "sGetTalismanSoulInfo":
                    proxy.sGetTalismanInfo();
                    break;
                case "sActivityTalismanSoul":
                    // The unboxing cast throws unless the body is a boxed int.
                    proxy.sActivityTalisman((int)body);
                    break;
                case "sSoulTalisman":
                    proxy.sSoulTailsman(body);
                    break;

                case "sChangeTalisman":
                    proxy.sChangeTalisman(body);
                    break;
            }

            

        }

	}
