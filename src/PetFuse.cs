/*
 * Runs a two-slot pet fusion panel: a main slot, a secondary slot, a progress bar and a fuse
 * button that setData enables only once both slots hold a pet. Pets come in through setData or
 * setFuseData, which fill slots, update the bar and position a marker effect along it. Pressing
 * the button sends "sFusePet" with combine_flag 1 and both pet IDs, and playEffect later runs a
 * two-step animation that clears the slots. Effect objects arrive through asynchronous LoadManager
 * callbacks, so they can still be null when other methods run. init builds the UI on its first
 * call, and dispose releases timers, loaded resources and effect objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Proto;
using UnityEngine;
using AssemblyCSharp;


/**
 * 宠物融合
 * **/

public class PetFuse : MonoBehaviour, ITabbed
{
    /// <summary>
    /// Panel that parents the slots, placeholders, bar, label and button, drawn at
    /// CutePetWindow.depth + 1.
    /// </summary>
    private GameObject content;
    /// <summary>
    /// Second panel, drawn three depth steps above content.
    /// </summary>
    private GameObject imgConteng;
    /// <summary>
    /// Main slot (id 1); its pet is sent as main_beast and its data drives the progress bar.
    /// </summary>
    public PetFuseItem fuseItem1;
    /// <summary>
    /// Secondary slot (id 2); its pet is sent as sub_beast and is only filled while
    /// isPetImageItemClicked is true.
    /// </summary>
    public PetFuseItem fuseItem2;

    //融合
    private CustomInlayButton fuseBtn;
    /// <summary>
    /// The two absorb-effect instances and the burst instance are destroyed and recreated on each
    /// playback so copies never pile up.
    /// </summary>
    private GameObject fuseEffectAni;
    private GameObject fuse1EffectAni;
    private GameObject baoEffectAni;
    /// <summary>
    /// True from the first fusion effect's load until theSecondStep runs; while it is set, setData
    /// suppresses the "both slots full" alert.
    /// </summary>
    private bool playingEffect = false;

    private UILabel destLabel;
    public ProgressBar growUpProgress;           //融合进度条

    /// <summary>
    /// Button effect, kept hidden except for the 0.8 s after ConfirmFuse.
    /// </summary>
    private GameObject rongHeEffectGo;  // 融合按钮特效
    /// <summary>
    /// Holds ten child groups of glowing points; lightUpRongHeMovers shows one of them based on
    /// progress.
    /// </summary>
    private GameObject rongHeEffectMotionGo;
    /// <summary>
    /// Marker moved along the progress bar in proportion to value / total.
    /// </summary>
    private GameObject progressLoadingUpGo;
    private GameObject chengzhangEffectGo;

    /// <summary>
    /// Kept as the loaded prefab, not an instance; it is cloned once per point when the movers are
    /// built.
    /// </summary>
    private UnityEngine.Object rongHeMoverEffectGo;


    /// <summary>
    /// Placeholder images shown while their slot is empty and hidden by setCall when a pet is
    /// placed.
    /// </summary>
    private UIAtlasSimpleBg mainpet;
    private UIAtlasSimpleBg fupet;

    /// <summary>
    /// Set by the constructor and cleared by dispose; when more than one component is constructed,
    /// the last one wins.
    /// </summary>
    public static PetFuse instance;

    //记录当前详情
    public PetDetailInfoVO petInfoVO;

    // Use this for initialization
    void Start()
    {
        // Fixed name so the panel object can be found by name.
        this.gameObject.name = "PetFuse";
        this.transform.localScale = Vector3.one;
    }
    /// <summary>
    /// Guards createUI so init builds the UI only on its first call.
    /// </summary>
    private bool isCreate = false;

    public PetFuse()
    {
        instance = this;
    }

    /// <summary>
    /// Sets the bar and moves the marker. The marker x is 3 + value / total × (bg.width − 7); for
    /// example, 30 of 120 with a 607-wide background gives 3 + 0.25 × 600 = 153.
    /// </summary>
    public void SetProgressData(int value, int total)
    {
        if (growUpProgress == null) return;

        growUpProgress.setMax(total);
        growUpProgress.setValue(value);
        growUpProgress.setText(value + "/" + total);

        // A zero total skips the marker to avoid dividing by zero, but the bar itself is still
        // updated.
        if (progressLoadingUpGo != null && total != 0)
        {
            progressLoadingUpGo.transform.localPosition = new Vector3(3 + value * 1.0f / total * (growUpProgress.bg.width - 7), 0, 0);
        }
    }



    /// <summary>
    /// Builds every widget under two panels, then starts the four effect loads; the button must
    /// exist first because two of those callbacks parent their effects to it.
    /// </summary>
    private void createUI()
    {

        content = UICreate.createGameObject(this.gameObject, 0, 0, 0);
        content.AddComponent<UIPanel>();
        content.GetComponent<UIPanel>().depth = CutePetWindow.depth + 1;
        content.transform.localPosition = new Vector3(0.0f, 10.6f, 0f);
        content.name = "PetFuseUI";


        imgConteng = UICreate.createGameObject(this.gameObject, 0, 0, 0);
        imgConteng.AddComponent<UIPanel>();
        imgConteng.GetComponent<UIPanel>().depth = CutePetWindow.depth + 4;
        imgConteng.transform.localPosition = new Vector3(0.0f, 0.0f, 0.1f);
        imgConteng.name = "PetFuseBg";


        // Both slots share setCall and removeCall, which tell them apart by the id set here.
        GameObject fuseItemObj1 = UICreate.createGameObject(content, 0, 0, 0);
        fuseItem1 = fuseItemObj1.AddComponent<PetFuseItem>();
        fuseItem1.transform.localScale = Vector3.one;
        fuseItem1.transform.localPosition = new Vector3(50, -40, -1);
        fuseItem1.id = 1;
        fuseItem1.setCall = new PetFuseItem.setCallBack(setCall);
        fuseItem1.removeCall = new PetFuseItem.removeCallBack(removeCall);


        GameObject fuseItemObj2 = UICreate.createGameObject(content, 0, 0, 0);
        fuseItem2 = fuseItemObj2.AddComponent<PetFuseItem>();
        fuseItem2.transform.localScale = Vector3.one;
        fuseItem2.transform.localPosition = new Vector3(470, -40, -1);
        fuseItem2.id = 2;
        fuseItem2.setCall = new PetFuseItem.setCallBack(setCall);
        fuseItem2.removeCall = new PetFuseItem.removeCallBack(removeCall);


        // Placeholder for the main slot, placed under slot 1's position.
        mainpet = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("pet",@"mainpet","uiatlas"), 0, 0, 176, 176);
        mainpet.setLocation(134, -204, 0);
        mainpet.setDepth(3);


        // Placeholder for the secondary slot, placed under slot 2's position.
        fupet = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("pet", @"fupet", "uiatlas"), 0, 0, 176, 176);
        fupet.setLocation(558, -204, 0);
        fupet.setDepth(3);

        

        // Starts with max 0 and no text until a main pet is placed.
        growUpProgress = UICreate.createProgressBar(content);
        growUpProgress.setLocation(2 * 12 + 24, -370);
        growUpProgress.styleName = "ProgressBarGreen";
        growUpProgress.setSize(600, 26);
        growUpProgress.setMax(0);
        growUpProgress.setValue(0);
        growUpProgress.setText("");
        growUpProgress.name = "growUpProgress";

        //融合 融合进度
        destLabel = UICreate.createYellowLabel(content, LanUtil.getValue("105422"), 0, 0, 100, 30, 20);
        destLabel.name = "destLabel";
        destLabel.depth = 1;
        destLabel.fontSize = 20;
        destLabel.transform.localPosition = new Vector3(30, -412, 0);
        destLabel.effectStyle = UILabel.Effect.None;

        // Starts disabled; setData enables it only when both slots are filled.
        fuseBtn = UICreate.createCustomInlayButton(content, "ronghe", "ronghe", "ronghe_gray", "ronghe_gray", 345, -160, fusehandler, "pet", true);
        fuseBtn.setSize(127, 128);
        fuseBtn.setEnable(false);
        fuseBtn.setDepth(1);

        // Each callback runs whenever its bundle finishes loading, in no guaranteed order.
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_rongHe", @"effects/petMount"), loadRongHeEffectComplete);//融合特效
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_rongHeMotion", @"effects/petMount"), loadRongHeMotionEffectComplete);//转圈的发光点
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_VIP_loadingUp", @"effects/vip"), progressLoadingUpComplete);//进度跳动点
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_rongHeMover", @"effects/petMount"), loadrongHeMoverEffectComplete);//发光点

        // Set after all widgets exist so a second init skips rebuilding them.
        isCreate = true;
    }
    /// <summary>
    /// Set by whichever of the motion and mover callbacks completes second, so the 100 point clones
    /// are built only once.
    /// </summary>
    bool isCreateRongHeMovers = false;
    bool isShowEffect = false;

    //选中
    private void setCall(int id)
    {
        // Called by a slot when a pet is placed in it; hides that slot's placeholder.
        if (id == 1)
        {
            mainpet.gameObject.SetActive(false);
        }
        if (id == 2)
        {
            fupet.gameObject.SetActive(false);
        }
    }
    //取消选中
    private void removeCall(int id)
    {
        // Called by a slot when it is emptied; shows its placeholder again.
        if (id == 1)
        {
            mainpet.gameObject.SetActive(true);
        }
        if (id == 2)
        {
            fupet.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// When the main pet's beastAbility is lower than the secondary pet's, a confirmation window
    /// runs ConfirmFuse on acceptance; otherwise fusion proceeds at once.
    /// </summary>
    private void fusehandler(GameObject go)
    {
        if (fuseItem1.currentVO.beastAbility < fuseItem2.currentVO.beastAbility)
        {
            MyAlert.getInstance().showWindow(LanUtil.getValue("110562"), ConfirmFuse);
        }
        else ConfirmFuse();
    }

    /// <summary>
    /// Plays the button effects and disables the button so a second press cannot resend the
    /// request.
    /// </summary>
    private void ConfirmFuse()
    {
        if (rongHeEffectGo != null)
        {
            rongHeEffectGo.SetActive(true);
        }

        if (chengzhangEffectGo != null)
        {
            chengzhangEffectGo.SetActive(true);
        }
        // Invoke looks the method up by its string name, so renaming delayStopEffects silently
        // breaks the hide.
        Invoke("delayStopEffects", 0.8f);

        fuseBtn.setEnable(false);
        Hashtable content = new Hashtable();
        content.Add("combine_flag", 1);
        content.Add("main_beast", fuseItem1.currentVO.petID);
        content.Add("sub_beast", fuseItem2.currentVO.petID);
        // combine_flag 1 marks this as the actual fusion request.
        AppFacade.getInstance().SendNotification("sFusePet", content);

        // Clears the static flag so later setData calls leave slot 2 alone until a pet image is
        // clicked again.
        isPetImageItemClicked = false;
    }

    /// <summary>
    /// Copies the server's progress into petInfoVO, which must already be set, then refreshes the
    /// bar and shows the marker with the same formula as SetProgressData.
    /// </summary>
    public void UpdateEggData(Proto51400525 data)
    {
        petInfoVO.conbine_value = data.conbine_value;
        petInfoVO.total_value = data.total_value;

        growUpProgress.setMax(data.total_value);
        growUpProgress.setValue(data.conbine_value);
        growUpProgress.setText(data.conbine_value + "/" + data.total_value);
        if(progressLoadingUpGo != null)
        {
            progressLoadingUpGo.gameObject.SetActive(true);
            progressLoadingUpGo.transform.localPosition = new Vector3(3 + data.conbine_value * 1.0f / data.total_value * (growUpProgress.bg.width - 7), 0, 0);
        }
    }

    //设置融合的数据
    public void setFuseData(PetDetailInfoVO vo)
    {
        // Puts vo in the main slot, empties the secondary slot and loads vo's progress into the
        // bar.
        petInfoVO = vo;
        fuseItem1.setData(vo);
        fuseItem2.resetData();
        growUpProgress.setMax(vo.total_value);
        growUpProgress.setValue(vo.conbine_value);
        growUpProgress.setText(vo.conbine_value + "/" + vo.total_value);

        // The progress tenth picks which point group to light; for example, 45 of 100 gives
        // (int)4.5 = 4, and a full 100 of 100 gives 10, which lightUpRongHeMovers clamps to 9.
        int lightIndex = (int)(1f * vo.conbine_value / vo.total_value * 10);

        // Any exception from lighting the points is ignored, so the selection reset below still
        // runs.
        try
        {
            lightUpRongHeMovers(lightIndex);
        }
        catch (Exception)
        {

        }
        MountAndPetDataCenter.currentSelectPet = 0;
        
    }

    /// <summary>
    /// 融合的动画
    /// </summary>
    public void playEffect()
    {
        // First step of the fusion animation: the button stays disabled and loadFuseEffectComplete
        // continues once the bundle loads.
        fuseBtn.setEnable(false);
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_chongwu_xishou", @"effects/petMount"), loadFuseEffectComplete);
    }

    /// <summary>
    /// Second step, called by the frame timer registered in loadFuseEffectComplete: empties both
    /// slots and loads the burst effect.
    /// </summary>
    private void theSecondStep()
    {
        fuseItem1.resetData();
        fuseItem2.resetData();
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_chongwu_baofa", @"effects/petMount"), loadBaoEffectComplete);
        playingEffect = false;
    }

    /// <summary>
    /// Replaces any earlier absorb instances with two new ones, placed over the left and right
    /// sides of the panel.
    /// </summary>
    private void loadFuseEffectComplete(LoadParam param)
    {
        if (fuseEffectAni != null)
        {
            UnityEngine.Object.Destroy(fuseEffectAni);
        }
        if (fuse1EffectAni != null)
        {
            UnityEngine.Object.Destroy(fuse1EffectAni);
        }
        fuseEffectAni = UnityEngine.Object.Instantiate(param.assetbundle.Load("GUI_chongwu_xishou", typeof(GameObject)), base.transform.localPosition, Quaternion.identity) as GameObject;
        fuse1EffectAni = UnityEngine.Object.Instantiate(param.assetbundle.Load("GUI_chongwu_xishou", typeof(GameObject)), base.transform.localPosition, Quaternion.identity) as GameObject;
        fuseEffectAni.transform.parent = base.transform;
        fuseEffectAni.transform.localScale = new Vector3(1f, 1f, 1f);
        fuseEffectAni.transform.localPosition = new Vector3(95, -78, -20);
		fuseEffectAni.transform.eulerAngles = new Vector3 (90, 0, 0);
        EffectUitl.resetShader(fuseEffectAni.transform);
        fuse1EffectAni.transform.parent = base.transform;
        fuse1EffectAni.transform.localScale = new Vector3(1f, 1f, 1f);
        fuse1EffectAni.transform.localPosition = new Vector3(275, -78, -20);
		fuse1EffectAni.transform.eulerAngles = new Vector3 (90, 0, 0);
        EffectUitl.resetShader(fuse1EffectAni.transform);
        // Marks the animation as running until theSecondStep clears it.
        playingEffect = true;
        // dispose removes this callback so the second step cannot run after the panel is gone.
        FrameTimerManager.getInstance("default").add(30, 1, theSecondStep);
        // The bundle is released once the instances exist; playEffect loads it again for each
        // fusion.
        LoadManager.getInstance().removeResource(param.url);
    }

    /// <summary>
    /// Shows the burst at x 458 and plays the "pet_merge" sound.
    /// </summary>
    private void loadBaoEffectComplete(LoadParam param)
    {
        if (baoEffectAni != null)
        {
            UnityEngine.Object.Destroy(baoEffectAni);
        }
        baoEffectAni = UnityEngine.Object.Instantiate(param.assetbundle.Load("GUI_chongwu_baofa", typeof(GameObject)), base.transform.localPosition, Quaternion.identity) as GameObject;
        baoEffectAni.transform.parent = base.transform;
        baoEffectAni.transform.localScale = new Vector3(1f, 1f, 1f);
        baoEffectAni.transform.localPosition = new Vector3(458, -78, -20);
		baoEffectAni.transform.eulerAngles = new Vector3 (90, 0, 0);
        EffectUitl.resetShader(baoEffectAni.transform);
        AudioManager.play("pet_merge",false);
        LoadManager.getInstance().removeResource(param.url);
    }

    /// <summary>
    /// 按钮特效转圈发光点
    /// </summary>
    /// <param name="param"></param>
    private void loadRongHeMotionEffectComplete(LoadParam param)
    {
        // Parents the motion effect to the button, so the button must not have been disposed
        // before this load completes.
        rongHeEffectMotionGo = UnityEngine.Object.Instantiate(param.assetbundle.Load("GUI_rongHeMotion", typeof(GameObject))) as GameObject;
        rongHeEffectMotionGo.transform.parent = fuseBtn.transform;
        rongHeEffectMotionGo.transform.localScale = Vector3.one;
        rongHeEffectMotionGo.transform.localPosition = Vector3.zero;
        rongHeEffectMotionGo.transform.eulerAngles = Vector3.zero;

        GameObject effect = null;
        // Builds the point clones here only when the mover prefab has already loaded; otherwise
        // loadrongHeMoverEffectComplete builds them.
        if (!isCreateRongHeMovers && rongHeMoverEffectGo != null)
        {
            isCreateRongHeMovers = true;
            for (int i = 0; i < 10; i++)
            {
                // Child names follow from i; for example, i = 0 gives "move01_10" and i = 9 gives
                // "move91_100".
                string mover = "move" + i + "1_" + (i + 1) + "0";
                Transform go = rongHeEffectMotionGo.transform.Find(mover);
                if (go != null)
                {
                    go.gameObject.SetActive(false);
                    // Each group gets one clone under each child "m0" to "m9", so ten groups give
                    // up to 100 clones.
                    for (int j = 0; j < 10; j++)
                    {
                        Transform posTrans = go.Find("m" + j);
                        effect = UnityEngine.Object.Instantiate(rongHeMoverEffectGo) as GameObject;
                        effect.transform.parent = posTrans;
                        effect.transform.localScale = Vector3.one;
                        effect.transform.localPosition = Vector3.zero;
                        effect.transform.eulerAngles = new Vector3(90, 0, 0);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Called 1.5 s after lightUpRongHeMovers to hide the whole motion effect again.
    /// </summary>
    private void delayStopRongHeMover()
    {
        if (rongHeEffectMotionGo != null)
            rongHeEffectMotionGo.SetActive(false);
    }

    /// <summary>
    /// 点亮转圈发光点
    /// </summary>
    /// <param name="index"></param>
    private void lightUpRongHeMovers(int index)
    {
        // Does nothing until the motion effect has loaded.
        if (rongHeEffectMotionGo == null)
            return;

        // Clamps the index to the ten groups, 0 to 9.
        if (index < 0)
            index = 0;

        if (index > 9)
            index = 9;

        // Only the group at index is shown; for example, index 4 shows "move41_50" and hides the
        // other nine.
        for (int i = 0; i < 10; i++)
        {
            string mover = "move" + i + "1_" + (i + 1) + "0";
            Transform go = rongHeEffectMotionGo.transform.Find(mover);
            if (i == index)
                go.gameObject.SetActive(true);
            else
                go.gameObject.SetActive(false);
        }
        rongHeEffectMotionGo.SetActive(true);
        // Like the other delayed hides, this resolves its target by string name.
        Invoke("delayStopRongHeMover", 1.5f);
    }

    /// <summary>
    /// Keeps the mover prefab and, when the motion effect loaded first, builds the same point
    /// clones as loadRongHeMotionEffectComplete.
    /// </summary>
    private void loadrongHeMoverEffectComplete(LoadParam param)
    {
        rongHeMoverEffectGo = param.assetbundle.Load("GUI_rongHeMover", typeof(GameObject));
        GameObject effect = null;
        if (!isCreateRongHeMovers && rongHeEffectMotionGo != null)
        {
            isCreateRongHeMovers = true;
            for (int i = 0; i < 10; i++)
            {
                string mover = "move" + i + "1_" + (i + 1) + "0";
                Transform go = rongHeEffectMotionGo.transform.Find(mover);
                if (go != null)
                {
                    go.gameObject.SetActive(false);
                    for (int j = 0; j < 10; j++)
                    {
                        Transform posTrans = go.Find("m" + j);
                        effect = UnityEngine.Object.Instantiate(rongHeMoverEffectGo) as GameObject;
                        effect.transform.parent = posTrans;
                        effect.transform.localScale = Vector3.one;
                        effect.transform.localPosition = Vector3.zero;
                        effect.transform.eulerAngles = new Vector3(90, 0, 0);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 融合按钮特效
    /// </summary>
    /// <param name="param"></param>
    private void loadRongHeEffectComplete(LoadParam param)
    {
        // Button effect starts hidden; ConfirmFuse shows it and delayStopEffects hides it.
        rongHeEffectGo = UnityEngine.Object.Instantiate(param.assetbundle.Load("GUI_rongHe", typeof(GameObject))) as GameObject;
        rongHeEffectGo.transform.parent = fuseBtn.transform;
        rongHeEffectGo.transform.localScale = Vector3.one;
        rongHeEffectGo.transform.localPosition = Vector3.zero;
        rongHeEffectGo.transform.eulerAngles = new Vector3(90, 0, 0);
        rongHeEffectGo.SetActive(false);
    }

    /// <summary>
    /// 进度跳动特效
    /// </summary>
    /// <param name="param"></param>
    private void progressLoadingUpComplete(LoadParam param)
    {
        // Parents the marker to the bar and places it from the bar's current value and background
        // width.
        progressLoadingUpGo = UnityEngine.Object.Instantiate(param.assetbundle.Load("GUI_VIP_loadingUp", typeof(GameObject))) as GameObject;
        progressLoadingUpGo.transform.parent = growUpProgress.transform;
        progressLoadingUpGo.transform.localScale = Vector3.one;
        progressLoadingUpGo.transform.eulerAngles = new Vector3(45, 180, 180);
        if (growUpProgress.bg != null)
            progressLoadingUpGo.transform.localPosition = new Vector3(3 + growUpProgress.value * (growUpProgress.bg.width - 3 - 4), 0, 0);
    }
    /// <summary>
    /// 融合到了一定时间宠物成长
    /// </summary>
    /// <param name="param"></param>
    private void loadChengZhangComplete(LoadParam param)
    {
        // Places this effect at x 295 on the bar and keeps it hidden until ConfirmFuse shows it.
        chengzhangEffectGo = UnityEngine.Object.Instantiate(param.assetbundle.Load("GUI_CW_chengZhang", typeof(GameObject))) as GameObject;
        chengzhangEffectGo.transform.parent = growUpProgress.transform;
        chengzhangEffectGo.transform.localScale = Vector3.one;
        chengzhangEffectGo.transform.eulerAngles = new Vector3(45, 180, 180);
        chengzhangEffectGo.transform.localPosition = new Vector3(295, 0, 0);
        chengzhangEffectGo.SetActive(false);
    }

    /// <summary>
    /// Runs 0.8 s after ConfirmFuse and hides both effects that ConfirmFuse showed.
    /// </summary>
    private void delayStopEffects()
    {
        if (chengzhangEffectGo != null)
            chengzhangEffectGo.SetActive(false);
        if (rongHeEffectGo != null)
            rongHeEffectGo.SetActive(false);
    }

    /// <summary>
    /// 重置融合数据
    /// </summary>
    public void resetFuseData()
    {
        // Always disables the button, but clears the bar only when the main slot is empty.
        fuseBtn.setEnable(false);
        if (!fuseItem1.isHaveValue)
        {
            growUpProgress.setMax(0);
            growUpProgress.setValue(0);
            growUpProgress.setText("");
        }
    }

    /// <summary>
    /// Toggles the marker only when it has loaded.
    /// </summary>
    public void SetEffectActive(bool isShow)
    {
        if (progressLoadingUpGo != null)
            progressLoadingUpGo.gameObject.SetActive(isShow);
    }

    /// <summary>
    /// Main entry when a pet is chosen. The branches are: both slots full, choosing the main pet
    /// again, choosing the secondary pet again, or filling an empty slot.
    /// </summary>
    public void setData(PetDetailInfoVO vo)
    {
        // Stored before the null check, so petInfoVO updates even before the slots exist.
        petInfoVO = vo;
        if (fuseItem1 == null || fuseItem2 == null) return;

        // Both slots are full, so nothing changes; the alert is skipped while the fusion animation
        // runs.
        if (fuseItem1.isHaveValue && fuseItem2.isHaveValue)
        {
            if (!playingEffect) OperateAlert.getInstance().show(LanUtil.getValue("105489"));
        }
        else if (fuseItem1.isHaveValue && vo.petID == fuseItem1.currentVO.petID)
        {
            // Choosing the main pet again empties slot 1 and the bar; slot 2 is already empty
            // here, since the first branch did not match.
            fuseItem1.resetData();
            fuseBtn.setEnable(false);
            growUpProgress.setMax(0);
            growUpProgress.setValue(0);
            growUpProgress.setText("");
        }
        else if (fuseItem2.isHaveValue && vo.petID == fuseItem2.currentVO.petID)
        {
            // Choosing the pet already in slot 2 only shows an alert.
            OperateAlert.getInstance().show(LanUtil.getValue("105491"));
        }
        else
        {
            // The main slot is filled first; the secondary slot is filled only when the main slot
            // is already taken.
            if (!fuseItem1.isHaveValue)
            {
                fuseItem1.setData(vo);
                growUpProgress.setMax(vo.total_value);
                growUpProgress.setValue(vo.conbine_value);
                growUpProgress.setText(vo.conbine_value + "/" + vo.total_value);
                // A zero total skips the marker to avoid dividing by zero.
                if (progressLoadingUpGo != null && vo.total_value != 0)
                {
                    isShowEffect = true;
                    progressLoadingUpGo.gameObject.SetActive(true);
                    progressLoadingUpGo.transform.localPosition = new Vector3(3 + vo.conbine_value * 1.0f / vo.total_value * (growUpProgress.bg.width - 7), 0, 0);
                }
            }
            else
            {
                // Slot 2 takes vo only when the choice came from a pet image click; otherwise vo
                // is ignored.
                if (isPetImageItemClicked)
                {
                    // Pets with actionState 1 or is_guard 1 are rejected with an alert and are
                    // never placed in slot 2.
                    if (vo.actionState == 1)
                    {
                        OperateAlert.getInstance().show(LanUtil.getValue(110802));
                        return;
                    }
                    if (vo.is_guard == 1)
                    {
                        OperateAlert.getInstance().show(LanUtil.getValue(110803));
                        return;
                    }

                    fuseItem2.setData(vo);
                }
                
            }

            // Re-checked after filling, so the button reflects the new state of both slots.
            if (fuseItem1.isHaveValue && fuseItem2.isHaveValue)
            {
                fuseBtn.setEnable(true);
                Hashtable content = new Hashtable();
                content.Add("combine_flag", 0);
                content.Add("main_beast", fuseItem1.currentVO.petID);
                content.Add("sub_beast", fuseItem2.currentVO.petID);
                CheckNewbie();
            }
            else
            {
                fuseBtn.setEnable(false);
            }
        }
    }

    /// <summary>
    /// If a guide is in progress, points it at the fuse button and ends the guide when that step
    /// completes.
    /// </summary>
    private void CheckNewbie()
    {
        if (NewBieUtil.IsGuiding())
        {
            NewBieUtil.ShowGuiding(fuseBtn, NewBieUtil.GuideOver);
        }
    }



    /// <summary>
    /// Destroys leftover fusion effects, empties the slots and bar, builds the UI on the first call
    /// and then preselects a pet.
    /// </summary>
    public void init()
    {
        if (fuseEffectAni != null)
        {
            UnityEngine.Object.Destroy(fuseEffectAni);
        }
        if (fuse1EffectAni != null)
        {
            UnityEngine.Object.Destroy(fuse1EffectAni);
        }
        if (baoEffectAni != null)
        {
            UnityEngine.Object.Destroy(baoEffectAni);
        }
        // fuseItem1 is null on the first call because createUI has not run yet.
        if (fuseItem1 != null)
        {
            fuseItem1.resetData();
            fuseItem2.resetData();

            if (growUpProgress != null)
            {
                growUpProgress.setMax(0);
                growUpProgress.setValue(0);
                growUpProgress.setText("");
            }
        }
        if (!isCreate)
        {
            createUI();
        }
        resetFuseData();

        // Picks the first pet, in dictionary enumeration order, whose action_state is 1; 0 means
        // none was found and nothing is preselected.
        long preShowId = 0;
        if (MountAndPetDataCenter._petDetailInfoDic == null) return;
        foreach (ProtoBaseBeastInfo vo in MountAndPetDataCenter._petDetailInfoDic.Values)
        {
            if (vo.action_state == 1)
            {
                preShowId = vo.beast_id;
                break;
            }
        }

        if (preShowId != 0)
        {
            // The selection is stored before the notification is sent.
            MountAndPetDataCenter.currentSelectPet = preShowId;
            AppFacade.getInstance().SendNotification("sGetPetInfo");
            ShowSelect(preShowId);
        }
    }

    /// <summary>
    /// Shows the shade on the list cell whose beast_id matches id and hides it on every other cell.
    /// </summary>
    private void ShowSelect(long id)
    {
        List<ListCell> cells = PetsPanel.instance.petListPanel.dragList.getTileList.cellList;
        for (int i = 0; i < cells.Count; i++)
        {
            PetImageItem cell = cells[i] as PetImageItem;
            if (cell.itemVO.beast_id == id)
                cell.shadeSprite.gameObject.SetActive(true);
            else
                cell.shadeSprite.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 是否播放特效
    /// </summary>
    /// <param name="isShow"></param>
    public void EnableEffect(bool isShow)
    {
        // Shows or hides the progress marker directly.
        progressLoadingUpGo.gameObject.SetActive(isShow);
    }

    /// <summary>
    /// Clears the static instance and the pending second step first, so no timer or lookup reaches
    /// a disposed panel.
    /// </summary>
    public void dispose()
    {
        instance = null;
        FrameTimerManager.getInstance("default").remove(theSecondStep);
        // Ends the guide only if the "PetFuse" guide is the one running.
        if (NewBieUtil.IsGuiding("PetFuse")) NewBieUtil.GuideOver();
        if (fuseItem1 != null)
        {
            fuseItem1.dispose();
            fuseItem2.dispose();
        }

        // UnityEngine.Object's bool test is false for destroyed objects as well as null ones.
        if (baoEffectAni)
        {
            baoEffectAni.SetActive(false);
        }
        if (fuse1EffectAni)
        {
            fuse1EffectAni.SetActive(false);
            fuseEffectAni.SetActive(false);
        }



        // Releases the cached bundle for every effect path this class loads.
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_chongwu_xishou", @"effects/petMount"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_chongwu_baofa", @"effects/petMount"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_rongHe", @"effects/petMount"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_rongHeMotion", @"effects/petMount"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_VIP_loadingUp", @"effects/vip"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_CW_chengZhang", @"effects/petMount"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_rongHeMover", @"effects/petMount"));

        // Each reference is nulled after Destroy so later null checks skip it.
        if (fuseEffectAni != null)
        {
            UnityEngine.Object.Destroy(fuseEffectAni);
            fuseEffectAni = null;
        }
        if (fuse1EffectAni != null)
        {
            UnityEngine.Object.Destroy(fuse1EffectAni);
            fuse1EffectAni = null;
        }
        if (baoEffectAni != null)
        {
            UnityEngine.Object.Destroy(baoEffectAni);
            baoEffectAni = null;
        }
        if (rongHeEffectMotionGo != null)
        {
            UnityEngine.Object.Destroy(rongHeEffectMotionGo);
            rongHeEffectMotionGo = null;
        }
        if (chengzhangEffectGo != null)
        {
            UnityEngine.Object.Destroy(chengzhangEffectGo);
            chengzhangEffectGo = null;
        }
        if (progressLoadingUpGo != null)
        {
            UnityEngine.Object.Destroy(progressLoadingUpGo);
            progressLoadingUpGo = null;
        }
        if (rongHeEffectGo != null)
        {
            UnityEngine.Object.Destroy(rongHeEffectGo);
            rongHeEffectGo = null;
        }
        // The button is disposed last, after the effects parented to it have been destroyed.
        if (fuseBtn != null)
        {
            fuseBtn.dispose();
            fuseBtn = null;
        }
    }

    public bool isCreated()
    {
        return true;
    }

    public string getTitle()
    {
        // Localized tab title looked up by key.
        return LanUtil.getValue("105423");
    }

    public string getEnglishTitle()
    {
        // Fixed title, matching the name Start gives the object.
        return "PetFuse";
    }

    /**是否在融合页面点击来的**/
    public static bool isPetImageItemClicked = false;
}
