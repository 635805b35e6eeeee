/*
 * Proxy that opens the noticewindow module whenever message 81400602 arrives, through the listener
 * registered in its constructor.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using AssemblyCSharp;
using Proto;

namespace AssemblyCSharp
{
		public class NoticeProxy : Proxy
		{
				public static  string NAME = "NoticeProxy";
				private IConnection con;
        
        		/** 创建一个新的 NoticeProxy 对象。
				 * 
				 */
				public NoticeProxy () : base (NAME)
				{		
						con = ConnectionManager.getConnection ();
						MsgUtil.addEventListener("81400602",rUpdateFashionTime);
						
				}
				
				public void rUpdateFashionTime (object bc)
				{	
						AppFacade.getInstance ().SendNotification ("menuOpen", 
			                                           new ModuleParam ("noticewindow",0,ModuleParam.ACTION_AUTO));
				}



				public void noticeIconOpen(object bc)
				{
			        // Called only for its side effect: the first call creates the NoticeWindow,
			        // and later calls return the existing one.
			        NoticeWindow.getInstance();
				}
				
               
		}
}
