/*
 * Routes the three wash notification names to the shared EquipWashProxy, passing each notification
 * body unchanged to the matching proxy method; any other name is ignored.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;

namespace AssemblyCSharp
{
    public class EquipWashCommand : SimpleCommand
    {
        private EquipWashProxy proxy;
        public EquipWashCommand()
        {
            // Looked up once, when the command is built, so that Execute can reuse it.
            proxy = Facade.RetrieveProxy(EquipWashProxy.NAME) as EquipWashProxy;
        }

        public override void Execute(INotification notification)
        {
            object body = notification.Body;

            switch (notification.Name)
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
