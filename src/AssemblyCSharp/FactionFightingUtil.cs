/*
 * Holds static state for the faction fight, which the proxy's push handlers and the views share.
 * It also switches the scene UI into and out of the duel layout. resultList collects result
 * broadcasts with the newest first. fightingData holds the current duel; the proxy fills it before
 * calling refreshFightingScene. That method reads the scene id: in 30102 with fightingData set it
 * shows the duel layout, otherwise it restores the menus, and in 30101 it opens
 * FactionFightingWindow.
 */
using System.Collections;
using System.Collections.Generic;

namespace AssemblyCSharp
{
    public class FactionFightingUtil
    {
        public static List<object> resultList = new List<object>();

        public static FactionFightingVO fightingData = null;

        public static long otherRobotId = 0;


        public FactionFightingUtil()
        {
        }

        /// <summary>
        /// Inserting at index 0 keeps the newest entry first; nothing in this class trims the list.
        /// </summary>
        public static void addResultList(Hashtable data)
        {
            resultList.Insert(0, data);
        }

        private static UnityEngine.Vector3 pos;


        /// <summary>
        /// Shows or hides the duel view depending on the current scene and whether fightingData
        /// is set.
        /// </summary>
        public static void refreshFightingScene() 
        {
            if (PlayerData.getInstance().data.sceneId == 30102 && fightingData != null)
            {
                NewBieUtil.closeAllWin();
                AppFacade.getInstance().SendNotification("hideTopMenu", false);
                AppFacade.getInstance().SendNotification("hideNpcHead");

                if (FactionFightingWindow.instance != null && FactionFightingWindow.getInstance().isShow)
                    FactionFightingWindow.getInstance().destroy();

                if (FactionFightingCountDownWindow.instance != null && FactionFightingCountDownWindow.getInstance().isShow)
                    FactionFightingCountDownWindow.getInstance().destroy();
                AppFacade.getInstance().SendNotification("showFightingInfoPanel");

                if (GlobalVar.player != null)
                {
                    // Facing depends on x: x = 640 is below 1000, so direction becomes -5, while x
                    // = 1500 gives 170. The pet follows the same rule using its own position.
                    if (GlobalVar.player._currentPoint.x < 1000f)
                    {
                        GlobalVar.player.direction = -5;
                    }
                    else
                    {
                        GlobalVar.player.direction = 170;
                    }

                    if (GlobalVar.player.pet != null)
                    {
                        if (GlobalVar.player.pet._currentPoint.x < 1000f)
                        {
                            GlobalVar.player.pet.direction = -5;
                        }
                        else
                        {
                            GlobalVar.player.pet.direction = 170;
                        }
                    }
                }
            }
            else
            {
                AppFacade.getInstance().SendNotification("hideTopMenu", true);
                AppFacade.getInstance().SendNotification("hideFightingInfoPanel");
            }

            // A recorded robot is removed on every call, whichever branch ran above; otherRobotId
            // itself is not reset here.
            if (otherRobotId != 0)
            {
                ThingUtil.removeThing(otherRobotId);
            }

            // This check is independent of the branch above.
            if (PlayerData.getInstance().data.sceneId == 30101)
            {
                FactionFightingWindow.getInstance().showWindow();
                TaskAndTeamPanel.instance.Hide(true);
            }
        }
    }
}
