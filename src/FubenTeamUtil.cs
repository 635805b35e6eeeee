/*
 * Runs one shared countdown for the team fuben window. CountDown resets the count to 15 and
 * re-registers Count on the default timer. Each tick passes the new value to FuBenTeamWindow when
 * that window exists.
 */
using AssemblyCSharp;
using UnityEngine;

public class FubenTeamUtil
{
    private static FubenTeamUtil instance;

    public static FubenTeamUtil Instance
    {
        get
        {
            if (instance == null)
                instance = new FubenTeamUtil();
            return instance;
        }
    }

    private int time = 15;
    private int i = 1;

    public void CountDown()
    {
        time = 15;
        FrameTimerManager.getTimer("default").remove(Count);
        FrameTimerManager.getTimer("default").add(1, 0, Count, null);
    }

    public void Remove()
    {
        time = 15;
        FrameTimerManager.getTimer("default").remove(Count);
    }

    private void Count()
    {
        time--;
        if (FuBenTeamWindow.instance!=null)
        {
            FuBenTeamWindow.instance.CountDownBtn(time);
        }
        // Keeps ticking below zero; starting from 15, this stops after 25 ticks.
        if (time <= -10)
        {
            Remove();
        }
    }
}
