/*
 * Connects the task-related server messages to the rest of the client. The constructor takes the
 * "default" connection and registers one handler per incoming message id. Each handler casts the
 * event to ByteCode, unserializes its body into the matching proto type, and then updates shared
 * state in TaskUtil, TaskControl or an open panel, raises a PureMVC notification, or opens a
 * window. The public methods only build a request (a proto or a bare BaseCmd) and send it on the
 * stored connection, so any reply comes back later through a handler. onRefreshStar and
 * onFinishAllTrial send a follow-up info request on success.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using Proto;
using AssemblyCSharp;
using PureMVC.Patterns;
using UnityEngine;

public class TaskProxy: Proxy
{
    /// <summary>
    /// Key the proxy is registered under; passed to the base Proxy constructor.
    /// </summary>
    public static string NAME = "TaskProxy";

    /// <summary>
    /// Every request method sends on this connection; it is assigned once, in the constructor.
    /// </summary>
    IConnection con;

    public TaskProxy() : base(TaskProxy.NAME)
    {
        con = ConnectionManager.getConnection("default");

        // Each string is the id the message dispatcher matches against incoming packets;
        // registration happens once per construction of the proxy.
        MsgUtil.addEventListener("51400325", onTaskList);
        MsgUtil.addEventListener("51400326", onAcceptTask);
        MsgUtil.addEventListener("51400327", onAbandonTask);
        MsgUtil.addEventListener("51400328", onSubmitTask);
        MsgUtil.addEventListener("51400329", onNpcTaskList);
        MsgUtil.addEventListener("51400332", onChangeRoleName);
        MsgUtil.addEventListener("51400333", onGetNewBieStep);
        MsgUtil.addEventListener("51400338", onDice);
        MsgUtil.addEventListener("51400339", onWish);
        MsgUtil.addEventListener("51400343", onLoopTaskState);
        MsgUtil.addEventListener("51400344", onLoopTaskInfo);
        MsgUtil.addEventListener("51400347", onTrialTaskInfo);
        MsgUtil.addEventListener("51400345", onRefreshStar);
        MsgUtil.addEventListener("51400346", onFinishAll);
        MsgUtil.addEventListener("51400349", onFinishAllTrial);

        MsgUtil.addEventListener("51400360", onQuarterTaskState);
        MsgUtil.addEventListener("51400362", onQuarterMapUse);
        MsgUtil.addEventListener("51400363", onQuarterMapDig);

        MsgUtil.addEventListener("81400104", onUpdateTruckTask);
        MsgUtil.addEventListener("81400107", onFinishLastTask);
        MsgUtil.addEventListener("81400203", onUpdatRoutineTask);
        MsgUtil.addEventListener("81400205", onUpdateQuartetRoute);
    }

    /// <summary>
    /// A positive npc_id adds a route entry, and zero or a negative id removes one. For a positive
    /// id owned by the local role, the route becomes the chase target and the quartet window is
    /// refreshed. When belong_player is 0, the route instead points at the scene's relive position
    /// and becomes the XianNv route.
    /// </summary>
    void onUpdateQuartetRoute(object evt)
    {
        Proto81400205 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto81400205)) as Proto81400205;

        if (msg.npc_id > 0)
        {
            AutoRouteVO vo = new AutoRouteVO();
            vo.sceneId = msg.scene_id;
            vo.thingId = msg.npc_id;

            if (msg.belong_player == PlayerData.getInstance().data.roleId)
            {
                vo.action = RolePlayer.NPC_TALK;
                vo.absolute = new Vector2(msg.location.pixel_x, msg.location.pixel_y);
                TaskUtil.QuartetChaseRouteVo = vo;

                // Quality is the npc id's offset from a fixed base: an npc_id of 506000135 gives
                // 2.
                TaskUtil.quartetChaseQuality = msg.npc_id - Convert.ToInt32(506000133);
                if (TaskPanel.instance != null)
                {
                    TaskPanel.instance.setCountDown();
                }
                AppFacade.getInstance().SendNotification("rUpdateQuartetTaskWindow");
            }
            if (msg.belong_player == 0)
            {
                // The relive coordinates are looked up in the world map config by path, for
                // example "10400.relive.posX" for scene 10400, and converted from strings.
                int posX = System.Convert.ToInt32(JsonUtil.getString(WorldMapUtil.config, vo.sceneId.ToString() + ".relive.posX"));
                int posY = System.Convert.ToInt32(JsonUtil.getString(WorldMapUtil.config, vo.sceneId.ToString() + ".relive.posY"));
                vo.action = RolePlayer.NONE;
                vo.absolute = new Vector2(posX, posY);
                TaskUtil.QuartetXianNvRouteVo = vo;

                if (TaskPanel.instance != null)
                {
                    TaskPanel.instance.updateRouteVO();
                }
            }
            
            // Sent for every positive npc_id, whichever owner branch ran.
            SendNotification("updateRoutine", vo);


            // Each positive update appends a record. Existing entries are not checked, so the same
            // npc can be listed more than once.
            Hashtable ht = new Hashtable();
            ht["npcId"] = msg.npc_id;
            ht["sceneId"] = msg.scene_id;
            ht["location"] = msg.location;
            ht["belong_player"] = msg.belong_player;
            TaskUtil.quartetTaskList.Add(ht);



        }

        else
        {
            // Walks from the end and stops at the first match, so the most recently added
            // duplicate is the one removed. The match compares the absolute id: npc_id -506000135
            // removes the entry stored as 506000135 for the same belong_player. An npc_id of 0
            // matches nothing, because only positive ids are stored.
            for (int i = TaskUtil.quartetTaskList.Count - 1; i >= 0; i--)
            {
                Hashtable ht = TaskUtil.quartetTaskList[i];
                if (Math.Abs(msg.npc_id) == Convert.ToInt32(ht["npcId"]) && msg.belong_player == Convert.ToInt64(ht["belong_player"]))
                {
                    TaskUtil.quartetTaskList.RemoveAt(i);
                    break;
                }
            }

        }
    }

    /// <summary>
    /// Wraps the single condition in the message into a TaskUpdateVO. TaskControl is updated before
    /// the notification, so updateTask listeners see the new model.
    /// </summary>
    void onUpdatRoutineTask(object evt)
    {
        Proto81400203 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto81400203)) as Proto81400203;
        TaskUpdateVO vo = new TaskUpdateVO(msg.task_id, msg.cmd, msg.status);
        vo.addNode(msg.cond_index, msg.cur_value, msg.final_value);
        TaskControl.getInstance().update(vo);
        SendNotification("updateTask", vo);

    }

    /// <summary>
    /// Type 6 tasks also carry a chase time and a progress pair. cmd 1 and 3 copy the current and
    /// total progress, cmd 2 resets the current value to 0 and keeps the total, and any other cmd
    /// leaves progress as it was.
    /// </summary>
    void onUpdateTruckTask(object evt)
    {
        Proto81400104 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto81400104)) as Proto81400104;
        if (msg.task_info.type == 6)
        {
            TaskUtil.quartetChaseTime = msg.task_info.murderer_time;
        }

        if (msg.task_info.type == 6 && msg.task_info.suppress_process.Count > 0)
        {
            if (msg.cmd == 3 || msg.cmd == 1)
            {
                // Indexes 0 and 1 are read, so the list is expected to hold both values.
                TaskUtil.quartetCurrProgress = msg.task_info.suppress_process[0];
                TaskUtil.quartetTotalProgress = msg.task_info.suppress_process[1];
            }
            else if (msg.cmd == 2)
            {
                TaskUtil.quartetCurrProgress = 0;
                TaskUtil.quartetTotalProgress = msg.task_info.suppress_process[1];
            }
        }
        TaskUpdateVO vo = new TaskUpdateVO(msg.task_info.task_id, msg.cmd, msg.task_info.status);


        // Conditions are added with a final value of 0 here, while onTaskList keeps
        // cond.final_value.
        int condCount = msg.task_info.cond_list.Count;
        for (int i = 0; i < condCount; i++)
        {
            ProtoTaskCond cond = msg.task_info.cond_list[i];
            vo.addNode(cond.index, cond.value, 0);
        }
        TaskControl.getInstance().update(vo);
        SendNotification("updateTask", vo);

        // When the vo's updateType is 2, the same gift animation plays as on a successful submit.
        if (vo.updateType == 2)
            NpcTalkPopup.FlyGift(true);
    }

    /// <summary>
    /// Forwards only the latest task id from the message.
    /// </summary>
    void onFinishLastTask(object evt)
    {
        Proto81400107 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto81400107)) as Proto81400107;

        SendNotification("noTask", msg.lastest_task_id);
        
    }

    /// <summary>
    /// Rebuilds the whole task list: each ProtoTaskInfo becomes a TaskVO with one NodeValue per
    /// condition. TaskControl.setData gets the full list before rTaskList is sent. The TaskUtil
    /// writes happen inside the loop, so if several tasks carry a treasury scene or are type 6, the
    /// last such task in the list sets the value.
    /// </summary>
    void onTaskList(object evt)
    {
        Proto51400325 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400325)) as Proto51400325;

        List<TaskVO> tasks = new List<TaskVO>();

        ProtoTaskInfo taskInfo;
        int taskCount = msg.task_list.Count;
        for (int i = 0; i < taskCount; i++)
        {
            taskInfo = msg.task_list[i];
            TaskVO vo = new TaskVO(taskInfo.task_id, taskInfo.status);
            int condIndex;
            ProtoTaskCond cond;
            int condCount = taskInfo.cond_list.Count;
            for (condIndex = 0; condIndex < condCount; ++condIndex)
            {
                cond = taskInfo.cond_list[condIndex];

                vo.childList.Add(new NodeValue(cond.index, cond.value, cond.final_value));
            }

            tasks.Add(vo);

            // A treasury_scene of 0 means no dig route, and any existing QuartetDigRouteVo is left
            // untouched.
            if (taskInfo.treasury_scene != 0)
            {
                AutoRouteVO digRoute = new AutoRouteVO();
                digRoute.action = RolePlayer.SCENE;
                digRoute.sceneId = taskInfo.treasury_scene;
                digRoute.absolute = new Vector2(taskInfo.treasury_location.pixel_x, taskInfo.treasury_location.pixel_y);
                TaskUtil.QuartetDigRouteVo = digRoute;
            }
            if (taskInfo.type == 6)
            {
                TaskUtil.quartetChaseTime = taskInfo.murderer_time;
                if (taskInfo.suppress_process.Count > 0)
                {
                    TaskUtil.quartetCurrProgress = taskInfo.suppress_process[0];
                    TaskUtil.quartetTotalProgress = taskInfo.suppress_process[1];
                }
            }

        }
        TaskControl.getInstance().setData(tasks);
        SendNotification("rTaskList", tasks);

    }

    /// <summary>
    /// Accept and abandon replies carry no data used here, and the error code is not checked.
    /// </summary>
    void onAcceptTask(object evt)
    {
        SendNotification("rAcceptTask");
    }

    void onAbandonTask(object evt)
    {
        SendNotification("rAbandonTask");
    }

    /// <summary>
    /// The success flag passed to the gift animation comes from the error code; rDeliverTask is
    /// sent in both cases.
    /// </summary>
    void onSubmitTask(object evt)
    {
        if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
            NpcTalkPopup.FlyGift(true);
        else
            NpcTalkPopup.FlyGift(false);

        SendNotification("rDeliverTask");
    }

    /// <summary>
    /// Builds lightweight TaskVOs holding only id, status and type, with no conditions. TaskControl
    /// is not touched, so the main task list stays as it was.
    /// </summary>
    void onNpcTaskList(object evt)
    {
        Proto51400329 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400329)) as Proto51400329;

        List<TaskVO> tasks = new List<TaskVO>();

        ProtoTaskInfo taskInfo;
        int taskCount = msg.task_list.Count;
        for (int i = 0; i < taskCount; i++)
        {
            taskInfo = msg.task_list[i];
            TaskVO vo = new TaskVO(taskInfo.task_id, taskInfo.status);
            vo.type = taskInfo.type;
            
            tasks.Add(vo);

        }
        SendNotification("rNpcTaskList", tasks);
    }

    /// <summary>
    /// Starts the drama sequence at the step the server reports.
    /// </summary>
    void onGetNewBieStep(object evt)
    {
        Proto51400333 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400333)) as Proto51400333;
        DramaControl2.getInstance().start(msg.step);
    }

    /// <summary>
    /// The roll plays only on success. TrialsDicePanel.instance is used without a null check, so
    /// the panel must already be open.
    /// </summary>
    void onDice(object evt)
    {
        Proto51400338 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400338)) as Proto51400338;

        if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
        {
            TrialsDicePanel.instance.roll(msg.value);
        }
    }

    /// <summary>
    /// For type 3, the award is selected whenever the item id is nonzero, even before the error
    /// code is checked. Other types show the wish panel only on success and only if it exists, and
    /// is_crit_award == 1 is passed as the flag.
    /// </summary>
    void onWish(object evt)
    {
        Proto51400339 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400339)) as Proto51400339;

        if (msg.type == 3)
        {
            if (msg.item.id != 0)
                TrialsChooseAwardPanel.instance.selectAward(msg.item);
        }

        if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
        {
            if (msg.type != 3)
            {
                if (TrialsChooseWishPanel.instance != null)
                {
                    TrialsChooseWishPanel.instance.delayShow(msg.is_crit_award == 1);
                }
            }


        }
    }
    /// <summary>
    /// With Helper.isHelper set, status 3 shows a message and leaves the flag set. Otherwise,
    /// unless the player is dead, hooking stops, the player routes to a fixed point in scene 10400,
    /// and the flag is cleared. Without the helper, status 0 opens the confirm panel. In every path
    /// that doesn't return, status 1 closes all popups and opens the loop task window, and status 2
    /// plays a drama.
    /// </summary>
    void onLoopTaskState(object evt)
    {
        if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto51400343 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400343)) as Proto51400343;


            if (Helper.isHelper)
            {
                if (msg.status == 3)
                    OperateAlert.getInstance().show(LanUtil.getValue(100135));
                else
                {
                    // Returning here keeps Helper.isHelper set.
                    if (GlobalVar.player.isDead)
                    {
                        OperateAlert.getInstance().show(LanUtil.getValue(110409));
                        return;
                    }

                    HookControl.Instance.Stop();
                    WorldMapUtil.endPoint = new AutoRouteVO();
                    WorldMapUtil.endPoint.absolute = new Vector2(5500, 4600);
                    WorldMapUtil.endPoint.sceneId = 10400;
                    WorldMapUtil.moveTo(WorldMapUtil.endPoint);

                    Helper.isHelper = false;
                    return;
                }
                    
            }
            else if (msg.status == 0)
                UICreate.create<LoopTaskConfirmPanel>(DataUtils.getMainUIGo);


            if (msg.status == 1)
            {
                PopupUtil.closeAllWin();
                SendNotification("menuOpen", new ModuleParam("loopTaskWindow"));
            }
            if (msg.status == 2)
            {
                DramaPopup.play("10005");
            }
        }
    }

    /// <summary>
    /// Status 0 shows the confirm panel, 1 opens the npc talk module, and 2 plays a drama; other
    /// values do nothing.
    /// </summary>
    void onQuarterTaskState(object evt)
    {
        if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto51400360 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400360)) as Proto51400360;


            if (msg.status == 0)
                QuartetTaskConfirmPanel.Show();


            if (msg.status == 1)
            {
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("npcTalk",0,ModuleParam.ACTION_OPEN));
            }


            if (msg.status == 2)
            {
                DramaPopup.play("10014");
            }
        }
    }

    /// <summary>
    /// A scene_id of 0 means the map gave no location. Otherwise the dig route and quartUIType are
    /// set before the window is opened.
    /// </summary>
    void onQuarterMapUse(object evt)
    {
        if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto51400362 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400362)) as Proto51400362;
            if (msg.scene_id != 0)
            {
                TaskUtil.QuartetDigRouteVo = new AutoRouteVO() { action = RolePlayer.SCENE, sceneId = msg.scene_id, absolute = new Vector2(msg.coord_x, msg.coord_y) };
                TaskUtil.quartUIType = 2;
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("QuartetTaskWindow",0,ModuleParam.ACTION_OPEN));

            }


        }
    }

    /// <summary>
    /// Only a result of 1 opens the chest window.
    /// </summary>
    void onQuarterMapDig(object evt)
    {

        if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto51400363 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400363)) as Proto51400363;
            if (msg.result == 1)
                QuartetChestWindow.Show();

        }
    }
    void onLoopTaskInfo(object evt)
    {
        if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto51400344 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400344)) as Proto51400344;
            SendNotification("rLoopTaskInfo", msg);
        }
    }

    /// <summary>
    /// In helper mode, when left_times has reached total_times, hooking stops and the player routes
    /// to a fixed point in scene 10400; fewer left times shows a message instead. The flag is
    /// cleared afterwards unless the player is dead. Outside helper mode, the info is forwarded as
    /// rTrialTaskInfo.
    /// </summary>
    void onTrialTaskInfo(object evt)
    {
        if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto51400347 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400347)) as Proto51400347;

            if (Helper.isHelper)
            {
                if (msg.left_times >= msg.total_times)
                {
                    if (GlobalVar.player.isDead)
                    {
                        OperateAlert.getInstance().show(LanUtil.getValue(110409));
                        return;
                    }
                    else
                    {
                        HookControl.Instance.Stop();
                        WorldMapUtil.endPoint = new AutoRouteVO();
                        WorldMapUtil.endPoint.absolute = new Vector2(4900, 5150);
                        WorldMapUtil.endPoint.sceneId = 10400;
                        WorldMapUtil.moveTo(WorldMapUtil.endPoint);
                    }

                }
                else
                    OperateAlert.getInstance().show(LanUtil.getValue(100136));

                Helper.isHelper = false;
            }
            else
                SendNotification("rTrialTaskInfo", msg);
        }
    }

    /// <summary>
    /// -1 is passed as the module parameter when opening the loop task window.
    /// </summary>
    void onFinishAll(object evt)
    {
        if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
            SendNotification("menuOpen", new ModuleParam("loopTaskWindow", -1));
    }

    /// <summary>
    /// On success, requests the trial info again; the reply arrives through onTrialTaskInfo.
    /// </summary>
    void onFinishAllTrial(object evt)
    {
        if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
            sTrialTaskInfo();
    }

    /// <summary>
    /// On success, requests the loop task info again; the reply arrives through onLoopTaskInfo.
    /// </summary>
    void onRefreshStar(object evt)
    {
        if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
        {
            sLoopTaskInfo();
        }
    }

    /// <summary>
    /// On success, closes the create-role panel and pushes the player info to the SDK.
    /// </summary>
    void onChangeRoleName(object evt)
    {
        if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
        {
            CreateRolePanel.getInstance().destroy();

            SDKInterface.UpdatePlayerInfo();
        }
    }

    /// <summary>
    /// Sends a bare command with no fields. Like every request method below, it returns
    /// immediately; results only arrive through the handlers registered in the constructor.
    /// </summary>
    public void getTaskList()
    {
        BaseCmd cmd = new BaseCmd(11400325);
        con.sendMsg<BaseCmd>(cmd);
    }

    public void acceptTask(int id)
    {
        Proto11400326 cmd = new Proto11400326();
        cmd.task_id = id;

        con.sendMsg<Proto11400326>(cmd);
    }

    /// <summary>
    /// isDouble is sent as given; the submit reply drives the gift animation in onSubmitTask.
    /// </summary>
    public void submitTask(int id, int isDouble)
    {
        Proto11400328 cmd = new Proto11400328();
        cmd.task_id = id;
        cmd.is_double = isDouble;

        con.sendMsg<Proto11400328>(cmd);
    }

    public void abandonTask(int id)
    {
        Proto11400327 cmd = new Proto11400327();
        cmd.task_id = id;

        con.sendMsg<Proto11400327>(cmd);
    }

    public void getNpcTaskList(int npcCid)
    {
        Proto11400329 cmd = new Proto11400329();
        cmd.npc_id = npcCid;

        con.sendMsg<Proto11400329>(cmd);
    }

    public void fastFinish(int id)
    {
        Proto11400330 cmd = new Proto11400330();
        cmd.task_id = id;

        con.sendMsg<Proto11400330>(cmd);
    }

    public void finishDrama(int id)
    {
        Proto11400331 cmd = new Proto11400331();
        cmd.task_id = id;

        con.sendMsg<Proto11400331>(cmd);
    }

    public void finishChangeRoleName(string roleName)
    {
        Proto11400332 cmd = new Proto11400332();
        cmd.role_name = roleName;

        con.sendMsg<Proto11400332>(cmd);
    }

    public void setNewBieStep(int step)
    {
        Proto11400334 cmd = new Proto11400334();
        cmd.step = step;

        con.sendMsg<Proto11400334>(cmd);
    }

    public void getNewBieStep()
    {
        BaseCmd cmd = new BaseCmd(11400333);
        con.sendMsg<BaseCmd>(cmd);
    }

    public void sDice()
    {
        BaseCmd cmd = new BaseCmd(11400338);
        con.sendMsg<BaseCmd>(cmd);
    }

    public void sWish(int type)
    {
        Proto11400339 cmd = new Proto11400339();
        cmd.type = type;

        con.sendMsg<Proto11400339>(cmd);
    }

    public void sTalkQinglong()
    {
        BaseCmd cmd = new BaseCmd(11400340);
        con.sendMsg<BaseCmd>(cmd);
    }

    public void sOpenChat()
    {
        BaseCmd cmd = new BaseCmd(11400341);
        con.sendMsg<BaseCmd>(cmd);
    }


    public void sOpenAuction()
    {
        BaseCmd cmd = new BaseCmd(11400342);
        con.sendMsg<BaseCmd>(cmd);
    }

    public void sLoopTaskState()
    {
        BaseCmd cmd = new BaseCmd(11400343);
        con.sendMsg<BaseCmd>(cmd);
    }

    public void sLoopTaskInfo()
    {
        BaseCmd cmd = new BaseCmd(11400344);
        con.sendMsg<BaseCmd>(cmd);
    }


    public void sRefreshStar(int id)
    {
        Proto11400345 cmd = new Proto11400345();
        cmd.task_id = id;

        con.sendMsg<Proto11400345>(cmd);
    }

    public void sFinishAll()
    {
        BaseCmd cmd = new BaseCmd(11400346);
        con.sendMsg<BaseCmd>(cmd);
    }

    public void sFinishAllTrial()
    {
        BaseCmd cmd = new BaseCmd(11400349);
        con.sendMsg<BaseCmd>(cmd);
    }

    public void sTrialTaskInfo()
    {
        BaseCmd cmd = new BaseCmd(11400347);
        con.sendMsg<BaseCmd>(cmd);
    }

    public void sQuartetTaskState()
    {

        BaseCmd cmd = new BaseCmd(11400360);
        con.sendMsg<BaseCmd>(cmd);
    }

    public void sQuartetTaskInfo()
    {
        BaseCmd cmd = new BaseCmd(11400361);
        con.sendMsg<BaseCmd>(cmd);
    }

    public void sUseQuartetMapGood(int  index)
    {
        Proto11400362 cmd = new Proto11400362();
        cmd.index = index;
        con.sendMsg<Proto11400362>(cmd);

    }

    /// <summary>
    /// Uses the current scene and the player's position truncated to ints, so x 123.9 is sent as
    /// 123.
    /// </summary>
    public void sDigQuartetMap()
    {
        Proto11400363 cmd = new Proto11400363();
        cmd.scene_id = PlayerData.getInstance().data.sceneId;
        cmd.coord_x = (int)GlobalVar.player.currentPoint.x;
        cmd.coord_y = (int)GlobalVar.player.currentPoint.y;
        con.sendMsg<Proto11400363>(cmd);

    }
    public void sOpenQuartetChest()
    {
        BaseCmd cmd = new BaseCmd(11400364);
        con.sendMsg<BaseCmd>(cmd);
    }
}
