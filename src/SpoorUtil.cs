/*
 * Static footprint helpers. They cover a cached config lookup, a level-to-text formatter, an
 * unlock check against SpoorIllusionWindow's illusion list, and a pool of footprint GameObjects
 * keyed by footprint id. addMobileSpoor fills the pool within fixed limits and destroys any object
 * that does not fit. getSpoor takes objects out in insertion order, and clearSpoor destroys
 * whatever is left.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;


public class SpoorUtil
{

    public const int SHOW_NUM = 4;//仅显示附近多少人的足迹

    public static int newGetId = 0;

    /// <summary>
    /// Loaded from the "spoor" mini JSON on the first call and reused after that.
    /// </summary>
    private static Dictionary<string, object> config = null;
    public static Dictionary<string, object> getConfig()
    {
        if (config == null)
        {
            config = ConfigManager.getInstance().getMiniJson("spoor");
        }
        return config;
    }

    public static string getLvlString(int lvl)
    {
        // Levels split into steps of ten. Level 23 gives step 3 and light 3, so keys 108433 and
        // 108433 fill the template. Level 20 gives step 3 with light 0, which uses key 110956 for
        // the second part.
        int stepLvl = lvl / 10 + 1;
        int light = lvl % 10;
        if (lvl < SpoorPanel.MAX_LVL)
        {
            string starLvl = light == 0 ? LanUtil.getValue(110956) : LanUtil.getValue(108430 + light);
            return string.Format(LanUtil.getValue("108429"), LanUtil.getValue(108430 + stepLvl), starLvl);
        }
        else
            return string.Format(LanUtil.getValue("108429"), LanUtil.getValue(108430 + SpoorPanel.MAX_LVL / 10), LanUtil.getValue(108440));

    }

    internal static bool unlock(int id)
    {
        foreach (Proto.SpoorIllusionInfo si in SpoorIllusionWindow.data.illusion_list)
        {
            if (si.illusion_id == id)
                return true;
        }
        return false;
    }

    public static Dictionary<int, List<GameObject>> allMobileSpoor = new Dictionary<int, List<GameObject>>();

    public static bool isNewSpoor(int spoorId)
    {
        return !allMobileSpoor.ContainsKey(spoorId);
    }

    public static void addMobileSpoor(int spoorId, GameObject spoor)
    {

        // Replaces a null list for an existing key; a new id takes the else branch below.
        if (allMobileSpoor.ContainsKey(spoorId) && allMobileSpoor[spoorId] == null)
            allMobileSpoor[spoorId] = new List<GameObject>();

        if (allMobileSpoor.ContainsKey(spoorId))
        {
            // With SHOW_NUM at 4, the object is destroyed when its id already holds more than four
            // objects, or when four or more ids are tracked.
            if (allMobileSpoor[spoorId].Count > SHOW_NUM || allMobileSpoor.Keys.Count > SHOW_NUM - 1)
                UnityEngine.Object.Destroy(spoor);
            else
                allMobileSpoor[spoorId].Add(spoor);
        }
        else
        {
            // Once four ids are tracked, any new id is refused.
            if (allMobileSpoor.Keys.Count > SHOW_NUM - 1)
            {
                UnityEngine.Object.Destroy(spoor);
                return;
            }
            List<GameObject> spoors = new List<GameObject>();
            spoors.Add(spoor);
            allMobileSpoor[spoorId] = spoors;
        }

    }

    public static GameObject getSpoor(int spoorId)
    {
        if (allMobileSpoor.ContainsKey(spoorId))
        {
            GameObject spoor = null;
            // An empty list returns null but keeps its key. Removing the last object drops the
            // key, so isNewSpoor reports true again for that id.
            if (allMobileSpoor[spoorId].Count > 0)
            {
                spoor = allMobileSpoor[spoorId][0];
                allMobileSpoor[spoorId].RemoveAt(0);
                if (allMobileSpoor[spoorId].Count == 0)
                    allMobileSpoor.Remove(spoorId);
            }
            return spoor;
        }
        else
            return null;
    }

    internal static void clearSpoor()
    {
        List<int> keys = new List<int>(allMobileSpoor.Keys);
        for (int i = 0; i < allMobileSpoor.Keys.Count; i++)
        {
            for (int j = 0; j < allMobileSpoor[keys[i]].Count; j++)
            {
                UnityEngine.Object.Destroy(allMobileSpoor[keys[i]][j]);
            }
        }
        allMobileSpoor.Clear();
    }
}
