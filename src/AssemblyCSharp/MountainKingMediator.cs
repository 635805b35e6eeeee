/*
 * Connects a MountainKingWindow view to PureMVC notifications. The mediator registers interest in
 * one notification, setMountainKingRankingData, and passes that notification's body unchanged to
 * the window method of the same name.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using AssemblyCSharp;
using Proto;

namespace AssemblyCSharp
{
    public class MountainKingMediator : Mediator
    {

        /// <summary>
        /// Hides the base NAME and is passed to the base constructor as this mediator's
        /// registration name.
        /// </summary>
        public new const string NAME = "MountainKingMediator";
        public MountainKingMediator(object viewComponent)
            : base(NAME, viewComponent) { }
        /// <summary>
        /// 获取当前的视图
        /// </summary>
        /// <returns>视图对象</returns>
        public MountainKingWindow getView()
        {
            return ViewComponent as MountainKingWindow;
        }

        /// <summary>
        /// 定义该Mediator所关注消息
        /// </summary>
        /// <returns>消息通知列表</returns>
        public override IList<string> ListNotificationInterests()
        {
            List<string> ns = new List<string>();
            ns.Add("setMountainKingRankingData");

            return ns;
        }

        /// <summary>
        /// 处理消息
        /// </summary>
        /// <param name="notification">消息对象</param>
        public override void HandleNotification(INotification notification)
        {
            string name = notification.Name;
            object body = notification.Body;

            switch (name)
            {

                case "setMountainKingRankingData":
                    // getView casts with "as", so it returns null when the view component is not a
                    // MountainKingWindow.
                    getView().setMountainKingRankingData(body);
                    break;
                default:
                    return;
            }
        }
    }
}
