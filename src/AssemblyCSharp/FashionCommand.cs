/*
 * Routes fashion and title notifications to FashionProxy. Each notification name maps to one proxy
 * call, and the body is cast to the argument type that call takes.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;


namespace AssemblyCSharp
{
    public class FashionCommand : SimpleCommand
    {
        private FashionProxy proxy;
        public FashionCommand()
        {
            // The proxy is looked up once per command instance. FashionProxy must already be
            // registered; otherwise proxy is null and any matched case throws.
            proxy = Facade.RetrieveProxy(FashionProxy.NAME) as FashionProxy;
        }
        public override void Execute(INotification notification)
        {
            object obj = notification.Body;
            // The casts follow the notification name. Fashion info, single-title and price
            // requests take an int body. Fashion changes take a ToolVO, and title choices take a
            // TitleVo. A body of any other type throws InvalidCastException.
            switch (notification.Name)
            {
                case "rFashionInfo":
                    proxy.sGetFashionInfo((int)obj);
                    break;
                case "sChangeFashionToForever":
                    proxy.sChangeFashionToForever((ToolVO)obj);
                    break;
                case "sSaveFashion":
                    proxy.sSaveFashion((ToolVO)obj);
                    break;
                case "sGetTitleInfo":
                    proxy.sGetTitleInfo();
                    break;
                case "sGetOneTitle":
                    proxy.sGetOneTitle((int)obj);
                    break;
                case "sChooseTitle":
                    proxy.sChooseTitle((TitleVo)obj);
                    break;
                case "sDropTitle":
                    proxy.sDropTitle((TitleVo)obj);
                    break;
                case "sDressOffFashion":
                    proxy.sDressOffFashion((ToolVO)obj);
                    break;
                case "sGetFashionPrice":
                    proxy.sGetFashionPrice((int)obj);
                    break;
                // Names that are not listed are ignored.
                default:
                    break;
            }
        }
    }
}
