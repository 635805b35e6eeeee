/*
 * Reads a space-separated SDK config once at startup to set the packaging mode, platform, channel
 * and market, keeping the platform and channel in SceneData static fields. analytical then builds
 * the login session-check URL for the current platform, and GetPackageName derives a name from
 * platform and market; both read values that Init sets.
 */
using System;
using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// SDK平台信息, 包括整包的渠道类型(appPackageType), 比如appid同一為nosdk;平台渠道号(isThird)
/// </summary>
public class SDKPlatform
{
    /// <summary>
    /// Set before the config is parsed, so a second Init call returns early even if the config was
    /// empty or parsing threw.
    /// </summary>
    private static bool isInit = false;

    /// <summary>
    /// 所属平台;
    /// </summary>
    public static SDKPlatformType CUR_PLATFORM
    {
        // SceneData keeps the platform as an int, so it is cast both ways.
        get { return (SDKPlatformType)SceneData.CUR_PLATFORM; }
        set { SceneData.CUR_PLATFORM = (int)value; }
    }
    /// <summary>
    /// 是否打包成整包形式
    /// </summary>
    public static bool IsPackageAll
    {
        get { return SceneData.isPackageAll; }
        set { SceneData.isPackageAll = value; }
    }

    /// <summary>
    /// 初始化SDK平台;
    /// </summary>
    public static void Init()
    {
        if (isInit) return;
        ServerConfig.initLocalTest();
        isInit = true;
        SDKInterface.Create();
        if (string.IsNullOrEmpty(SDKInterface.SdkConfig))
        {
            SDKInterface.Print("未读取到sdkConfig配置文件");
            return;
        }

        // Example: "true uc ch1 5" gives IsPackageAll true, platform uc, channel "ch1", market 5;
        // a third field forces a fourth to be read.
        string[] strs = SDKInterface.SdkConfig.Split(' ');
        IsPackageAll = bool.Parse(strs[0]);
        // "nosdk" in any case leaves CUR_PLATFORM as it was and skips channel and market.
        if (!strs[1].ToLower().Equals("nosdk"))
        {
            CUR_PLATFORM = (SDKPlatformType)System.Enum.Parse(typeof(SDKPlatformType), strs[1], true);
            if (strs.Length > 2)
            {
                ServerConfig.channel = strs[2];
                ServerConfig.market = int.Parse(strs[3]);
            }
        }

        // 一姐渠道包也读这个配置，但是会取jar生成的sdkConfig（jar生成的sdkConfig内容是从读取的渠道包号）覆盖掉
        if (CUR_PLATFORM != SDKPlatformType.yijie && CUR_PLATFORM != SDKPlatformType.youai2 && CUR_PLATFORM != SDKPlatformType.youai3)

            ChannelID = "" + ServerConfig.market;
        else
            SDKInterface.GetChannelID();
    }

    /// <summary>
    /// SDK返回登录信息,覆盖登录验证
    /// </summary>
    /// <param name="info">
    /// 加密信息 
    /// </param>
    public static bool analytical(string info)
    {

        string postfixes = null;
        string str = null;

        // str starts null; concatenating onto null yields the appended text alone.
        if (!string.IsNullOrEmpty(ServerConfig.IMEI)) str += "&imei=" + ServerConfig.IMEI;
        str += "&package=" + ServerConfig.market + "&v=" + AssemblyCSharp.Version.SHOW_VERSION;
        switch (CUR_PLATFORM)
        {
            case SDKPlatformType.nosdk:
                postfixes = "r=shushan&sid=" + ServerConfig.userID;
                break;

            case SDKPlatformType.yijie:
                // yijie replaces str, dropping imei and package.
                str = "&v=" + AssemblyCSharp.Version.SHOW_VERSION;
                // info is appended with no separator after "r=1sdk".
                postfixes = "r=1sdk" + info;
                break;

            case SDKPlatformType.uc:
                SDKInterface.Print("sid: " + info + "," + ServerConfig.sId);
                if (string.IsNullOrEmpty(info))
                {
                    OperateAlert.getInstance().show("登录异常,请重新登录");
                    return false;
                }
                ServerConfig.sId = info;
                postfixes = "r=ucand&sid=" + ServerConfig.sId;
                break;

            case SDKPlatformType.WeiUU:
                // WeiUU info holds the query prefix and the openId, split on a space.
                SDKInterface.openId = info.Split(' ')[1];
                postfixes = info.Split(' ')[0];
                break;

            default:
                // Other platforms pass info as the whole query prefix.
                postfixes = info;
                break;
        }
        // Example: nosdk, userID 42, market 3, version 1.0, no IMEI gives
        // ...check_session.php?r=shushan&sid=42&package=3&v=1.0.
        ServerConfig.serverURL = "http://" + ServerConfig.center_server + "/hhsy/api/check_session.php?" + postfixes + str;
        // The log leaves out the query, which carries the session id and the device's ids.
        Debug.Log("ServerConfig.serverURL" + ServerConfig.serverURL.Split('?')[0]);
        SDKInterface.Print(ServerConfig.serverURL);
        return true;
    }

    /// <summary>
    /// 一姐/oppo侧包名
    /// </summary>
    public static string GetPackageName()
    {
        string str;
        if (CUR_PLATFORM != SDKPlatformType.yijie && CUR_PLATFORM != SDKPlatformType.youai2 && CUR_PLATFORM != SDKPlatformType.youai3)
        {
            // The enum value 0 is written as "nosdk"; platform uc with market 7 gives "uc_7",
            // market 0 adds no suffix.
            str = CUR_PLATFORM == 0 ? "nosdk" : CUR_PLATFORM.ToString();
            if (ServerConfig.market != 0) str += "_" + ServerConfig.market;
        }
        else
        {
            str = ChannelID;
        }
        return str;
    }

    public static string ChannelID
    {
        // Init sets this from the market number except on yijie and youai platforms.
        get { return SceneData._channelID; }
        set { SceneData._channelID = value; }
    }
}
