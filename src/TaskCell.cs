/*
 * A task tracker cell reads a TaskVO and chooses between an atlas icon and a live 3D model for the
 * task's target. It also shows a digit sprite with the remaining count for countable task types.
 * The model is loaded into a private orthographic camera that renders into a RenderTexture, and a
 * UITexture in the cell displays that texture. ShowNpcModel reparents the same camera, with its
 * model, under a dialog transform, and DestoryNpcModel moves it back. Only the first cell to run
 * createChildren builds widgets; the static Instance returns that cell. TaskCell2 is a selectable
 * task list row with an optional countdown, and TaskCell3 shows a title and a description line.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class TaskCell : ListCell {

    /// <summary>
    /// Mini JSON config keyed by model source id. It supplies scale, offset and dialog facing
    /// values.
    /// </summary>
    private const string configName = "taskModel";//npc模型配置文件

    /// <summary>
    /// Set by the first createChildren call. Later cells skip building their widgets, and
    /// FinishAllTask does nothing until this is set.
    /// </summary>
    private static TaskCell instance;

    private UISprite taskTrackingBG;
    private UISprite taskObjNameBG;

    private UISprite taskTypeSprite;
    private UIAtlasSimpleBg taskObjIcon;

    private UISprite numberSprite;
    private UILabel taskLabel;

    private UITexture texture;

    private RenderTexture renderTexture;

    /// <summary>
    /// Used together with currentTaskState so that setData reloads the icon or model only when the
    /// task id or its state changes.
    /// </summary>
    private int lastTaskID = -1;
    private bool isShowNumber = true;
    /// <summary>
    /// -1 means no counter is tracked. LoadObjectsByTaskType sets it to 0 for countable types.
    /// After that it holds the last digit shown.
    /// </summary>
    private int number = -1;

    /// <summary>
    /// The remaining count is appended to this prefix to form the digit sprite name, e.g. prefix
    /// "c" and 3 give "c3".
    /// </summary>
    private string fileNamePrefix;
    //3d模型展示相关
    private Transform thingTran;
    private Camera taskModelCamera;
    /// <summary>
    /// The model shown in the tracker texture. npcModel holds a second model, loaded when a dialog
    /// asks for a different id.
    /// </summary>
    private GameObject taskModel;
    /// <summary>
    /// Cleared when the cell switches to an icon, so a model load still in flight is discarded when
    /// it completes.
    /// </summary>
    private ThingData thingData;
    private Button[] btn;//3d模型--通常是npc模型上的3d按钮

    /// <summary>
    /// -1 means no task. FinishAllTask sets it, and CheckState treats it as all tasks done.
    /// </summary>
    public int currentTaskState = -1;
    /// <summary>
    /// Taken from the postcondition of an OnGet task. FinishAllTask reads it to show the level
    /// needed for the next task.
    /// </summary>
    public int nextTaskID = -1;

    private GameObject npcModel;

    protected override void createChildren()
    {
        // Every later cell skips this block and keeps all its widget fields null.
        if (instance == null)
        {
            instance = this;
            //按钮部分
            //任务背景
            taskTrackingBG = UICreate.createUISprite(gameObject, "taskTrackingBG", 0.0f, 0.0f,
                                                     onClick, null);
            taskTrackingBG.depth = 0;
            //添加颜色切换
            UIButtonColor bc = taskTrackingBG.gameObject.AddComponent<UIButtonColor>();
            bc.pressed = new Color(200 / 255.0f, 200 / 255.0f, 200 / 255.0f, 255 / 255.0f);
            bc.hover = Color.white;
            //任务目标名称背景
            taskObjNameBG = UICreate.createUISprite(gameObject, "taskObjNameBg", 0.0f, -53, null, null);
            taskObjNameBG.depth = 1;
            //任务目标icon/模型
            taskObjIcon = UICreate.createUIAtlasSimpleBg(gameObject,"",0,-42,1,1,0);
            taskObjIcon.setPivot(UIWidget.Pivot.Bottom);
            taskObjIcon.setDepth(1);
            //任务条件
            taskTypeSprite = UICreate.createUISprite(gameObject, "task_label_talk", -65, -15, null, null);
            taskTypeSprite.depth = 2;
            //任务描述
            taskLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30,20);
            taskLabel.pivot = UIWidget.Pivot.Center;
            taskLabel.depth = 2;
            taskLabel.transform.localPosition = new Vector3(0, -54, 0);
            taskLabel.effectStyle = UILabel.Effect.Outline;
            taskLabel.text = "No Task";
            //数字
            numberSprite = UICreate.createUISprite(gameObject, "lifeBarNum1", 65, -30, null, MyUISettings.atlas);
            numberSprite.depth = 3;
            fileNamePrefix = "lifeBarNumX";

            //目标模型配置
            renderTexture = new RenderTexture(150, 150, 16);
            if (!renderTexture.Create())
            {
                DebugManager.LogError("renderTexture create fail!");
            }

            GameObject taskModelObj = new GameObject("tackModelCamera");
            taskModelCamera = taskModelObj.AddComponent<Camera>();
            taskModelObj.AddComponent<UIPanel>();//设置主角层级

            // DestoryNpcModel returns the camera to this parent.
            thingTran = DataUtils.getThingGo.transform; //临时父节点
            taskModelObj.transform.parent = thingTran;
            // Parks the camera at 1000,1000,1000. The model is parented under the camera, and
            // DestoryNpcModel restores this same position.
            taskModelObj.transform.position = new Vector3(1000, 1000, 1000);
            taskModelObj.transform.eulerAngles = Vector3.zero;
            taskModelObj.transform.localScale = Vector3.one;

            taskModelCamera.depth = 1000;
            taskModelCamera.clearFlags = CameraClearFlags.Color;
            taskModelCamera.backgroundColor = Color.clear;
            // The negative near plane keeps geometry on both sides of the camera plane in view.
            // The orthographic size of 80 is half the view height.
            taskModelCamera.nearClipPlane = -200;
            taskModelCamera.farClipPlane = 200;
            taskModelCamera.orthographicSize = 80;
            taskModelCamera.orthographic = true;
            taskModelCamera.targetTexture = renderTexture;//设置目标贴图
            taskModelCamera.rect = new Rect(0, 0, 1, 1);

            //目标模型视图
            texture = UICreate.create<UITexture>(gameObject, 0, -25, 0);
            texture.name = "texture";
            texture.mainTexture = renderTexture;
            texture.pivot = UIWidget.Pivot.Bottom;
            texture.SetDimensions(150, 150);
            texture.depth = 1;
            texture.material = (Material)Resources.Load("shader/ModelMask");
            // The cell starts in the no-task display until setData receives a task.
            FinishAllTask();
        }
    }

    /// <summary>
    /// 检查是否完成所有任务
    /// </summary>
    /// <returns><c>true</c> 已完成所有任务</returns>
    private bool CheckState()
    {
        // Besides returning the result, this opens the AllTaskDone menu.
        if (currentTaskState == -1)
        {
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("AllTaskDone"));
            return true;
        }

        return false;
    }

    private void ShowFubenWindow()
    {
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("fuBenList"));
    }

    private void ShowDailyWindow()
    {
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("DailyTaskWindow"));
    }

    public void onClick(GameObject g)
    {
        AudioUtil.playClickBtnSound();

        Debug.Log(GlobalVar.cur_tick);
    }

    protected override void setData(object data)
    {
        // The icon or model reloads only on a change of state or task id. The label and counter
        // below update on every call, so a progress-only update with the same id and state skips
        // straight to them.
        if (currentTaskState != value.state || lastTaskID != value.id)
        {
            lastTaskID = value.id;
            currentTaskState = value.state;
            switch (currentTaskState)
            {
                // States 2 and 4 always use the talk layout. OnGet uses the type of the first
                // child condition.
                case 2:
                case 4:
                    LoadObjectsByTaskType("talk");
                    break;
                case TaskState.OnGet:
                    nextTaskID = value.postcondition;
                    LoadObjectsByTaskType(value.childList[0].type);
                    break;
                default:
                    // Both lastTaskID and currentTaskState are already updated at this point. The
                    // next call for the same task therefore skips this switch and updates the
                    // label.
                    DebugManager.LogError("TaskCell.setData——未处理的状态类型: " + currentTaskState);
                    return;
            }
        }
        // Keeps the text between the first ']' and the last '['. For example, "[ff0]Go to X[-]"
        // gives "Go to X". If there is no ']', or no '[' after it, the Substring length is
        // negative and Substring throws.
        int s = value.trackText.IndexOf(']') + 1;
        int e = value.trackText.LastIndexOf('[');
        taskLabel.text = value.trackText.Substring(s, e - s);

        // The remaining count is target minus progress of the first child, e.g. value 10 and
        // progress 7 give 3.
        int remainingCount = value.childList[0].value - value.childList[0].progress;
        // Runs only while a counter is tracked and the count has changed. After a load sets number
        // to 0, a remaining count of 3 shows prefix+"3", while a remaining count of 0 leaves the
        // sprite untouched. Counts outside 1..9 set number to -1, which stops further updates.
        if (number != -1 && number != remainingCount)
        {
            // ScaleFrom animates from 5x back to the current scale, so the scale is reset to one
            // first.
            numberSprite.transform.localScale = Vector3.one;
            if (remainingCount < 10 && remainingCount > 0)
            {
                number = remainingCount;
                numberSprite.spriteName = fileNamePrefix + remainingCount;
                iTween.ScaleFrom(numberSprite.gameObject, Vector3.one * 5, 0.5f);
            }
            else
            {
                number = -1;
                DebugManager.Log("TaskCell.setData————数据溢出: " + remainingCount);
            }
        }
        if (value.state == 4 && value.childList[0].type == "collect")
        {
            HookControl.Instance.Stop();
        }
        // SkillPrepare is stopped on every call, whether or not the task changed.
        SkillPrepare.getInstance().stop(false);
    }

    /// <summary>
    /// The data cast to TaskVO. It is null for any other type, and GetModelID returns -1 in that
    /// case.
    /// </summary>
    public TaskVO value
    {
        get { return data as TaskVO; }
    }

    private void LoadObjectsByTaskType(string taskType)
    {
        // A null url means the 3D model is shown through CreateModelObj. Otherwise url names a
        // sprite in taskTrackingAtlas.
        string url = null;
        // Type label sprite, e.g. "kill" gives task_label_kill.
        string pngName = "task_label_" + taskType;

        //数字显示
        number = -1;

        switch (taskType)
        {
            case "scene":
                url = "task_icon_activity";
                break;
            case "talk":
                // Talk shows the model unless the model id is 0, in which case a fixed icon is
                // used.
                if (GetModelID() == 0) url = "task_icon_xuanwu";
                break;
            case "collect":
                // Collect uses digit prefix "e" and an atlas sprite named by the model id's
                // number.
                fileNamePrefix = "e";
                number = 0;
                url = GetModelID().ToString();
                break;
            case "level":
                // Level and kill both enable the counter with prefix "c". Kill leaves url null, so
                // the target's model is shown.
                number = 0;
                fileNamePrefix = "c";
                url = "task_icon_" + taskType;
                break;
            case "kill":
                number = 0;
                fileNamePrefix = "c";
                break;
            case "activity":
            case "patrol":
            case "package":
                // For this task id the label switches to talk and url stays null, so the model is
                // shown unless the fuben branch below sets an icon.
                if (value.id == 100100001)
                {
                    pngName = "task_label_talk";
                }
                else
                {
                    url = "task_icon_" + taskType;
                }

                if (value.isFuben)
                {
                    // fubenID / 100 gives the group. For example, 20305 gives 203 and the url
                    // fuben_icon_20300, and groups 206 and 208 reuse the 205 and 207 icons. Groups
                    // not listed keep the url set above.
                    int fubenGroup = value.fubenID / 100;
                    switch (fubenGroup)
                    {
                        case 201:
                        case 202:
                        case 203:
                            url = "fuben_icon_" + fubenGroup + "00";
                            break;
                        case 205:
                        case 206:
                            url = "fuben_icon_" + 205 + "00";
                            break;
                        case 207:
                        case 208:
                            url = "fuben_icon_" + 207 + "00";
                            break;
                    }
                }
                break;
            default:
                // An unknown type returns before anything changes, so the previous icon or model
                // stays.
                DebugManager.LogError("Untreated task types:" + taskType);
                return;
        }

        // A logoSrc on the first child overrides whatever url was chosen above, including null,
        // which turns a model case into an icon.
        if (value.childList[0].logoSrc != null)
        {
            url = value.childList[0].logoSrc;
        }

        //销毁上一份模型
        if (taskModel != null)
        {
            GameObject.Destroy(taskModel);
            taskModel = null;
        }

        //重新赋值
        if (url == null)
        {
            // Model branch: the icon is hidden and the render texture is shown while the model
            // loads.
            taskObjIcon.gameObject.SetActive(false);
            texture.gameObject.SetActive(true);
            CreateModelObj();
        }
        else
        {
            // Clearing thingData makes any model load still in flight do nothing when it
            // completes.
            thingData = null;
            texture.gameObject.SetActive(false);
            taskObjIcon.gameObject.SetActive(true);
            taskObjIcon.Url = UrlManager.ModuleAtlasPath("taskTrackingAtlas", url, "uiatlas");
        }
        if (!taskTypeSprite.gameObject.activeSelf) taskTypeSprite.gameObject.SetActive(true);
        taskTypeSprite.spriteName = pngName;
        // The counter is visible only when the chosen type set number to 0, that is collect, level
        // or kill.
        ShowNumber(number == 0);
    }

    /// <summary>
    /// 创建模型物体
    /// </summary>
    private void CreateModelObj(string id=null)
    {
        //读取模型
        if (id == null) id = GetModelID().ToString();
        // With no id, the current track target's model id is used. Optional material and model_src
        // entries are read from the robot config under that id, and model_src falls back to
        // thingData.srcCid.
        thingData = new ThingData();
        thingData.cid = id;

        //贴图ID
        object obj = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("robot"), thingData.cid + ".material");
        if (obj != null) thingData.material = obj.ToString();

        //指定模型规格对应的模型，如果没找到规格要求的模型，使用对应scode的模型。
        //如果没指定规格，就用scode模型
        obj = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("robot"), thingData.cid + ".model_src");
        thingData.modelSrc = obj != null ? obj.ToString() : thingData.srcCid;

        // The bundle for srcCid and category is requested, and OnFinishCreateModelObj receives it.
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(thingData.srcCid, thingData.category),
            OnFinishCreateModelObj,null,null,null, 2);
    }

    public int GetModelID()
    {
        // Returns -1 with no task. Otherwise it picks the track record by state: OnAccept uses
        // track_accept, OnGet uses track_accepted, and any other state uses track_comp. It returns
        // that record's route thingId.
        if (value == null) return -1;

        TaskTrackVO ttvo;
        if (value.state == TaskState.OnAccept)
        {
            ttvo = value.track_accept;
        }
        else if (value.state == TaskState.OnGet)
        {
            ttvo = value.track_accepted;
        }
        else
        {
            ttvo = value.track_comp;
        }
        return ttvo.routeVO.thingId;
    }

    /// <summary>
    /// 收到模型
    /// </summary>
    /// <param name="param"></param>
    private void OnFinishCreateModelObj(LoadParam param)
    {
        // Discarded when the cell switched to an icon after this load started.
        if (thingData == null) return;

        // The prefab is named by modelSrc. An optional texture is applied to the first child's
        // renderer.
        GameObject sceneObj = GameObject.Instantiate(param.assetbundle.Load(thingData.modelSrc, typeof(GameObject))) as GameObject;
        if (thingData.material != null)
        {
            sceneObj.transform.GetChild(0).renderer.material.mainTexture =
                param.assetbundle.Load(thingData.material, typeof(Texture)) as Texture;
        }
        sceneObj.name = "taskModelObj";
        sceneObj.transform.parent = taskModelCamera.transform;
        //重置参数
        int x = 0, y = 0, s = 0;
        // Per-model scale and offset come from the taskModel config. A missing entry or zero
        // values fall back below.
        var npcConfigData = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson(configName), thingData.srcCid) as Dictionary<string, object>;
        if (npcConfigData != null)
        {
            s = JsonUtil.getInt(npcConfigData, "scale");
            x = JsonUtil.getInt(npcConfigData, "offset.0");
            y = JsonUtil.getInt(npcConfigData, "offset.1");
        }
        // For example, a srcCid beginning with '5' and no config entry gives scale 80 at
        // (0,-75,0). Any other srcCid without an entry gives scale 100.
        if (y == 0) y = -75;
        if (s == 0) s = thingData.srcCid[0] == '5' ? 80 : 100;
        
        sceneObj.transform.localScale = new Vector3(s, s, s);
        sceneObj.transform.localEulerAngles = new Vector3(15,180,0);
        sceneObj.transform.localPosition = new Vector3(x, y, 0);
        
        sceneObj.animation.Play("wait");
        // One modelSrc gets its rotation replaced after the default angles above are set.
        SetSpecialNpcTransform(sceneObj.transform,thingData.modelSrc);

        // The first model becomes the tracker model. A load that completes while taskModel exists,
        // as when ShowNpcModel requests another id, becomes npcModel.
        if (taskModel == null) taskModel = sceneObj;
        else npcModel = sceneObj;

      if (thingData.effect != null) LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(thingData.effect,"effects/modelEffect"),LoadEffectComplete,null,null,null,2);
    }
    private void LoadEffectComplete(LoadParam param)
    {


        // Parented to the dialog model when there is one, otherwise to the tracker model.
        GameObject effect = GameObject.Instantiate(param.assetbundle.Load(thingData.effect, typeof(GameObject))) as GameObject;

        effect.transform.parent = NpcModel.transform;
        effect.transform.localScale = Vector3.one*0.005f;
        effect.transform.localEulerAngles =Vector3.zero;
        effect.transform.localPosition = Vector3.zero;
        EffectUitl.resetShader(effect.transform);
        // The bundle is released once the effect has been instantiated.
        LoadManager.getInstance().removeResource(param.url);
    }
    private void SetSpecialNpcTransform(Transform t,string npcID)
    {
        string s = npcID;
        // Only this modelSrc is turned to a fixed 130 degrees about y, with no tilt.
        if (s != null && s == "801080023")
        {
            t.localEulerAngles = new Vector3(0, 130, 0);
        }
    }

    /// <summary>
    /// 显示数字
    /// </summary>
    /// <param name="isShow"></param>
    private void ShowNumber(bool isShow)
    {
        // isShowNumber caches the visible state so repeat calls do nothing. It starts true, so the
        // first ShowNumber(false) really hides the sprite.
        if (isShow == isShowNumber || numberSprite == null) return;
        isShowNumber = isShow;
        numberSprite.gameObject.SetActive(isShow);
        if (isShow)
        {
            // A newly shown counter takes the main panel's next depth.
            numberSprite.depth = MainWinUtil.getMainPanelNextDepth();
        }
    }

    /// <summary>
    /// 无任务显示
    /// </summary>
    public void FinishAllTask()
    {
        if (instance == null) return;

        // With a known next task, the 100107 text shows that task's required level from
        // before_accept.level.1. Otherwise the 100108 text is shown.
        if (nextTaskID > 0)
        {
            var jo = TaskConfig.getObject(nextTaskID.ToString());
            int level = JsonUtil.getInt(jo, "before_accept.level.1");
            taskLabel.text = string.Format(LanUtil.getValue("100107"),level);
        }
        else
        {
            taskLabel.text = LanUtil.getValue("100108");
        }
        // Resetting to -1 means the next setData sees a state change and reloads the icon or
        // model.
        currentTaskState = -1;
        taskTypeSprite.gameObject.SetActive(false);
        ShowNumber(false);
        texture.gameObject.SetActive(false);
        taskObjIcon.gameObject.SetActive(true);
        taskObjIcon.Url = UrlManager.ModuleAtlasPath("taskTrackingAtlas", "task_icon_no_task", "uiatlas");
        if (taskModel != null)
        {
            GameObject.Destroy(taskModel);
            taskModel = null;
        }
    }

    public override void clean()
    {
        if (taskObjIcon != null)
        {
            taskObjIcon.Clean();
            taskObjIcon = null;
        }
    }

    public static TaskCell Instance
    {
        get
        {
            // When no cell has built its widgets, a new TaskCell is returned. It is not stored in
            // instance, so each such call creates another one.
            if (instance == null) return new TaskCell();
            return instance;
        }
    }

    #region 供NPc模型使用
    public GameObject NpcModel
    {
        // Returns the dialog model if one was loaded separately, otherwise the tracker model.
        // LoadEffectComplete parents effects to it.
        get { return npcModel == null ? taskModel : npcModel; }
    }

    /// <summary>
    /// 展示模型
    /// </summary>
    /// <param name="parent"></param>
    public void ShowNpcModel(Transform parent, string modelID)
    {
        // An empty id means the current task's own model.
        if (modelID == "") modelID = GetModelID().ToString();
        // Any previous dialog model is discarded first.
        if (npcModel != null)
        {
            GameObject.Destroy(npcModel);
            npcModel = null;
        }
        // A different id, or no tracker model yet, starts a new load. Both models sit under the
        // same camera, so a tracker model currently displayed in the texture is hidden.
        if (GetModelID().ToString() != modelID || taskModel==null)
        {
            CreateModelObj(modelID);
            if (taskModel != null && texture.gameObject.activeSelf) taskModel.SetActive(false);
        }
        else
        {
            // The id matches, so the tracker model is reused. thingData is rebuilt so the config
            // lookup below has this id.
            thingData = new ThingData();
            thingData.cid = modelID;
            taskModel.SetActive(true);
            taskModel.animation.Play("wait");
        }
        //对话的模型变换
        int face = 0, faceX = 0, talkOffset = -300, talkOffsetY = 120;
        // Dialog placement comes from config. Zero or missing offsets default to -300 and 120, and
        // face and faceX default to 0.
        var data = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson(configName), thingData.srcCid) as Dictionary<string, object>;
        if (data != null)
        {
            face = JsonUtil.getInt(data, "face");
            faceX = JsonUtil.getInt(data, "faceX");
            talkOffset = JsonUtil.getInt(data, "talkOffset");
            talkOffsetY = JsonUtil.getInt(data, "talkOffsetY");
            if (talkOffset == 0) talkOffset = -300;
            if (talkOffsetY == 0) talkOffsetY = 120;
        }

        // The camera, carrying the model, moves under the dialog parent at scale 2 until
        // DestoryNpcModel returns it.
        Transform ta = taskModelCamera.transform;
        ta.parent = parent;
        ta.localScale = Vector3.one * 2;
        ta.localPosition = new Vector3(talkOffset, talkOffsetY, -100);
        ta.localEulerAngles = new Vector3(faceX, face, 0);
    }


    /// <summary>
    /// 销毁模型
    /// </summary>
    public void DestoryNpcModel()
    {
        if (npcModel != null)
        {
            GameObject.Destroy(npcModel);
            npcModel = null;
        }
        // An active texture means the tracker shows this model, so it is shown again. Otherwise
        // the tracker is using an icon, and the model loaded only for the dialog is destroyed.
        if (texture.gameObject.activeSelf)
        {
            if (taskModel != null)
            {
                taskModel.SetActive(true);
                taskModel.animation.Play("wait");
            }
        }
        else
        {
            if (taskModel != null)
            {
                GameObject.Destroy(taskModel);
                taskModel = null;
            }
        }
        //还原位置信息
        Transform ta = taskModelCamera.transform;
        // Restores the parent and parking position used in createChildren.
        ta.parent = thingTran;
        ta.position = new Vector3(1000, 1000, 1000);
        ta.localScale = Vector3.one;
        ta.localEulerAngles = Vector3.zero;
    }
    #endregion

}

/// <summary>
/// 任务奖励列表-奖品
/// </summary>
public class TaskCell2 : MonoBehaviour
{
	/// <summary>
	/// Called on every accepted click without a null check, so it must be assigned before the row
	/// can be clicked.
	/// </summary>
	public UIEventListener.VoidDelegate onSelect;

	private UILabel lblTitle;
	private UILabel lblDesc;
	private UISprite bg;

	
	public TaskVO data;

	/// <summary>
	/// 上一个选择
	/// </summary>
	private static TaskCell2 last;

    /// <summary>
    /// Prevents a second repeating countDown from being started on this row.
    /// </summary>
    private bool isCountDown = false;

    /// <summary>
    /// Time of the last accepted click. Clicks within one second of it are ignored.
    /// </summary>
    private float lastClick = 0;
	void Start()
	{
		// Selection highlight, hidden until selected(true).
		bg = UICreate.createUISprite(gameObject,"task_select",0,0,null,null);
		bg.depth = 2;
		bg.SetDimensions(238,70);
		bg.transform.localPosition = new Vector3(119,-2);
		bg.gameObject.SetActive(false);
		
		// The divider sprite carries the row's click collider, resized to 120x230 and shifted,
		// plus a drag component so dragging on it moves the panel.
		UISprite spr = UICreate.createUISprite(gameObject,"cutoffRule3",110, -35,onClick,null);
		spr.SetDimensions(2,200);
		spr.transform.localScale = new Vector3(-0.5f,1,1);
		spr.transform.Rotate(new Vector3(0,0,90));
		spr.gameObject.GetComponent<BoxCollider>().size = new Vector3(120,230);
		spr.gameObject.GetComponent<BoxCollider>().center = new Vector3(-70,-20);
		spr.gameObject.AddComponent<UIDragPanelContents>();

		lblTitle = UICreate.createLabel(gameObject, "", 8, 12, 100, 30,20);
		lblTitle.depth = 2;
		lblTitle.overflowMethod = UILabel.Overflow.ShrinkContent;
		lblTitle.SetDimensions(230, 35);
		
		lblDesc = UICreate.createLabel(gameObject, "", 8, -17, 100, 30,20);
		lblDesc.overflowMethod = UILabel.Overflow.ShrinkContent;
		lblDesc.SetDimensions(220, 36);
		lblDesc.depth = 2;
		// setValue called before Start only stores data, because the labels do not exist yet.
		// Start applies it here.
		if(data !=null) setValue(data);
	}

	public void onClick(GameObject g)
	{
        if (Time.time - lastClick < 1f) return;
        lastClick = Time.time;

        onSelect(gameObject);
		// Single selection across all rows: the static last row is unhighlighted before this one
		// is marked.
		if(last !=this)
		{
			if(last !=null)
				last.selected(false);
			
			this.selected(true);
			
			last = this;
		}
	}

	/// <summary>
	/// 设置选择状态
	/// </summary>
	/// <param name="s"></param>
	public void selected(bool s) {
		bg.gameObject.SetActive(s);
	}
	
	public void setValue(TaskVO data)
	{
		this.data = data;
		if(gameObject ==null)
		{
			Debug.Log("TaskCell2 is null");
			return ;
		}
		gameObject.name = data.id+"";
		if (lblTitle != null)
		{
            // State 1 titles include the level. A level above 1000 is split with /1000 and %100,
            // e.g. 2015 gives 2 and 15.
            if (data.state == 1)
            {
                int lvl = data.taskLvl;
                if(lvl>1000){
                    lblTitle.text = string.Format(LanUtil.getValue(110402), data.name, string.Format(LanUtil.getValue(110516), lvl / 1000, lvl % 100));
                }else
                lblTitle.text = string.Format(LanUtil.getValue(110402), data.name,lvl);
            }
            else if (data.state == 4)
                lblTitle.text = string.Format(LanUtil.getValue(110403), data.name);
            else
                lblTitle.text = string.Format("[f07700]{0}[-]", data.name);

            // The type name is appended in brackets when it is not empty. For any type other than
            // 1, the f07700 code is replaced by 7cdffb throughout the title.
            if (TaskConfig.getTypeName(data.type) !="")
                lblTitle.text +=string.Format("[f07700][{0}][-]", TaskConfig.getTypeName(data.type)) ;
            if (data.type != 1)
                lblTitle.text = lblTitle.text.Replace("f07700", "7cdffb");
            // The description is built in order: track text, accepted progress, countdown, then
            // the state 6 suffix. Later steps may overwrite earlier ones.
            lblDesc.text = data.trackText;
            setAcceptedDesc();
            setCountDown();
            if (data.state == 6)
            {
                lblDesc.text += LanUtil.getValue(112519);
            }
		} 
	}

    public void setAcceptedDesc()
    {
        // Only for OnGet. Collect and kill tasks, except type 6, get progress/target appended in
        // red, e.g. 3/10. Other tasks have a '$' in the text replaced with it.
        if(data.state==TaskState.OnGet && lblDesc!=null){
            lblDesc.text = data.trackText;
            string numStr = string.Format("[ff0000]{0}/{1}[-]", data.childList[0].progress, data.childList[0].value);
            if ((data.childList[0].type == "collect" || data.childList[0].type == "kill") && data.type != 6)
                lblDesc.text = lblDesc.text + numStr;
            else if(lblDesc.text.IndexOf("$")!=-1){
                lblDesc.text = lblDesc.text.Replace("$",numStr);
            }

            // SubType 306 appends the scene name of the route from TaskUtil.
            if (data.subType == 306 && TaskUtil.QuartetXianNvRouteVo != null)
            {
                lblDesc.text += string.Format("[00ff00]{0}[-]", "(" + JsonUtil.getString(ConfigManager.getInstance().getMiniJson("scene"), TaskUtil.QuartetXianNvRouteVo.sceneId + ".name") + ")");
            }
        }
    }
     //检查是否为情缘任务
    public void setCountDown()
    {
        // For an accepted subType 308 task with time left, the description is replaced by a
        // countdown that ticks every second, starting immediately.
        if (TaskUtil.QuartetChaseRouteVo != null && data.subType== 308 && data.state == TaskState.OnGet && lblDesc != null && !isCountDown && TaskUtil.quartetChaseTime > 0)
        {
            lblDesc.text = LanUtil.getValue(112523) + TimeTransform.getInstance().transSeconds5((int)TaskUtil.quartetChaseTime);
            InvokeRepeating("countDown", 0, 1f); 
            isCountDown = true;
        }
        else if (data.state != TaskState.OnGet || TaskUtil.quartetChaseTime <= 0)
        {
            CancelInvoke("countDown");
            isCountDown = false;
        }
    }

    //倒计时
    void countDown()
    {
        // Decrements the shared TaskUtil timer, not a per-row copy.
        TaskUtil.quartetChaseTime--;
        // At zero the timer is clamped, the repeat is cancelled, and the progress description is
        // restored.
        if (TaskUtil.quartetChaseTime <= 0)
        {
            TaskUtil.quartetChaseTime = 0;
            CancelInvoke("countDown");
            isCountDown = false;
            setAcceptedDesc();
            return;
        }
        lblDesc.text = LanUtil.getValue(112523) + TimeTransform.getInstance().transSeconds5((int)TaskUtil.quartetChaseTime);
       
    }
}

/// <summary>
/// 任务奖励列表-可选奖励
/// </summary>
public class TaskCell3 : MonoBehaviour
{
	UILabel lblTitle;
	UILabel lblDesc;
	
	
	TaskVO data;
	
	void Start()
	{
		// Both labels start with fixed language texts. A setValue call after Start replaces the
		// title with the task name.
		lblTitle = UICreate.createLabel(gameObject, LanUtil.getValue(110404), 0, 0, 100, 30,20);
		lblDesc = UICreate.createLabel(gameObject, LanUtil.getValue(110405), 20, -20, 100, 30,20);
		
		// Stays hidden until a task is assigned.
		if(data !=null) setValue(data);
		else gameObject.SetActive(false);

	}
	public void setValue(TaskVO data)
	{
		this.data = data;
		gameObject.SetActive(true);
		// Before Start the labels do not exist yet; Start sets the title from data.
		if(lblTitle != null) lblTitle.text = data.name;
	}
}
