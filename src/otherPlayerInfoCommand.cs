/*
 * Handles other-player notifications. sGetOtherInfo asks OtherPlayerInforProxy for the player's
 * info, and sOtherPetMountInfo forwards the body unchanged to sOtherPetInfo. The proxy is fetched
 * once and cached.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

/**
	 * 
	 *  信息查看命令
	 */
	public  class otherPlayerInfoCommand : SimpleCommand
	{
    private OtherPlayerInforProxy proxy;
        public override void Execute(INotification notification)
        {
            object obj = notification.Body;
            string name = notification.Name;

            if (proxy == null)
            {
                proxy = Facade.RetrieveProxy(OtherPlayerInforProxy.NAME) as OtherPlayerInforProxy;
            }

            switch (name)
            {
                case "sGetOtherInfo":
                    proxy.sOtherInfo();
                    break;
                case "sOtherPetMountInfo":
                    proxy.sOtherPetInfo(obj);
                    break;
            }
        }
	}
