using AssemblyCSharp;
using MiniJSON;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class SDKInterface : MonoBehaviour
{
    /// <summary>
    /// Set only by Create, on its first call; Instance returns null until then.
    /// </summary>
    private static SDKInterface instance;  
    /// <summary>
    /// YYB图文验证登录渠道ID列表
    /// </summary>
    private static List<int> YYBLoginMarket = new List<int>() { 2740001 };
    /// <summary>
    /// Holds the last URL built by SendMsgToPhp.
    /// </summary>
    private static string yybUrl;
    /// <summary>
    /// serverLog存储路径
    /// </summary>
    private static string serverLogPath;
    /// <summary>
    /// When true, the next UpdatePlayerInfo also sends native CreateRole with the same info string,
    /// and CreateRole sets it back to false, so the notice goes out once each time the flag is
    /// raised.
    /// </summary>
    public static bool IsCreateRole = false;
    /// <summary>
    /// 是否需要显示个人中心
    /// </summary>
    public static bool IsNeedShowCenter = false;
    /// <summary>
    /// 是否需要需要退出个人中心
    /// </summary>
    public static bool IsNeedLoginOut = true;
    /// <summary>
    /// 是否需要需要切换账号
    /// </summary>
    public static bool IsNeedSwitchUser = false;
    /// <summary>
    /// 是否不需要编辑本地环境
    /// </summary>
    public static bool IsDontNeedEffect = true;
    /// <summary>
    /// 配置的SDK版本号
    /// </summary>
    public static string sdkConfigVersion;
    /// <summary>
    /// Taken from TimeTransform.GetUnix when the class's static fields initialize, not when a role
    /// is created; it is sent as a field in UpdatePlayerInfo and in one platform's pay string.
    /// </summary>
    public static string CreateRoleTime = TimeTransform.GetUnix();
    /// <summary>
    /// appstore平台汇率列表
    /// </summary>
    private static List<int> appStorePayRate = new List<int>() { 100001, 100002, 100003, 100004, 100005, 580001, 580002, 580003 };
    /// <summary>
    /// Starts empty and is used as the userID in one platform's order URL; nothing in this class
    /// assigns it.
    /// </summary>
    public static string openId = "";
    /// <summary>
    /// Set by Pay to goldNum / EXCHANGE_RATE before any platform string is built.
    /// </summary>
    private int money;
    /// <summary>
    /// 判断appStore 平台汇率
    /// </summary>
    public static bool IsAppStoreRate
    {
        // True only when ServerConfig.market is one of the values in appStorePayRate.
        get
        {
            if (appStorePayRate.Contains(ServerConfig.market))
                return true;
            return false;
        }
    }

    /// <summary>
    /// 判断是否是YYB登录（YYB登录是需要在客户端完成token的验证）
    /// </summary>
    public static bool IsYYBLogin
    {
        // True only when ServerConfig.market is in YYBLoginMarket, which holds a single value.
        get
        {
            if (YYBLoginMarket.Contains(ServerConfig.market))
                return true;
            return false;
        }
    }
    //兑换率
    private const int EXCHANGE_RATE = 10;
    /// <summary>
    /// Raw text of the sdkConfig resource or of whatever was set through SdkConfig; Create splits
    /// it on single spaces.
    /// </summary>
    private static string sdkConfig;
    public static string SdkConfig
    {
        get
        {
            return sdkConfig;
        }
        set
        {
            sdkConfig = value;
        }
    }

    public static SDKInterface Instance
    {
        get
        {
            return instance;
        }
    }


    /// <summary>
    /// Repeated calls are no-ops once instance exists, so the component and native Init happen once
    /// per run.
    /// </summary>
    public static void Create()
    {
        if (instance == null)
        {
            GameObject go = new GameObject("SDKInterface");
            // DontDestroyOnLoad keeps the GameObject, and with it the callback methods, alive
            // across scene loads.
            UnityEngine.Object.DontDestroyOnLoad(go);
            instance = go.AddComponent<SDKInterface>();
            // Native Init runs before the config is read, so it is called even when the config
            // resource is missing.
            SDKInterface.Init();
            TextAsset ta = Resources.Load<TextAsset>("loading/sdkConfig");
            // A missing or empty asset leaves SdkConfig at its previous value, which is null
            // unless it was set through the property earlier.
            if (ta != null && !string.IsNullOrEmpty(ta.text))
                SdkConfig = ta.text;
            // Without config, IsDontNeedEffect becomes false and sdkConfigVersion stays null, so
            // bindPhone then treats the version as 0.
            if (string.IsNullOrEmpty(SdkConfig))
            {
                Print("未读取到sdkConfig配置文件");
                IsDontNeedEffect = false;
                return;
            }
            string[] configArray = SdkConfig.Split(' ');
            if (configArray.Length > 4)
                sdkConfigVersion = configArray[4];
            // Boolean.Parse accepts only "true" or "false" in any case with surrounding
            // whitespace; any other sixth field throws FormatException out of Create.
            if (configArray.Length > 5)
                IsDontNeedEffect = Boolean.Parse(configArray[5]);
        }
    }
    /// <summary>
    /// Cool-down counter for FixedUpdate; 0 means the exit keys are armed.
    /// </summary>
    private int count = 0;

    public string message = "";  
    /// <summary>
    /// 支付需要的参数先在LS 服务器获取订单号；获取成功之后通过 回调OrderCallBack 唤起支付
    /// </summary>
    public void Pay(int goldNum, int waresid = 0)
    {
        // Integer division drops the remainder: goldNum 1000 gives money 100, and goldNum 15 gives
        // 1.
        money = goldNum / EXCHANGE_RATE;
        RoleData data = RolePlayer.getInstance().roleData;
        // For sign "s1" and market 2740001 this gives "s1|2740001"; most platform strings end with
        // it, sometimes with more parts joined by "|".
        string sessionId = ServerConfig.sign + "|" + ServerConfig.market;
        // The base ends with "r="; the order-request cases append a route name and their own query
        // fields to it.
        string url = "http://" + ServerConfig.center_server + "/hhsy/api/pay_callback.php?" + "r=";
        string money_unit = "";
        string chargeName = LanUtil.getValue("100211");//100211 元宝
        string shortName = data.factionVo.name;
        // An empty faction name is replaced by the localized text for key 105310, which
        // UpdatePlayerInfo also uses as its fallback.
        if (string.IsNullOrEmpty(shortName))
            shortName = LanUtil.getValue("105310");
        string serverName = ServerConfig.serverName;
        // Keeps only the first two space-separated words joined by "-": "S1 Dragon" becomes
        // "S1-Dragon" and "S1 Red Dragon" becomes "S1-Red".
        if (serverName.Split(' ').Length > 1)
            serverName = ServerConfig.serverName.Split(' ')[0] + "-" + ServerConfig.serverName.Split(' ')[1];

        #region 社区平台商
        // Each case builds a positional, space-separated string whose field order differs per
        // platform; a platform with no case here sends nothing.
        switch (SDKPlatform.CUR_PLATFORM)
        {
            case SDKPlatformType.yijie:
                url += "1sdk";
                // The order is money, charge name, sign, then the callback URL with the route name
                // appended.
                Pay(string.Format("{0} {1} {2} {3}", money, chargeName, ServerConfig.sign, url));
                break;
            //UC支付参数拼接
            case SDKPlatformType.uc:
                Pay(money + " " + data.roleId + " " + data.nickname + " " + data.lvl + " " + sessionId);
                Print("UC支付参数=" + money + " " + data.roleId + " " + data.nickname + " " + data.lvl + " " + sessionId);
                break;
            //钱游支付参数拼接
            case SDKPlatformType.qianyou:
                // Player info is sent to the native side before the pay call in this case.
                UpdatePlayerInfo();
                Pay(money + " " + sessionId);
                break;
            //百度支付参数拼接
            case SDKPlatformType.baidu:
                Pay(chargeName + " " + money + " " + sessionId);
                break;
            //手游谷支付参数拼接
            case SDKPlatformType.ljapp:
                // Amount is sent in hundredths, so money 6 becomes "600", followed by the raw gold
                // number.
                Pay((money * 100).ToString() + " " + chargeName + " " + goldNum + " " + sessionId);
                break;
            case SDKPlatformType.syg:
                Pay(money + " " + sessionId);
                break;
            //华为支付参数拼接
            case SDKPlatformType.huawei:
                Pay(money + " " + chargeName + " 可购买游戏中道具 " + data.roleId + "|" + sessionId);
                Print("华为支付参数=" + money + " " + chargeName + " 可购买游戏中道具 " + data.roleId + "|" + sessionId);
                break;
            //小米支付参数拼接
            case SDKPlatformType.mi:
            case SDKPlatformType.qitianMI:
                Pay(money + " " + data.moneyData.gold + " " + data.vipType + " " + data.lvl + " " + shortName + " " + data.nickname + " " + data.roleId + " " + ServerConfig.serverId + " " + sessionId);
                Print("小米支付参数=" + money + " " + data.moneyData.gold + " " + data.vipType + " " + data.lvl + " " + shortName + " " + data.nickname + " " + data.roleId + " " + ServerConfig.serverId + " " + sessionId);
                break;
            case SDKPlatformType.qihoo:
                // EXCHANGE_RATE, 10, goes out as its own field between the money and the charge
                // name.
                Pay(money + " " + EXCHANGE_RATE + " " + chargeName + " 207000010 " + data.nickname + " " + data.roleId + " " + sessionId);
                break;
            case SDKPlatformType.YSDK:
                // This case sends goldNum rather than money and then stores the current sign in
                // the server.data file that SendMsgToPhp reads later.
                Pay(goldNum + " 207000010 " + sessionId);
                writeServerSignToLog();
                break;
            case SDKPlatformType.OPPO:
                // goldNum and chargeName are joined with no space, so 1000 gold gives one field
                // such as "1000" followed directly by the charge name.
                Pay(sessionId + " " + money + " " + goldNum + chargeName + " " + chargeName);
                break;
            //多玩支付参数拼接
            case SDKPlatformType.YY:
                Pay(ServerConfig.serverId + " 207000010 " + goldNum + " 0.1 " + chargeName + " " + data.roleId + " " + data.nickname + " " + sessionId);
                break;
            case SDKPlatformType.caohua:
                // A Unix timestamp is joined to the session id with "|", so each request gets a
                // distinct extension value.
                Pay(sessionId + "|" + TimeTransform.GetUnix() + " " + money);
                break;
            //微U玩支付参数拼接
            case SDKPlatformType.WeiUU:
                {
                    // Names are URL-encoded for the query; the extension is the session id joined
                    // with the current tick count, and the same value is repeated in the string
                    // kept for the order callback.
                    url += string.Format("wyhjh&getOrderId=1&userID={0}&productID={1}&productName={2}&productDesc={3}&money={4}&extension={5}", openId, "207000010", DataUtils.UrlEncode(chargeName), DataUtils.UrlEncode(goldNum + chargeName), money, sessionId + "|" + DateTime.Now.Ticks);
                    // No native Pay happens here; loadServerComplete calls it only if the server
                    // answers with state "1".
                    GetOrderId("207000010 " + chargeName + " " + goldNum + chargeName + " " + money + " " + sessionId + "|" + DateTime.Now.Ticks, url);
                }
                break;
            //啪啪支付参数拼接
            case SDKPlatformType.papa:
                Pay(ServerConfig.serverId + " " + data.roleId + " " + data.nickname + " 207000010 " + money + " " + sessionId);
                break;
            //优爱支付参数拼接
            case SDKPlatformType.youai:
            case SDKPlatformType.youai3:
            case SDKPlatformType.youai2:
                Pay(money + " " + ServerConfig.serverId + " " + serverName + " " + data.roleId + " " + data.nickname + " " + data.lvl + " 207000010 " + chargeName + " 可以购买的元宝 " + EXCHANGE_RATE + " " + sessionId);
                break;
            //久玩支付参数拼接
            case SDKPlatformType.gemjy:
                // money * 10 is goldNum rounded down to a multiple of ten: 1005 gold gives 1000.
                Pay(ServerConfig.serverId + " " + data.nickname + " " + money * 10 + " " + sessionId);
                break;
            //摊牌支付参数拼接
            case SDKPlatformType.tanwan:
            case SDKPlatformType.tanwanSDK:
                Pay(sessionId + "|" + DateTime.Now.Ticks + " " + money);
                break;
            //4399参数拼接
            case SDKPlatformType.sy4399:
                // Uses sign and market joined by "_" instead of the "|" session id.
                Pay(money + " " + goldNum + " " + waresid + " " + ServerConfig.sign + "_" + ServerConfig.market);
                break;
            //斗鱼支付参数拼接
            case SDKPlatformType.douyu:
                Pay(money + " " + goldNum + " " + sessionId + "|" + ServerConfig.userID);
                break;
            //快玩支付参数拼接
            case SDKPlatformType.kuaiwan:
                // Amount in hundredths, with "|1" appended to the session id.
                Pay(money * 100 + " " + sessionId + "|1");
                break;
            case SDKPlatformType.play800:
            case SDKPlatformType.ireader:
                // The third field joins sign, market and a Unix timestamp with "_"; the amount
                // comes last in hundredths.
                Pay(goldNum + " " + waresid + " " + ServerConfig.sign + "_" + ServerConfig.market + "_" + TimeTransform.GetUnix() + " " + money * 100);
                break;
            //TT支付参数拼接
            case SDKPlatformType.TT:
                {
                    // Asks the server for an order with the session id and user id as ext; the
                    // native call waits for loadServerComplete.
                    url += string.Format("tt&getOrderId=1&ext={0}&price={1}", sessionId + "|" + ServerConfig.userID, money);
                    GetOrderId(money + " " + serverName + " " + sessionId, url);
                }
                break;
            //奇天SDK支付参数拼接
            case SDKPlatformType.qitian:
                Pay(serverName + " " + ServerConfig.serverId + " " + money + " " + ServerConfig.sign + "_" + ServerConfig.market);
                break;
            //G77SDK支付参数拼接
            case SDKPlatformType.ld9377:
                Pay(money + " " + ServerConfig.serverId + " " + sessionId);
                break;
            //乐玩SDK支付
            case SDKPlatformType.lewanand:
                Pay(data.nickname + " " + ServerConfig.serverId + " " + sessionId + " " + CreateRoleTime + " " + money + " " + data.roleId);
                break;
            //(h5api)6k的SDK支付参数拼接
            case SDKPlatformType.hg6k:
                Pay(money + " " + ServerConfig.serverId + " " + data.roleId + " " + sessionId);
                break;
            //(h5api)朔玩的SDK支付参数拼接
            case SDKPlatformType.shuowan:
                Pay(data.roleId + " " + money + " " + ServerConfig.serverId + " " + sessionId);
                break;
            case SDKPlatformType.xinyou:
                Pay(money + " " + data.lvl + " " + ServerConfig.sign + "_" + ServerConfig.market + "_" + ServerConfig.Uid);
                break;
            case SDKPlatformType.Vivo:
                // The route name defaults to "caohua"; one market value switches it to "qipa".
                money_unit = "caohua";
                if (ServerConfig.market == 1160003)
                    money_unit = "qipa";
                // Split('_')[1] takes the part of userID after the first underscore; a userID
                // without one throws IndexOutOfRangeException before any request is made.
                url += string.Format("{2}&type=PUSH&money={0}&ext={1}", money, sessionId + "|" + ServerConfig.userID.Split('_')[1], money_unit);
                // The string kept for the callback is not sent as is; loadServerComplete rebuilds
                // the final string from the server reply and this text.
                GetOrderId("元宝 可购买游戏中道具 " + money + " " + data.vipType + " " + data.lvl + " " + shortName + " " + data.roleId + " " + data.nickname + " " + serverName, url);
                break;
            //草花UC玩SDK支付
            case SDKPlatformType.caohuauc:
                // This route asks for a signature (getsign=1) rather than an order id; the reply
                // supplies sign and accountId.
                url += string.Format("qitian2&getsign=1&ext={0}&price={1}", sessionId + "|" + ServerConfig.userID, money);
                GetOrderId(money + " " + data.roleId + " " + data.nickname + " " + data.lvl + " " + sessionId, url);
                break;
            case SDKPlatformType.paojiao:
                Pay(money + " " + sessionId);
                break;
            case SDKPlatformType.aiqiyi:
                Pay(money + " " + data.roleId + " " + ServerConfig.serverId + " " + sessionId);
                break;
            case SDKPlatformType.leshi:
                Pay(money + " 207000010 " + sessionId);
                break;
            case SDKPlatformType.jinzhan:
                Pay(chargeName + " " + money + " " + sessionId);
                break;
            case SDKPlatformType.qitianLX:
                Pay(money + " " + sessionId + " " + ServerConfig.userID); 
                break;
            case SDKPlatformType.qitianWDJ:
                Pay((money * 100) + " " + sessionId); //分
                break;
            case SDKPlatformType.huandong:
                // Session id comes before the amount, which is the last field here.
                Pay(ServerConfig.serverId + " " + data.nickname + " " + data.lvl + " " + serverName + " " + sessionId + " " + money); 
                break;
            case SDKPlatformType.guaimao:
                Pay(money + " " + data.roleId + " " + ServerConfig.serverId + " " + sessionId); 
                break;
            case SDKPlatformType.fengeiBD:
            case SDKPlatformType.fengeiUC:
            case SDKPlatformType.fengeiYSDK:
                // Three platform cases share this string: hundredths, server id, session id joined
                // with the user id part after "_", then power, VIP type and level.
                Pay((money * 100) + " " + ServerConfig.serverId + " " + sessionId + "|" + ServerConfig.userID.Split('_')[1] + " " + data.fighting + " " + data.vipType + " " + data.lvl);
                break;
            case SDKPlatformType.bingniao:
                // Session id is joined with the device IMEI by "|".
                Pay(ServerConfig.serverId + " " + data.roleId + " " + data.nickname + " " + money * 100 + " " + sessionId + "|" + ServerConfig.IMEI); 
                break;
            case SDKPlatformType.m5399:
                Pay(money + " " + sessionId + "|" + ServerConfig.IMEI);
                break;
            case SDKPlatformType.meizu:
                //商品ID : product_id (APP平台上配置)
                System.TimeSpan t = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
                // Seconds since the Unix epoch in UTC; Convert.ToInt64 rounds the fractional part
                // to the nearest whole second.
                string create_time = Convert.ToInt64(t.TotalSeconds).ToString();
                money_unit = "qipa";
                // One market value switches the route name from "qipa" to "qianyou".
                if (ServerConfig.market == 1180011)
                    money_unit = "qianyou";
                // product_subject writes money followed by a literal "0", so money 100 shows as
                // 1000 units, and both unit and total price are money since buy_amount is 1.
                url += string.Format("{10}&getOrderId=1&uid={0}&product_id={1}&product_subject={2}&product_body={3}&product_unit={4}&buy_amount={5}&product_per_price={6}&total_price={6}&pay_type={7}&user_info={8}&create_time={9}", ServerConfig.userID.Split('_')[1], "207000010", "购买" + money + "0个元宝", "游戏充值道具", "个", 1, money, 0, sessionId, create_time, money_unit);
                GetOrderId(sessionId + " " + money + " 207000010 " + ServerConfig.userID.Split('_')[1], url);
                break;
            case SDKPlatformType.AnySDK:
                // Current gold balance is sent with the amount, and the session id gets the tick
                // count joined by "|".
                Pay(money + " " + data.moneyData.gold + " " + sessionId + "|" + DateTime.Now.Ticks);
                break;
            case SDKPlatformType.qianyouYSDK:
                Pay(sessionId + "|" + ServerConfig.IMEI + " " + money + " " + ServerConfig.serverId + " " + data.roleId + " " + data.nickname);
                break;
            case SDKPlatformType.yeshen:
                Pay("元宝 游戏充值道具 " + money + " " + sessionId);
                break;
            case SDKPlatformType.mianstore:
                Pay("207000010 " + money + " " + sessionId);
                break;
            case SDKPlatformType.qure:
                Pay("元宝 游戏充值道具 " + money + " " + sessionId);
                break;
            case SDKPlatformType.quyou:
                Pay("元宝 游戏充值道具 " + money + " " + sessionId);
                break;
            case SDKPlatformType.jingqi:
                Pay(money + " " + sessionId);
                break;
            case SDKPlatformType.qipagp:
                Pay("207000010 " + money + " " + sessionId + "|" + ServerConfig.userID.Split('_')[1]);
                break;
            case SDKPlatformType.lehaihai:
                // "|" in the session id becomes "_", so "s1|2740001" plus user part "123" gives
                // "s1_2740001_123"; the nickname is URL-encoded so it stays one field.
                Pay(money + " " + sessionId.Replace("|", "_") + "_" + (ServerConfig.userID.Split('_')[1]) + " " + DataUtils.UrlEncode(data.nickname));
                break;
            case SDKPlatformType.qipa2:
                Pay(money + " 207000010 " + sessionId);
                break;
            case SDKPlatformType.s7725:
                Pay(sessionId + " 207000010 " + money);
                break;
            case SDKPlatformType.jiumao:
                Pay(money + " " + goldNum + " " + sessionId + "|" + ServerConfig.userID.Split('_')[1]);
                break;
            case SDKPlatformType.yx7477:
                Pay(sessionId + " " + money + " " + chargeName + " 207000010");
                break;
            case SDKPlatformType.youxun:
                Pay(money + " " + chargeName + " " + sessionId + " 207000010");
                break;
            case SDKPlatformType.bimu:
                Pay(money + " " + chargeName + " " + sessionId + " 207000010");
                break;
            case SDKPlatformType.kaixu:
                Pay(money + " " + chargeName + " " + sessionId + " 207000010");
                break;
            case SDKPlatformType.wanyou:
                Pay(money + " " + chargeName + " " + sessionId + " 207000010");
                break;
            case SDKPlatformType.qipa3:
                Pay(money + " 207000010 " + sessionId);
                break;
            case SDKPlatformType.t350:
                Pay(money + " 207000010 " + sessionId);
                break;
            case SDKPlatformType.maowan:
                Pay(money + " 207000010 " + sessionId);
                break;
            case SDKPlatformType.benmo:
                Pay(money + " 207000010 " + sessionId);
                break;
            case SDKPlatformType.t7725:
                Pay(money + " 207000010 " + sessionId);
                break;
            case SDKPlatformType.huanmei:
                Pay(money + " 207000010 " + sessionId + " " + chargeName);
                break;
            case SDKPlatformType.weiou:
                Pay(money + " 207000010 " + sessionId + " " + chargeName);
                break;
            case SDKPlatformType.youmi:
                Pay(money + " 207000010 " + sessionId + " " + chargeName);
                break;
            case SDKPlatformType.muyu:
                // This case and a few below use a different fixed code from the 207000010 used
                // elsewhere.
                Pay(money + " 207000009 " + sessionId + " " + chargeName);
                break;
            case SDKPlatformType.mandong2:
                Pay(money + " " + goldNum + " " + chargeName + " " + sessionId);
                break;
            case SDKPlatformType.aowan2:
                Pay(money + " 207000009 " + sessionId + " " + chargeName);
                break;
            case SDKPlatformType.mandong2YSDK:
                Pay(goldNum + " 207000010 " + sessionId);
                writeServerSignToLog();
                break;
            case SDKPlatformType.kuibu:
                Pay(money + " 207000009 " + sessionId + " " + chargeName);
                break;
            case SDKPlatformType.leciy:
                Pay(money + " 207000009 " + sessionId + " " + chargeName);
                break;
            case SDKPlatformType.leciy2MZ:
                UnityEngine.Debug.Log("url3=123123123123");
                System.TimeSpan t3 = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
                string create_time3 = Convert.ToInt64(t3.TotalSeconds).ToString();
                string leciyXX;
                leciyXX = "leciy2";
                // Same order fields as the earlier order-request case but with quoted subject,
                // body and unit, plus MAC, IMEI and ext; placeholder 14 supplies the route name at
                // the front.
                url += string.Format("{14}&getOrderId=1&mac={0}&imei={1}&ext={2}&uid={3}&product_id={4}&product_subject={5}&product_body={6}&product_unit={7}&buy_amount={8}&product_per_price={9}&total_price={10}&pay_type={11}&user_info={12}&create_time={13}", SDKInfo.MACAddress, ServerConfig.IMEI, sessionId + "|" + ServerConfig.userID, ServerConfig.userID.Split('_')[1], "207000010", "\"购买" + money + "0个元宝\"", "\"游戏充值道具\"", "\"个\"", 1, money, money, 0, sessionId, create_time3, leciyXX);
                GetOrderId(sessionId + " " + money + " 207000010 " + ServerConfig.userID.Split('_')[1], url);
                UnityEngine.Debug.Log("url2=" + url);
                break;
            case SDKPlatformType.leciy2HW:
                DateTime d = new DateTime(1970, 1, 1);
                // Ticks since 1970 divided by 10,000,000 gives whole seconds since the Unix epoch,
                // cut down rather than rounded.
                long basetime = ((DateTime.UtcNow.Ticks - d.Ticks) / 10000000);
                // The last field is a fixed digit prefix joined directly to the seconds value,
                // with no separator.
                Pay(money + " 元宝 可购买游戏中道具 " + sessionId + "|" + ServerConfig.userID + " 1563259" + basetime);
                break;
            case SDKPlatformType.leciy2vivo:
                Pay(money * 100 + " 207000010 " + sessionId);
                break;
            case SDKPlatformType.leciy2JL:
                // Sends MAC, IMEI, ext and amount; the reply fields are all passed on by the
                // leciy2JL branch of loadServerComplete.
                url += string.Format("leciy2&getOrderId=1&mac={0}&imei={1}&ext={2}&money={3}", SDKInfo.MACAddress, ServerConfig.IMEI, sessionId + "|" + ServerConfig.userID, money);
                GetOrderId(money + " " + goldNum + " " + sessionId, url);
                break;
            case SDKPlatformType.leciy2UC:
                Pay(money + " " + sessionId + " " + ServerConfig.userID + " 207000010");
                break;
            case SDKPlatformType.leciy2OPPO:
                Pay(money + " " + goldNum + " " + sessionId);
                break;
            case SDKPlatformType.leciy2YSDK:
                Pay(goldNum + " 207000010 " + sessionId);
                break;
            case SDKPlatformType.quick:
                Pay(money + " " + goldNum + " " + sessionId + " 207000010");
                break;
            case SDKPlatformType.fanyou:
                Pay(money + " " + sessionId);
                break;
        }
        #endregion
    }

    #region SDK调用
    /// <summary>
    /// 初始化SDK
    /// </summary>
    private static void Init()
    {
        // Called only from Create, right after the component is added.
        CallSDKInterface("Init");
    }
    /// <summary>
    /// 登陆SDK
    /// </summary>
    public static void Login(string platform = null)
    {
        // A null platform makes CallSDKInterface use the no-argument overload, so the native Login
        // is called without parameters.
        CallSDKInterface("Login", platform);
    }
    /// <summary>
    /// 退出登录
    /// </summary>
    public static void LoginOut()
    {
        CallSDKInterface("LoginOut");
    }
    /// <summary>
    /// 显示(个人中心)平台SDK界面
    /// </summary>
    public static void ShowCenter()
    {
        CallSDKInterface("ShowCenter");
    }
    /// <summary>
    /// 切换账号
    /// </summary>
    public static void SwitchUser()
    {
        CallSDKInterface("SwitchUser");
    }
    /// <summary>
    /// 退出游戏
    /// </summary>
    public static void Exit()
    {
        // The tips popup is shown only if none is open, next-day gifts are pending and the loaded
        // scene is "test"; once it is open, a second Exit goes to the native side.
        if (ExitTipsPopup.instance == null && LoginGiftDataCenter.HasNextDayGifts() && Application.loadedLevelName == "test")
            ExitTipsPopup.getInstance().show();
        else
            CallSDKInterface("Exit");
    }
    /// <summary>
    /// 屏蔽推送
    /// </summary>
    /// <param name="isShield"></param>
    public static void ShieldPush(bool isShield)
    {
        // bool.ToString gives "True" or "False" with a capital letter.
        CallSDKInterface("ShieldPush", isShield.ToString());
    }

    /// <summary>
    /// 调用SDK支付
    /// </summary>
    private static void Pay(string param)
    {
        CallSDKInterface("Pay", param);
    }
    /// <summary>
    /// 弹出框信息
    /// </summary>
    public static void PopupDialog(string title, string content)
    {
        // Title and content are joined by one space, so a title containing spaces cannot be told
        // apart from the content by splitting.
        CallSDKInterface("PopupDialog", title + " " + content);
    }
    /// <summary>
    /// 复制文字
    /// </summary>
    public static void copyToClipboard(string text)
    {
        CallSDKInterface("setClipboard", text);
    }
    public static void bindPhone()
    {
        int sdkversion = 0;
        if (!string.IsNullOrEmpty(sdkConfigVersion))
            sdkversion = Convert.ToInt32(sdkConfigVersion.Replace(".", ""));
        if (sdkversion >= 1060)
            CallSDKInterface("bindPhone");
    }
    private static void CallSDKInterface(string methodName, object param = null)
    {
        // Both Java handles are released by using blocks on every call; ints such as the server id
        // or level are passed as Java arguments as they are, not as text.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {                
                // A null param calls the native method with no arguments; any other value is
                // passed as the single argument.
                if (param == null)
                    jo.Call(methodName);
                else
                    jo.Call(methodName, param);
            }
        }
    }
    #endregion

    #region 订单
    /// <summary>
    /// 获取支付时创建的订单号
    /// </summary>
    private void GetOrderId(string str, string url)
    {
        // Role data is read again when the request is made, so the added roleID and names match
        // the current role.
        RoleData data = RolePlayer.getInstance().roleData;
        // Nickname and server name are URL-encoded so spaces and non-ASCII text survive the query
        // string.
        url += string.Format("&roleID={0}&roleName={1}&serverID={2}&serverName={3}", data.roleId, DataUtils.UrlEncode(data.nickname), ServerConfig.serverId, DataUtils.UrlEncode(ServerConfig.serverName));
        Debug.Log("请求URL-----" + url);
        // str rides along as the request's custom parameter and comes back as param.customParam in
        // loadServerComplete or is dropped on error.
        LoadManager.getInstance().LoadJson(url, loadServerComplete, str, loadServerError, null, 2);
    }

    /// <summary>
    /// 获取订单完成
    /// </summary>
    /// <param name="param"></param>
    private void loadServerComplete(LoadParam param)
    {
        string result = "";
        string orderId = "";
        // A reply that is not a JSON object leaves dictionary null, and the lookups below then
        // read from null.
        Dictionary<string, object> dictionary = Json.Deserialize(param.text) as Dictionary<string, object>;
        // Each branch builds the space-separated string for native Pay from the reply and the text
        // kept by GetOrderId; the branches that return early make no native call.
        switch (SDKPlatform.CUR_PLATFORM)
        {
            case SDKPlatformType.WeiUU:
                {
                    string state = JsonUtil.getString(dictionary, "state");
                    Print("state=" + state);
                    // Only the string "1" proceeds; any other state, including a missing one, ends
                    // the payment here.
                    if (state == "1")
                    {
                        // The order id is read with the key "data.orderID" and appended after the
                        // kept text.
                        orderId = JsonUtil.getString(dictionary, "data.orderID");
                        result = param.customParam.ToString() + " " + orderId;
                    }
                    else
                    {
                        return;
                    }
                }
                break;
            case SDKPlatformType.TT:
                {
                    orderId = JsonUtil.getString(dictionary, "orderId");
                    // An empty or missing orderId stops the payment before the native call.
                    if (string.IsNullOrEmpty(orderId))
                        return;
                    result = param.customParam.ToString() + " " + orderId;
                }
                break;
            case SDKPlatformType.Vivo:
                {
                    Print(param.text);
                    orderId = JsonUtil.getString(dictionary, "orderNumber");
                    string accessKey = JsonUtil.getString(dictionary, "accessKey");
                    // customParam is the string passed to GetOrderId; the result puts the server's
                    // order number and access key in front of it.
                    string currentTime = param.customParam as string;
                    result = orderId + " " + accessKey + " " + currentTime;
                }
                break;
            case SDKPlatformType.meizu:
                {
                    orderId = JsonUtil.getString(dictionary, "orderId");
                    string sign_type = JsonUtil.getString(dictionary, "sign_type");
                    string sign = JsonUtil.getString(dictionary, "sign");
                    string create_time = JsonUtil.getString(dictionary, "create_time");
                    // The order id comes first, then the kept text, then sign type, sign and
                    // create time from the reply.
                    result = orderId + " " + param.customParam.ToString() + " " + sign_type + " " + sign + " " + create_time;
                }
                break;
            case SDKPlatformType.caohuauc:
                {
                    string accountId = JsonUtil.getString(dictionary, "accountId");
                    string sign = JsonUtil.getString(dictionary, "sign");
                    // The kept text is followed by the server's sign and accountId, in that order.
                    result = param.customParam.ToString() + " " + sign + " " + accountId;
                    Debug.Log("aid=" + accountId + "&sign=" + sign);
                }
                break;
            case SDKPlatformType.leciy2MZ:
                {
                    string sign_type = JsonUtil.getString(dictionary, "sign_type");
                    string create_time = JsonUtil.getString(dictionary, "create_time");
                    string user_info = JsonUtil.getString(dictionary, "user_info");
                    string orderId2 = JsonUtil.getString(dictionary, "orderId");
                    string sign = JsonUtil.getString(dictionary, "sign");
                    string orderId3 = param.customParam as string;
                    Debug.Log("dictionary=" + dictionary);
                    // The kept text leads, followed by five values from the reply in a fixed
                    // order.
                    result = orderId3 + " " + orderId2 + " " + sign_type + " " + sign + " " + create_time + " " + user_info;
                    Debug.Log("detail=" + result);
                }
                break;
            case SDKPlatformType.leciy2JL:
                {
                    string status = JsonUtil.getString(dictionary, "status");
                    string api_key = JsonUtil.getString(dictionary, "api_key");
                    string description = JsonUtil.getString(dictionary, "description");
                    string out_order_no = JsonUtil.getString(dictionary, "out_order_no");
                    string user_id = JsonUtil.getString(dictionary, "user_id");
                    string submit_time = JsonUtil.getString(dictionary, "submit_time");
                    string order_no = JsonUtil.getString(dictionary, "order_no");
                    string orderId3 = param.customParam as string;
                    // All seven reply values follow the kept text, in the order they are read
                    // above.
                    result = orderId3 + " " + status + " " + api_key + " " + description + " " + out_order_no + " " + user_id + " " + submit_time + " " + order_no;
                    Debug.Log("detail=" + result);
                }
                break;
            default:
                // Any other platform gets the kept text followed by the orderId from the reply.
                orderId = JsonUtil.getString(dictionary, "orderId");
                result = param.customParam.ToString() + " " + orderId;
                break;
        }
        Print(result);
        // Calls the native Pay directly with the assembled string; Print produces no output.
        CallSDKInterface("Pay", result);
    }

    /// <summary>
    /// 异步获取订单出错
    /// </summary>
    /// <param name="error"></param>
    private void loadServerError(LoadRequest error)
    {
        // Only the request URL is passed to Print; no native Pay follows, so the purchase stops
        // here.
        Print("请求订单错误--" + error.requestURl);
    }

    /// <summary>
    /// Requests url and, on success, sends the returned status followed by info to native Pay.
    /// </summary>
    private void GetPayType(string url,string info)
    {
        LoadManager.getInstance().LoadJson(url, GetPayTypeComplete, info, GetPayTypeError, null, 2);
    }

    private void GetPayTypeComplete(LoadParam param)
    {
        Dictionary<string, object> dictionary = Json.Deserialize(param.text) as Dictionary<string, object>;
        string status = JsonUtil.getString(dictionary, "status");
        // status comes first, then the custom text passed as info.
        Pay(status + " " + param.customParam);
    }

    private void GetPayTypeError(LoadRequest request)
    {

    }

    #endregion

    /// <summary>
    /// After an exit key fires, count runs 1 to 11 over the next ten fixed steps and then resets to
    /// 0, so keys held or repeated in that window are ignored; EXCHANGE_RATE sets the length.
    /// </summary>
    void FixedUpdate()
    {
        if (count > 0)
        {
            if (++count > EXCHANGE_RATE)
                count = 0;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Home) && count == 0)
        {
            count += 1;
            Exit();
        }
    }
    /// <summary>
    /// Null or empty messages are dropped before SDKMessageHandle sees them.
    /// </summary>
    public void OnMessage(string msg)
    {
        if (string.IsNullOrEmpty(msg))
            return;
        SDKMessageHandle.HandleMessage(msg);
        Print(msg);
    }

    public static void Print(string msg)
    {
    }

    #region 玩家信息
    /// <summary>
    /// 服务器登录的时候调用平台SDK
    /// </summary>
    public static void ServerLogin()
    {
        // The server id is passed as an int; only two platform cases call the native ServerLogin,
        // and the rest do nothing.
        int uid = ServerConfig.serverId;
        switch (SDKPlatform.CUR_PLATFORM)
        {
            case SDKPlatformType.qianyou:
                {
                    CallSDKInterface("ServerLogin", uid);
                }
                break;
            case SDKPlatformType.YY:
                {
                    CallSDKInterface("ServerLogin", uid);
                }
                break;
        }
    }



    /// <summary>
    /// 角色创建的时候调用平台SDK
    /// </summary>
    public static void CreateRole(string roleInfo)
    {
        // Resets IsCreateRole so the next UpdatePlayerInfo does not send CreateRole again.
        CallSDKInterface("CreateRole", roleInfo);
        IsCreateRole = false;

    }
    /// <summary>
    /// 进入游戏或者升级的时候调用平台SDK
    /// </summary>
    public static void UpdatePlayerInfo()
    {
        // Reads PlayerData, while Pay reads RolePlayer.
        RoleData playerData = PlayerData.getInstance().data;
        string info = null;
        string roleName = playerData.nickname;
        string factionName = playerData.factionVo.name;
        // A nickname equal to the localized text for key 19 is sent as the fallback text for key
        // 105310.
        if (roleName.Equals(LanUtil.getValue("19")))
            roleName = LanUtil.getValue("105310");
        if (string.IsNullOrEmpty(factionName))
            factionName = LanUtil.getValue("105310");
        string serverName = ServerConfig.serverName;
        if (serverName.Split(' ').Length > 1)
            serverName = ServerConfig.serverName.Split(' ')[0] + "-" + ServerConfig.serverName.Split(' ')[1];
        // In scene 60100 the level is reported as 1, whatever the role's real level.
        int roleLV = playerData.sceneId == 60100 ? 1 : playerData.lvl;
        // VIP type 0 gives 0; otherwise it is vipType % 100 + 1, so 103 gives 4 and 1 gives 2.
        int vipLV = playerData.vipType > 0 ? (playerData.vipType % 100 + 1) : 0;
        // Ten base fields, in the order given; the platform cases below only append after them.
        info = string.Format("{0} {1} {2} {3} {4} {5} {6} {7} {8} {9}", playerData.roleId, roleName, roleLV, ServerConfig.serverId,
                             serverName, playerData.moneyData.gold, vipLV, factionName, CreateRoleTime, ServerConfig.center_server);
        Print("创角时间=" + CreateRoleTime);
        switch (SDKPlatform.CUR_PLATFORM)
        {
            //4399信息拼接
            case SDKPlatformType.sy4399: 
            case SDKPlatformType.douyu: 
                // userID "abc_123" adds "123"; a userID without "_" is added whole.
                info += " " + (ServerConfig.userID.Split('_').Length <= 1 ? ServerConfig.userID : ServerConfig.userID.Split('_')[1]);
                break;
            //9377信息拼接
            case SDKPlatformType.xinyou:
                info += " " + ServerConfig.UserName;
                break;
            //摊牌信息拼接
            case SDKPlatformType.tanwan:
            case SDKPlatformType.tanwanSDK:
                info += " " + playerData.factionVo.leaderName;
                break;
            //BNSDK信息拼接
            case SDKPlatformType.bingniao:
                info += " " + ServerConfig.Token + " " + ServerConfig.userID;
                break;
            //启航信息拼接
            case SDKPlatformType.qihoo:
                {
                    string sex = "男";
                    if (playerData.gender == 2)
                        sex = "女";
                    // Adds the career index, its name from ToolUtil.career, gender text (2 gives
                    // 女, any other value 男) and power.
                    info += " " + playerData.career + " " + ToolUtil.career[playerData.career] + " " + sex + " " + playerData.fighting;
                }
                break;

            //优爱信息拼接
            case SDKPlatformType.youai:
            case SDKPlatformType.youai3:
            case SDKPlatformType.youai2:
                info += " " + ToolUtil.career[playerData.career];
                break;
            case SDKPlatformType.qipa2:
                info += " " + playerData.exp;
                break;
            case SDKPlatformType.qipa3:
                info = info + " " + playerData.exp;
                Debug.Log("qipa3=" + playerData.exp);
                break;
            case SDKPlatformType.t7725:
                info = info + " " + playerData.exp;
                Debug.Log("t7725=" + playerData.exp);
                break;
        }
        if (info != null)
        {
            Print("更新玩家信息-" + info);
            // CreateRole, when flagged, goes out before UpdatePlayerInfo with the same info
            // string.
            if (IsCreateRole)
                CreateRole(info);
            CallSDKInterface("UpdatePlayerInfo", info);
        }

    }
    /// <summary>
    /// 等级提升
    /// </summary>
    public static void UpdateLevel(int level)
    {
        // The level is passed to the native method as an int.
        CallSDKInterface("UpdateLevel", level);
    }
    #endregion
    public void SendMsgToPhp(string msg)
    {
        // serverFlag is the sign saved in server.data if present, else the current sign, followed
        // by the market.
        yybUrl = msg + "&serverFlag=" + serverSign + "&market=" + ServerConfig.market;
        // No error callback is given, so a failed request leaves server.data in place for a later
        // try.
        LoadManager.getInstance().LoadJson(yybUrl, SendComplete, null, null, null, 2);
    }
    private void SendComplete(LoadParam param)
    {
        Print(param.text);
        // Deletes server.data only after the request succeeds.
        RemoveServerLog();
    }
    public static void GetChannelID()
    {
        CallSDKInterface("GetChannelID");
    }
    public void OnMove(string direction)
    {
        // direction must be two numbers separated by a space, "x y"; fewer parts throw
        // IndexOutOfRangeException, and nothing changes when MoveUtil.canMove is false.
        if (MoveUtil.canMove())
        {
            string[] parts = direction.Split(' ');
            Joystick.position.x = float.Parse(parts[0]);
            Joystick.position.y = float.Parse(parts[1]);
        }
    }

    public void OnPress(string attackType)
    {
        Print("新游按键事件:" + attackType);
        // int.Parse throws on non-numeric input; codes 1 to 4, 7 and any code outside 0 to 8 do
        // nothing.
        int type = int.Parse(attackType);
        switch (type)
        {
            case 0:
                if (NpcTalkPopup.instance != null)
                    NpcTalkPopup.instance.Click(null);
                break;
            case 1:
                break;
            case 2:
                break;
            case 3:
                break;
            case 4:
                break;
            case 5:
                // Code 5 toggles the exp panel and shows or hides the bottom bar to match, but
                // only while MainPanel.isShowIconState is true.
                if (MainPanel.isShowIconState)
                {
                    if (ExpPanel.isShow)
                    {
                        AppFacade.getInstance().SendNotification("hideExpPanel");
                        AppFacade.getInstance().SendNotification("hideOrShowBottom", true);
                    }
                    else
                    {
                        // Sends the constant 10 as the notification body.
                        AppFacade.getInstance().SendNotification("showExpPanel", EXCHANGE_RATE);
                        AppFacade.getInstance().SendNotification("hideOrShowBottom", false);
                    }
                }
                break;
            case 6:
                AppFacade.getInstance().SendNotification("change_monster");
                break;
            case 7:

                break;
            case 8://任务按键
                if (TaskCell.Instance != null)
                    TaskCell.Instance.onClick(null);
                break;
        }
    }
    /// <summary>
    /// 儿时游戏特殊SDK(将服务器标识符写入log)
    /// </summary>
    public static void writeServerSignToLog()
    {
        // Overwrites server.data with one line holding the current sign; the serverSign property
        // and RemoveServerLog use the same path.
        serverLogPath = Application.persistentDataPath + @"/server.data";
        using (StreamWriter sw = new StreamWriter(serverLogPath, false, Encoding.UTF8))
        {
            sw.WriteLine(ServerConfig.sign);
        }
    }
    /// <summary>
    /// 取出service.data中的标识符
    /// </summary>
    private string serverSign
    {
        get
        {
            // Returns the file's first line, or the current sign when the file is missing, its
            // first line is empty or reading throws; StreamReader detects and skips the byte order
            // mark written with Encoding.UTF8.
            serverLogPath = Application.persistentDataPath + @"/server.data";
            if (File.Exists(serverLogPath))
                try
                {
                    using (StreamReader sr = new StreamReader(serverLogPath))
                    {
                        string savedSign = sr.ReadLine();
                        if (string.IsNullOrEmpty(savedSign))
                            return ServerConfig.sign;
                        return savedSign;
                    }
                }
                catch (Exception)
                {
                    return ServerConfig.sign;
                }
            else
                return ServerConfig.sign;
        }
    }
    public static void RemoveServerLog()
    {
        // Deleting when the file is absent is skipped, so calling this twice is harmless.
        serverLogPath = Application.persistentDataPath + @"/server.data";
        if (File.Exists(serverLogPath))
        {
            File.Delete(serverLogPath);
        }
    }

    internal static void TurnToAppStore()
    {
    }
    /// <summary>
    /// 回调是否可以进入个人中心
    /// </summary>
    /// <param name="check"></param>
    public void CheckLoginOut(string check)
    {
        // Sets the flag to true whatever text arrives.
        IsNeedLoginOut = true;
    }
    /// <summary>
    /// 回调是否可以显示个人中心
    /// </summary>
    /// <param name="check"></param>
    public void CheckShowCenter(string check)
    {
        // "true" shows the localized text for key 107149; any other text is shown as the user
        // center label as it is.
        IsNeedShowCenter = true;
        if (check != "true")
            SettingVO.UserCenterTxtStr = check;
        else
            SettingVO.UserCenterTxtStr = LanUtil.getValue(107149);
    }
    /// <summary>
    /// 回调是否可以绑定手机
    /// </summary>
    /// <param name="check"></param>
    public void CheckBindPhone(string check) {
        // Only "true" or "bindPhoneOK" opens the bind gift menu; any other reply does nothing.
        if (check == "true" || check == "bindPhoneOK")
        {
            AppFacade.getInstance().SendNotification("sDrawBindGift");
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("BindGift", 0, 2));
        }
    }

    /// <summary>
    /// 回调是否可以切换账号
    /// </summary>
    /// <param name="check"></param>
    public void CheckSwitchUser(string check)
    {
        // Sets the flag to true whatever text arrives.
        IsNeedSwitchUser = true;
    }
}
