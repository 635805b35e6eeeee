/*
 * Dispatches SDK callbacks of the form type;info. HandleMessage returns false for malformed or
 * unknown types and true otherwise. Network loss tears down the connection, timers and listeners
 * in beforeReLogin and offers reLogin in a dialog. A login passes the parsed platform data to the
 * ServerProxy on the Panel object. Logout and account switch reset the game and go back to the
 * login scene.
 */
using System;
using UnityEngine;
using AssemblyCSharp;
using System.Reflection;


public class SDKMessageHandle
{
    /// <summary>
    /// 处理SDK发来的信息
    /// </summary>
    /// <param name="msg"></param>
    public static bool HandleMessage(string msg)
    {
        // Every semicolon splits, so an info part that contains one makes more than two pieces and
        // is rejected; a non-numeric type makes int.Parse throw.
        string[] splits = msg.Split(new char[] { ';' });
        if (splits.Length != 2)
        {
            return false;
        }
        SDKMessageType type = (SDKMessageType)int.Parse(splits[0]);
        string info = splits[1];

        switch (type)
        {
            case SDKMessageType.ON_CHANGE_NET_STATE:

                // 网络断开后SDK发送信息
                SDKInfo.NetState = info;
                // Lost connectivity is marked by the literal text "null", not by a null reference.
                if (info == "null")
                {
                    beforeReLogin();
                    TipDialog.Show(Lang.getValue("10015"), reLogin, null, Lang.getValue("10002"), "Cancel");
                }

                break;
            case SDKMessageType.ON_LOGIN:

                // 初次进入游戏, 或切换账号后登录信息

                if (!string.IsNullOrEmpty(ServerConfig.userID)) return true;

                // This is reached only while no user ID is set, because ON_CHANGE_USER clears it
                // so the next login passes that check.
                if (SDKPlatform.analytical(info))
                {
                    string typeStr = "ServerProxy"; Type t = null;
                    // On Android with a separately loaded assembly, ServerProxy is found by name
                    // and called through reflection. If that component is missing from Panel, the
                    // compiled ServerProxy type is used instead.
                    if (Application.platform == RuntimePlatform.Android && SceneData.assembly != null)
                    {
                        t = SceneData.assembly.GetType(typeStr);
                        if (GameObject.Find("Panel").GetComponent(t) != null)
                        {
                            MethodInfo mi = t.GetMethod("paltformLoginBack", BindingFlags.Public | BindingFlags.Instance);
                            mi.Invoke(GameObject.Find("Panel").GetComponent(t), null);
                            return true;
                        }
                    }
                    GameObject.Find("Panel").GetComponent<ServerProxy>().paltformLoginBack();
                }
                break;
            case SDKMessageType.ON_NOTIFICATION:
                break;
            case SDKMessageType.ON_GET_PHONE_INFO:
                SDKInfo.SetPhoneInfo(info);
                break;
            case SDKMessageType.ON_LOGOUT:
                if (GameLoader.Instance != null) GameLoader.Instance.preDestroy();
                Application.LoadLevel("GameLogin");
                break;

            case SDKMessageType.ON_CHANGE_USER:
                ServerConfig.userID = "";// 断开时已经disposeEventManager, 这里必须设置为空
                ServerConfig.switchingUserInfo = 2 + ";" + info;
                if (GameLoader.Instance != null) GameLoader.Instance.preDestroy();
                Application.LoadLevel("GameLogin");

                break;
            case SDKMessageType.ON_CLICK_RETRY:
                break;
            default: return false;
        }
        return true;
    }

    private static void beforeReLogin()
    {
        // close原网络
        if (ConnectionManager.getManager() != null && ConnectionManager.getManager().getMainConnection() != null)
        {
            ConnectionManager.getManager().getMainConnection().close();
        }
        // 删除掉所有的FrameTimerManager和FrameTimer
        FrameTimerManager.getInstance("default").dispose();
        FrameTimerManager.getTimer("default").dispose();
        FrameTimerManager.getTimer("audioManager").dispose();
        // 删除掉会影响重新登录的eventListener
        MsgUtil.removeAllEventListener();
    }

    private static void reLogin()
    {
        FrameTimerManager.getInstance("default").dispose();
        FrameTimerManager.getTimer("default").dispose();
        FrameTimerManager.getTimer("audioManager").dispose();
        FrameTimerManager.clear();

        TimeManager.dispose();
        MsgUtil.removeAllEventListener();

        if (GlobalVar.gameWorld != null)
        {
            GlobalVar.gameWorld.destroy();
        }

        Application.LoadLevel("AutoUpdate");

        // If the network is still down, the same dialog is shown again with reLogin as its action,
        // so the prompt repeats until NetState changes.
        if (SDKInfo.NetState == "null")
        {
            TipDialog.Show(Lang.getValue("10015"), reLogin, null, Lang.getValue("10002"), "Cancel");
        }

    }
}
