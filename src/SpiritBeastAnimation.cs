/*
 * Plays a staged, timed mount or egg reveal through a lazily created singleton. StartAnimation
 * shows a skip button and loads a scene effect. OnLoadAnimation then loads either a model or a
 * particle and starts the RUN step. PlayAnimaton stores the next step, and the frame timer later
 * runs it through PlayNextAnimation, so steps form a chain RUN, STAND, EVOLUTION, JUMP, BORN,
 * FINISH with fixed frame delays. Async loads write into shared fields (mountObj, particleList,
 * lastMountID, particleName), and isFinish tells late callbacks to drop their result after FINISH.
 * Show only spawns a short GUI_getEgg effect and removes it 60 frames later.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;


/// <summary>
/// 灵兽的动画表现
/// </summary>
public class SpiritBeastAnimation
{

    /// <summary>
    /// 动作的步骤
    /// </summary>
    private enum AnimationStep { START, RUN, STAND, EVOLUTION, JUMP, BORN, FINISH };

    /// <summary>
    /// Created on first read of Instance and then reused.
    /// </summary>
    private static SpiritBeastAnimation instance;

    
    /// <summary>
    /// Chooses the branch: 1 takes the egg path (particle at load, petegg model at STAND), 0 takes
    /// the evolve path, where BORN loads the next numeric mount id.
    /// </summary>
    private int animationType;
    
    /// <summary>
    /// 动画特效
    /// </summary>
    private GameObject animationEffect;

    /// <summary>
    /// 是否行完
    /// </summary>
    private bool isFinish = false;

    /// <summary>
    /// The UI "Anchor" is moved to x=5000 during RUN to hide the normal UI, and FinishAnimation
    /// puts it back at zero.
    /// </summary>
    private GameObject uiAnchor;

    /// <summary>
    /// 所有粒子效果集合 
    /// </summary>
    private List<GameObject> particleList;

    /// <summary>
    /// 当前的动作
    /// </summary>
    private AnimationStep curStep;

    /// <summary>
    /// 跳过按钮
    /// </summary>
    private Button overBtn;

    /// <summary>
    /// 完成动作回调
    /// </summary>
    public VoidCallback onFinishAnimation;



    /// <summary>
    /// 坐骑的ID
    /// </summary>
    private string mountID;

    /// <summary>
    /// 坐骑的模型
    /// </summary>
    private GameObject mountObj;

    /// <summary>
    /// 配置
    /// </summary>
    private Dictionary<string, object> config;

    /// <summary>
    /// 指令延迟时间
    /// </summary>
    private int delay;

    private UILabel mountName;

    private UILabel describe;

    /// <summary>
    /// Id of the model load in progress; OnLoadMount loads the asset by it, and LoadMount uses it
    /// to release the previous bundle.
    /// </summary>
    private string lastMountID;

	/// <summary>
	/// Set by LoadParticle and read when OnLoadParticle fires, and FinishAnimation reuses it while
	/// releasing particles.
	/// </summary>
	private string particleName;

    public static SpiritBeastAnimation Instance
    {
        get
        {   
            if (instance == null)
            {
                instance = new SpiritBeastAnimation();
            }

            return instance;
        }
    }

    /// <summary>
    /// 显示动画
    /// </summary>
    public void Show(int type, string curMountID, VoidCallback callBack = null)
    {
        // Its parameters are not read; the effect goes under the main UI and dispose destroys it
        // after 60 frames.
        animationEffect = UICreate.createEffect(DataUtils.getMainUIGo, UrlManager.ModelPath("GUI_getEgg", "effects")).gameObject;
        FrameTimerManager.getInstance().add(60, 1, dispose);
    }

    private void dispose()
    { 
        GameObject.Destroy(animationEffect);
    }

    /// <summary>
    /// 播放动作
    /// </summary>
    /// <param name="step">Step.</param>
    private void PlayAnimaton(AnimationStep step, int delayTime = 0)
    {
        // Stored first, because PlayNextAnimation decides what to run from curStep alone.
        curStep = step;


        // With 0 the step runs at once, and a pending AddCallBack is cancelled. With 78 it takes
        // one frame to AddCallBack and 77 more to PlayNextAnimation, 78 frames in all.
        if (delayTime == 0)
        {
            FrameTimerManager.getInstance().remove(AddCallBack);
            PlayNextAnimation();
        }
        else
        {
            delay = delayTime - 1;
            FrameTimerManager.getInstance().add(1, 1, AddCallBack);
        }
    }

    private void AddCallBack()
    {
        
        FrameTimerManager.getInstance().add(delay, 1, PlayNextAnimation);
    }

    /// <summary>
    /// 执行下一个动作
    /// </summary>
    private void PlayNextAnimation()
    {
        // Frame delays between steps: RUN to STAND 78, STAND to EVOLUTION 422, EVOLUTION to JUMP
        // 123, JUMP to BORN 28, BORN to FINISH 100.
        switch (curStep)
        {
            case AnimationStep.START:
                StartAnimation();
                break;
            case AnimationStep.RUN:
                Vector3 temp=MainPanel.topRight.transform.localPosition;
                overBtn.setLocation((int)temp.x-100,(int)temp.y-100,-10);
                overBtn.onClick = OverEvolutionAnimation;
                // The main camera is switched off while the effect's own camera renders the scene;
                // FinishAnimation switches it back on.
                GameWorld.main_camera.enabled = false;
                uiAnchor.transform.localPosition = new Vector3(5000, 0, 0);
                if(mountObj!=null && mountObj.GetComponent<Animator>()!=null)
                {
                    // Animator "action" values used here are 1 at RUN, 0 at STAND and load, and 5
                    // at JUMP.
                    mountObj.GetComponent<Animator>().SetInteger("action",1);
                }

                PlayAnimaton(AnimationStep.STAND, 78);
                break;
            case AnimationStep.STAND:

                if (animationType == 1)
                {
                    LoadParticle("eggShow");

                    LoadMount("petegg");

                    SetDescribe(JsonUtil.getString(config, "finishEvloution.describe"), JsonUtil.getInt(config, "finishEvloution.time"));
                }
                else
                {
                    if (mountObj != null && mountObj.GetComponent<Animator>() != null)
                    {
                        mountObj.GetComponent<Animator>().SetInteger("action", 0);
                    }

                    SetDescribe(JsonUtil.getString(config, mountID + ".describe"), JsonUtil.getInt(config, mountID + ".time"));

                }

                PlayAnimaton(AnimationStep.EVOLUTION, 422);

                break;
            case AnimationStep.EVOLUTION:

                SetDescribe(JsonUtil.getString(config, "evolution.describe"), JsonUtil.getInt(config, "evolution.time"));
                PlayAnimaton(AnimationStep.JUMP, 123);

                break;
            case AnimationStep.JUMP:

                if (mountObj != null && mountObj.GetComponent<Animator>() != null)
                {
                    mountObj.GetComponent<Animator>().SetInteger("action", 5);
                }

                PlayAnimaton(AnimationStep.BORN, 28);

                break;
            case AnimationStep.BORN:

                LoadParticle("chongWu_zuoQi_Ending");

                if (animationType == 0)
                {
                    // Evolution shows the next id, for example "3" becomes "4"; the id must parse
                    // as an int.
                    mountID = (int.Parse(mountID) + 1).ToString();
                    LoadMount(mountID);

                    SetDescribe(JsonUtil.getString(config, "finishEvloution.describe"), JsonUtil.getInt(config, "finishEvloution.time"));
                }
                else
                {
                    LoadMount(mountID);

                    SetDescribe(JsonUtil.getString(config, mountID + ".describe"), JsonUtil.getInt(config, mountID + ".time"));
                }

                ShowMountName();

                PlayAnimaton(AnimationStep.FINISH, 100);
                break;
            case AnimationStep.FINISH:
                FinishAnimation();

                if (onFinishAnimation != null)
                {
                    // The callback is cleared after it runs, so it fires once per animation.
                    onFinishAnimation();

                    onFinishAnimation = null;
                }
				
                break;
        }
    }

    /// <summary>
    /// 启动动画
    /// </summary>
    private void StartAnimation()
    {
        // Cleared so that model and particle loads started from here are not dropped as late.
        isFinish = false;
		uiAnchor = DataUtils.getUIRootCamera.transform.Find("Anchor").gameObject;
        
		Vector3 temp=MainPanel.topRight.transform.localPosition;
        // The button is parented to the anchor's parent, not the anchor, so it stays in view when
        // the anchor moves off screen at RUN.
        overBtn = UICreate.createButton(uiAnchor.transform.parent.gameObject, "", (int)temp.x-100, (int)temp.y-100, 125, 60, 24);
        overBtn.name = "over";
        overBtn.atlas = MyUISettings.atlas2;
        overBtn.styleName = "skipButton";
		overBtn.setSize(72, 72);

        // Creates the describe label early; FinishAnimation destroys it without a null check.
        SetDescribe("", 0);


        // A fresh list is made, and OnLoadParticle drops any load that finds it null.
        particleList = new List<GameObject>();
        
         LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("chongWu_zuoQi_zhanShi_ALLobj", "sceneEffect"), OnLoadAnimation);

        if (SettingData.getInstance().VoData.IsSound_Effect)
        {
            AudioManager.muteAllMusic();
            AudioManager.play("SpiritBeastAnimation");
            AudioUtil.isAllMute = true;
        }
    }

    /// <summary>
    /// 完成动画
    /// </summary>
    private void FinishAnimation()
    {
        isFinish = true;

        // Both pending timers are removed, so a skip leaves no later step to run after cleanup.
        FrameTimerManager.getInstance().remove(AddCallBack);
        FrameTimerManager.getInstance().remove(PlayNextAnimation);

        // Same condition as the mute in StartAnimation, so music is restored only where it was
        // muted.
        if (SettingData.getInstance().VoData.IsSound_Effect)
        {
            AudioUtil.isAllMute = false;
            AudioManager.playAllMusic();
            AudioManager.stop(UrlManager.GetAudioPath("SpiritBeastAnimation"));
        }

        GameObject.Destroy(describe.gameObject);
        describe = null;

        if (mountName != null)
        {
            GameObject.Destroy(mountName.gameObject);
            mountName = null;
        }

        if (mountObj != null)
        {
            GameObject.Destroy(mountObj);
            mountObj = null;
        }

        if (particleList != null)
        {
            GameObject go;
            int i = particleList.Count;
            for (int q = 0; q < i; q++)
            {
                go = particleList[q];
                // Each particle was named after its asset in OnLoadParticle, so its name rebuilds
                // the resource path to release.
                particleName = go.name;
                GameObject.Destroy(go);
                LoadManager.getInstance().removeResource(UrlManager.ModelPath(particleName, "sceneEffect"));
                go = null;
            }
            particleList.Clear();
            particleList = null;
        }

		GameObject.Destroy(overBtn.gameObject);
        overBtn = null;

        // ClearDescribe was added through getTimer, so it is removed there; otherwise it could
        // fire after describe is destroyed.
        FrameTimerManager.getTimer().remove(ClearDescribe);

        GameObject.Destroy(animationEffect);
        animationEffect = null;

        GameWorld.main_camera.enabled = true;
		uiAnchor.transform.localPosition = Vector3.zero;

        //移除资源的缓存
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("petegg", "mounts"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("chongWu_zuoQi_zhanShi_ALLobj", "sceneEffect"));
    }

    private void ShowMountName()
    {
        if (mountName == null)
        {
            mountName = UICreate.createLabel(uiAnchor.transform.parent.gameObject, "", 0, 0, 100, 30, 20);
            mountName.name = "mountName";
            mountName.fontSize = 60;
            mountName.pivot = UIWidget.Pivot.Left;
            mountName.overflowMethod = UILabel.Overflow.ResizeHeight;
            mountName.spacingY = 17;
            mountName.effectStyle = UILabel.Effect.Outline;
            mountName.SetDimensions(100, 100);
            mountName.transform.localPosition = new Vector3(-450, 38, 0);


            mountName.applyGradient = true;
            // RGB 105, 90, 39 scaled to the 0 to 1 range Color expects.
            mountName.gradientBottom = new Color(105 / 255.0f, 90 / 255.0f, 39 / 255.0f);
        }
        // Looked up as "<mountID>.name", for example "4.name" after an evolution from 3.
        mountName.text = JsonUtil.getString(config, mountID + ".name");
    }

    private void SetDescribe(string content, int stayTime)
    {
        // Built once and then reused; later calls only change the text.
        if (describe == null)
        {
            describe = UICreate.createLabel(uiAnchor.transform.parent.gameObject, "", 0, 0, 100, 30, 20);
            describe.name = "describe";
            describe.fontSize = 25;
            describe.pivot = UIWidget.Pivot.Left;
            describe.overflowMethod = UILabel.Overflow.ResizeHeight;
            describe.effectStyle = UILabel.Effect.Outline;
            describe.SetDimensions(585, 100);
            describe.transform.localPosition = new Vector3(-292, -250, 0);


        }
        describe.text = content;
        // A positive time clears the text after that many frames; 0 leaves it shown.
        if (stayTime > 0) FrameTimerManager.getTimer().add(stayTime, 1, ClearDescribe);

    }

    private void OverEvolutionAnimation(GameObject go)
    {
        // Delay 0 runs FINISH at once and cancels pending steps.
        PlayAnimaton(AnimationStep.FINISH);
    }

    /// <summary>
    /// 清除文字描述
    /// </summary>
    private void ClearDescribe()
    {
        describe.text = "";
    }
    


    /// <summary>
    /// 加载动画
    /// </summary>
    /// <param name="param">Param.</param>
    private void OnLoadAnimation(LoadParam param)
    {
        if (animationEffect != null)
        {
            UnityEngine.Object.Destroy(animationEffect);
            animationEffect = null;
        }

        // Replaces any earlier effect, such as the one from Show, with the loaded scene effect.
        animationEffect = UnityEngine.Object.Instantiate(param.assetbundle.Load("chongWu_zuoQi_zhanShi_ALLobj")) as GameObject;
        if (animationEffect == null) return;

        animationEffect.transform.parent = null;
        // Placed at z=8000, far from the game world, and rendered by the camera inside it.
        animationEffect.transform.position = new Vector3(0, 0, 8000);
        animationEffect.transform.localEulerAngles = Vector3.zero;
        animationEffect.transform.localScale = Vector3.one;

		Transform camera = animationEffect.transform.Find("camMove02/Point002/camSping/Main Camera");
		// Unity warns when more than one AudioListener is active, so the embedded camera's
		// listener is removed.
		UnityEngine.Object.Destroy(camera.GetComponent<AudioListener>());

        if (animationType == 1)
        {
            LoadParticle("chongWu_jingLing");
        }
        else
        {
            LoadMount(mountID);
        }

        PlayAnimaton(AnimationStep.RUN, 6);

        // The bundle is released after the instance is made, since only the instance is needed.
        LoadManager.getInstance().removeResource(param.url);
    }

    /// <summary>
    /// 加载灵兽
    /// </summary>
    /// <param name="id">Identifier.</param>
    private void LoadMount(string id)
    {
        if (mountObj != null)
        {
			// The previous model and its bundle are removed before lastMountID is overwritten;
			// after that the old path can no longer be built.
			UnityEngine.Object.Destroy(mountObj);
            mountObj = null;
			
			LoadManager.getInstance().removeResource(UrlManager.ModelPath(lastMountID, "mounts"));
        }

        lastMountID = id;

         LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(lastMountID, "mounts"), OnLoadMount);

    }

    /// <summary>
    /// 加载灵兽
    /// </summary>
    /// <param name="param">Param.</param>
    private void OnLoadMount(LoadParam param)
    {
        // A load that lands after FINISH, or with no effect to attach to, is not instantiated.
        if (isFinish || animationEffect == null)
        {
            return;
        }

        mountObj = UnityEngine.Object.Instantiate(param.assetbundle.Load(lastMountID, typeof(GameObject))) as GameObject;


        Transform parent = animationEffect.transform.Find("chongWu_zuoQi_taizi01/T1Motion/tai zi1/AnimalMotionGRP");
        if (mountObj != null)
        {
            mountObj.transform.parent = parent;
            mountObj.transform.localPosition = Vector3.zero;
            mountObj.transform.localEulerAngles = new Vector3(0, 0, -4);
            // The egg asset is scaled 350 times and other mounts keep scale 1.
            mountObj.transform.localScale = Vector3.one * (lastMountID.Equals("petegg") ? 350 : 1);
            if (mountObj.GetComponent<Animator>() != null)
            {
                mountObj.GetComponent<Animator>().SetInteger("action", 0);
            }
        }  

        LoadManager.getInstance().removeResource(param.url);
    }

    /// <summary>
    /// 加载动画
    /// </summary>
    /// <param name="name">Name.</param>
    private void LoadParticle(string name)
    {
		particleName = name;
         LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(particleName, "sceneEffect"), OnLoadParticle);
    }

    /// <summary>
    /// 加载动画
    /// </summary>
    /// <param name="param">Param.</param>
    private void OnLoadParticle(LoadParam param)
    {
        // A load can finish after a skip or teardown. In that case the particle is dropped.
        if (isFinish || particleList == null || animationEffect == null)
        {
            LoadManager.getInstance().removeResource(param.url);
            return;
        }

        GameObject obj = UnityEngine.Object.Instantiate(param.assetbundle.Load(particleName)) as GameObject;
        particleList.Add(obj);

        if (particleName.Equals("chongWu_zuoQi_Ending"))
        {
            // The ending particle attaches under the effect's powerGRP/changeOBJ; other particles
            // sit unparented at z=8000 beside the effect.
            obj.transform.parent = animationEffect.transform.Find("powerGRP/changeOBJ");
            obj.transform.localPosition = Vector3.zero;
        }
        else
        {
            obj.transform.parent = null;
            obj.transform.localPosition = new Vector3(0, 0, 8000);
        }
        obj.name = particleName;

        obj.transform.localScale = Vector3.one;
        obj.transform.localEulerAngles = Vector3.zero;

        LoadManager.getInstance().removeResource(param.url);
    }

}
