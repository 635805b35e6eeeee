/*
 * Static helpers for the activity currently shown: its type, whether its awards repeat, the
 * highlighted item ids and a countdown label. currActivityData must be set before getType,
 * isRepeated or setAskFlowerWinType is called. tickTimeLabel keeps one label and its texts in
 * static fields, so only one countdown runs at a time and a new call redirects it.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;

public class ServingActivityUtil
{
    public const int SACount = 5;
    public const int LIMITED_SALE = 6;
    public static PActTypeItem currActivityData;
    public static int getType()
    {
        // For first_type 1007 the second_type is used instead; ServingActivityConfig.getActivity
        // picks its config section by this value.
        if (currActivityData.first_type == 1007)
            return currActivityData.second_type;
        return currActivityData.first_type;
    }
    private static List<object> canRepeatActIdList;

    public static bool isRepeated()
    {
        if (canRepeatActIdList == null)
        {
            canRepeatActIdList = JsonUtil.getMiniObject(ServingActivityConfig.getConfig(), "repeatAward") as List<object>;
        }
        // Contains compares boxed values, so first_type is cast to long to match the parsed
        // entries; this check uses first_type even where getType returns second_type.
        return canRepeatActIdList.Contains((long)(currActivityData.first_type));
    }


    public static int askFlowerWinType;
    public static void setAskFlowerWinType()
    {
        // For other types the previous askFlowerWinType stays in place.
        if (getType() == 10004)
            askFlowerWinType = currActivityData.priority;
    }

    static UILabel label;
    static long stopTick;
    static long serverTick;
    static string content;
    static string endStr;
    static string followStr;
    static string activityStartEndTime;

    public static bool limitedSaleAward;

    /// <summary>
    /// tickTimeLabel -支持type13类型
    /// </summary>
    public static void tickTimeLabel(UILabel _label, string _content, PActTypeItem data, string _followStr, string _endStr = "")
    {
        label = _label;
        content = _content;
        stopTick = data.stop_tick;
        endStr = _endStr;
        followStr = _followStr;
        serverTick = Convert.ToInt64(data.times);
        activityStartEndTime = LanUtil.getValue(104702) + "：[00ff00]" + TimeTransform.getInstance().transSeconds13(data.start_tick, "MM月dd日HH:mm") + "-" +TimeTransform.getInstance().transSeconds13(data.stop_tick, "MM月dd日HH:mm") + "[-]  ";
        setleftTick();
        // Every 30 frames the countdown ticks once, and each tick counts as one second. Any
        // earlier registration is removed first so setleftTick is registered only once.
        FrameTimerManager.getInstance("default").remove(setleftTick);
        FrameTimerManager.getInstance("default").add(30, int.MaxValue, setleftTick, null, 1);
    }
    public static bool showLighEffect(string _id)
    {
        // Entries go through Convert.ToInt32 as well, so long values and numeric strings both
        // match; a non-numeric id throws FormatException.
        int id = Convert.ToInt32(_id);
        for (int i = 0; i < ServingActivityConfig.getLightItemIdList().Count; i++)
        {
            if (id == Convert.ToInt32(ServingActivityConfig.getLightItemIdList()[i]))
                return true;
        }
        return false;
    }
    static void setleftTick()
    {
        label.text = activityStartEndTime;
        var rs = "[ff0000]";
        // serverTick goes up by one on each tick. Example: 90061 seconds left gives 01, 01, 01 and
        // 01 with their unit strings. The day, hour and minute parts are left out once the value
        // is not above 86400, 3600 or 60.
        int secondsLeft = Convert.ToInt32(stopTick - serverTick);
        if (secondsLeft > 0)
        {
            if (secondsLeft > 86400) rs += (secondsLeft / 86400).ToString("D2") + LanUtil.getValue(110365);
            if (secondsLeft > 3600) rs += (secondsLeft / 3600 % 24).ToString("D2") + LanUtil.getValue(110366);
            if (secondsLeft > 60) rs += (secondsLeft / 60 % 60).ToString("D2") + LanUtil.getValue(110367);
            rs += (secondsLeft % 60).ToString("D2") + LanUtil.getValue(110368) + "[-]";
            label.text += content + rs;
            serverTick++;
        }
        else
        {
            // When time runs out the label shows endStr and the timer is removed, so the countdown
            // resumes only after another tickTimeLabel call.
            label.text = endStr;
            FrameTimerManager.getInstance("default").remove(setleftTick);
        }
        label.text += "\n" + followStr;
    }
}
