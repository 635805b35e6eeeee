/*
 * Static helpers that show or hide three singleton info panels. Showing goes through getInstance,
 * while hiding first checks the static instance field, so a hide call with no panel yet does
 * nothing.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class FubenRankUtil 
	{
		public FubenRankUtil ()
		{
		}

		public static void showPanel(bool isShow){
			if(isShow){
				FubenRankPanel.getInstance().show(true);
	        }else{
	            if(FubenRankPanel.instance!=null){
					FubenRankPanel.getInstance().show(false);
				}				
			}
		}

		public static void showFactionWarPanel(bool isShow){
			if(isShow){
				FactionWarInfoPanel.getInstance().show(true);
			}else{
				// This panel exposes its instance as thisInstance rather than instance.
				if(FactionWarInfoPanel.thisInstance!=null){
					FactionWarInfoPanel.getInstance().show(false);			
				}				
			}
		}

		public static void showMountainKingPanel(bool isShow){
			if(isShow){
				MountainKingInfoPanel.getInstance().show(true);
			}else{
				if(MountainKingInfoPanel.thisInstance != null){
					MountainKingInfoPanel.getInstance().show(false);			
				}				
			}
		}



	}
}
