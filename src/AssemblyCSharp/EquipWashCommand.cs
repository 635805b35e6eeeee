using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;

namespace AssemblyCSharp
{
    /// <summary>
    /// Sends the wash notifications to the matching EquipWashProxy request.
    /// </summary>
    public class EquipWashCommand : SimpleCommand
    {
        private EquipWashProxy proxy;
        public EquipWashCommand()
        {
            // The proxy is looked up once when the command is built and must already be
            // registered.
            proxy = Facade.RetrieveProxy(EquipWashProxy.NAME) as EquipWashProxy;
        }

        public override void Execute(INotification notification)
        {
            object body = notification.Body;
            string name = notification.Name;

            // Notification names that are not listed are ignored.
            switch (name)
            {
                case "sEquipWash":
                    proxy.sWashEquip(body);
                    break;
                case "sEquipWashSave":
                    proxy.sEquipWashSave(body);
                    break;
				case "sEquipWashInfo":
					proxy.sEquipWashInfo(body);
					break;
            }
        }
    }

}
