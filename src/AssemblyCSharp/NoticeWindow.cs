/*
 * Floating notice icon: getInstance creates one NoticeWindow on its own game object, and Start
 * builds a single icon button centred on the virtual screen. Tapping it opens the fashionauto
 * module and destroys this component.
 */
using System;
using AssemblyCSharp;
using UnityEngine;
using PureMVC.Patterns;

namespace AssemblyCSharp
{
	/**
	 * 时装自动弹出窗口
	 */
	public class NoticeWindow : Window
	{
		private static NoticeWindow instance;

		public void Start ()
		{
			Style.init ();
			gameObject.transform.localScale = Vector3.one;
			gameObject.name="noticewindow";
			initUI();
		}

		private CustomButton btnNoticeIcon;

		private void initUI () {

				
				// The null check keeps the icon from being built twice if initUI runs again.
				if (btnNoticeIcon == null) {
						btnNoticeIcon = MainWinUtil.getIcon (gameObject, "notice", "icon_peace.png", "icon_peace_click.png" ,"",50);
						// Half of the virtual width and height puts the icon at the centre.
						btnNoticeIcon.setLocation (MapConfig.V_width/2, MapConfig.V_height/2, -1);
						btnNoticeIcon.gameObject.SetActive (true);
						btnNoticeIcon.onClick =showNoticeTips;
				}
		}
		private void showNoticeTips(GameObject btn){
                 AppFacade.getInstance().SendNotification("menuOpen", 
			                                           new ModuleParam("fashionauto", 0, ModuleParam.ACTION_AUTO));
			    
                 UnityEngine.Object.Destroy(this);
		}

		public static NoticeWindow getInstance ()
		{
			if (instance == null) {
				// The component is attached to a new game object so that Start runs for it.
				instance = new GameObject ("noticewindow").AddComponent<NoticeWindow> ();
			}
			return instance;
		}


	}
}
