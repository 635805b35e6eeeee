/*
 * Displays the 3D model on the ranking screen: either a player character with its strengthening
 * ring, or a loaded mount or pet. setPeopleModel and setMountOrPetModel each clear the previous
 * models through disposeAll. The mount path loads an asset bundle asynchronously and finishes in
 * loadMountComplete, which reads the asset name from currentModelCid. loadEffectComplete attaches
 * particle effects to bones of the loaded mount. A static instance points at the most recently
 * awakened panel.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 排行榜模型 90x152
/// </summary>
public class RankModelPanel : MonoBehaviour
{
    //人物模型管理
    RotationPlayer playerModel = null;

    UsData modelData;
    GameObject mountOrPetGo;
    GameObject effectGo;
    GameObject effectGo2;
    GameObject BodyModel;
    GameObject content;

    /// <summary>
    /// Set before each load and read by loadMountComplete as the asset name, so the callback always
    /// uses the id requested last.
    /// </summary>
    private string currentModelCid = "";
	private string bodyCid = "";
    UIEffect intensifyRing;

    /// <summary>
    /// Each Awake overwrites this field, so with several panels only the last one awakened can be
    /// reached through it.
    /// </summary>
    public static RankModelPanel instance;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// 设置人物
    /// </summary>
    /// <param name="showData"></param>
    public void setPeopleModel(UsData showData)
    {
        // Clears any mount and the previous character before the new one is built.
        disposeAll();

        content = UICreate.createGameObject(this.gameObject, 0, 0, 0);
        content.name = "guys";
        content.transform.localPosition = new Vector3(196, -270, 0);
        //人物
        modelData = showData;
        modelData.IsUI = true;
        playerModel = new RotationPlayer(gameObject, "", modelData);
        playerModel.setLocation(256, -442, -250);
        
        //灵压
        if (intensifyRing != null)
        {
            // disposeAll leaves the ring alone, so it is destroyed here before the level check
            // decides whether to make a new one.
            UnityEngine.Object.Destroy(intensifyRing.gameObject);
            intensifyRing = null;
        }
        // The effect name carries the level, so level 3 gives GUI_guanghuan3. No ring is made at
        // level 0, or when a child with that name already exists under root.
        string path = "GUI_guanghuan" + modelData.allIntensifyLvl;
        if (modelData.allIntensifyLvl > 0 && transform.FindChild("root/" + path) == null)
            intensifyRing = UICreate.createEffect(this.gameObject, UrlManager.ModelPath(path, "effects"), 255, -440, -200);
    }
    /// <summary>
    /// 设置宠物坐骑模型
    /// </summary>
    /// <param name="type">坐骑mounts，宠物pets</param>
    /// <param name="cid">模型id</param>
    public void setMountOrPetModel(string type, string cid)
    {
        // The current models are hidden first: an empty type or cid then returns before anything is
        // disposed or loaded, and a new mount or pet does not show the character's ring under it.
        bool invisible = string.IsNullOrEmpty(type) || string.IsNullOrEmpty(cid);
        SetModelVisible(false);

        if (invisible)
            return;

        disposeAll();
     
        string parmCid = cid;

        //宠物
        if (cid.StartsWith("7"))
        {
            // Ids that begin with 7 are pets, and their model id comes from the pet config key cid
            // + ".modelID". For example, cid 7001 reads "7001.modelID".
            parmCid = JsonUtil.getString(MountEvolutionConfig.getPetConfig(), cid + ".modelID");
        }

        currentModelCid = parmCid;

        // Loading is asynchronous; loadMountComplete builds the model when the bundle arrives.
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(parmCid, type), loadMountComplete, null, null, null, 2);
    }

    private void loadMountComplete(LoadParam param)
    {
        // The prefab inside the bundle is named after the model id.
        UnityEngine.Object asset = param.assetbundle.Load(currentModelCid, typeof(GameObject));

        // A mount still on screen, for example from an earlier load finishing first, is destroyed
        // before the new one replaces it.
        if (mountOrPetGo != null)
            GameObject.Destroy(mountOrPetGo);

        //显示坐骑模型
        mountOrPetGo = asset != null ? UnityEngine.Object.Instantiate(asset) as GameObject : null;

        // A missing asset gives no model, so an alert is shown and no model appears.
        if (mountOrPetGo == null)
        {
            OperateAlert.getInstance().show(LanUtil.getValue("100386"));
            return;
        }

        // Parenting to the panel makes the fixed local position below apply in the panel's space.
        mountOrPetGo.transform.parent = this.gameObject.transform;

        //缩小坐骑
        mountOrPetGo.transform.localScale = Vector3.one;
        mountOrPetGo.transform.localPosition = new Vector3(260, -445, -500);
        mountOrPetGo.transform.eulerAngles = new Vector3(10, -150, 0);

        //特殊处理
        if (currentModelCid == "600000010") //不死鸟
        {
            // This model enables the Animator on a named child and overrides the default position
            // and rotation set above.
            EnableAnima("", "zuoqi_100", true);
            mountOrPetGo.transform.localPosition = new Vector3(255, -556, -500);
            mountOrPetGo.transform.eulerAngles = new Vector3(22, 149, 2.5f);
        }
        //特殊处理
        if (currentModelCid == "600001001") //银狼
        {
            EnableAnima("", "zuoqi_110", true);
            mountOrPetGo.transform.localPosition = new Vector3(269, -545, -500);
            mountOrPetGo.transform.eulerAngles = new Vector3(0f, 150f, 0f);
        }

        // The bundle is released once the instance exists; the instance itself stays.
        LoadManager.getInstance().removeResource(param.url);
    }

    private void loadEffectComplete(LoadParam param)
    {
        string path;
        Transform point;
        // customParam is compared by object reference with each literal, so a branch runs only
        // when the same interned string instance was passed in.
        if (param.customParam == (object)"GUI_ZQ_yang_EF02")
        {
            // This is the head bone of the mount's skeleton. The effect is attached there with
            // unit scale, zero offset and a reduced particle scale.
            path = "root_renwu/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head";
            effectGo = GameObject.Instantiate(param.assetbundle.Load("GUI_ZQ_yang_EF02", typeof(GameObject))) as GameObject;
            // If the mount is gone or the bone is missing, the effect is still created but stays
            // unparented.
            if (mountOrPetGo != null && effectGo != null)
            {
                point = mountOrPetGo.transform.Find(path);
                if (point != null)
                {

                    effectGo.transform.parent = point;
                    effectGo.transform.localScale = Vector3.one;
                    effectGo.transform.localPosition = Vector3.zero;
                    effectGo.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
                    effectGo.AddComponent<ParticleScaler>().particleScale = 0.0031250f;  //等比缩放 20/6400(Screen.height代表原先屏幕高度，目的是做适配)
                    EffectUitl.resetShader(effectGo.transform);
                }
            }

        }
        else if (param.customParam == (object)"GUI_ZQ_xiongMao_EF01")
        {
            // This effect attaches to the mount's root instead of a bone.
            effectGo = GameObject.Instantiate(param.assetbundle.Load("GUI_ZQ_xiongMao_EF01", typeof(GameObject))) as GameObject;
            if (mountOrPetGo != null && effectGo != null)
            {
                point = mountOrPetGo.transform;
                if (point != null)
                {

                    effectGo.transform.parent = point;
                    effectGo.transform.localScale = Vector3.one;
                    effectGo.transform.localPosition = Vector3.zero;
                    effectGo.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
                    effectGo.AddComponent<ParticleScaler>().particleScale = 0.0031250f;  //等比缩放 20/6400(Screen.height代表原先屏幕高度，目的是做适配)
                    EffectUitl.resetShader(effectGo.transform);
                }
            }
        }
        else if (param.customParam == (object)"GUI_ZQ_xiong_EF01")
        {
            path = "root_renwu/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head";
            effectGo = GameObject.Instantiate(param.assetbundle.Load("GUI_ZQ_xiong_EF01", typeof(GameObject))) as GameObject;
            if (mountOrPetGo != null && effectGo != null)
            {
                point = mountOrPetGo.transform.Find(path);
                if (point != null)
                {

                    effectGo.transform.parent = point;
                    effectGo.transform.localScale = Vector3.one;
                    effectGo.transform.localPosition = Vector3.zero;
                    effectGo.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
                    effectGo.AddComponent<ParticleScaler>().particleScale = 0.0031250f;  //等比缩放 20/6400(Screen.height代表原先屏幕高度，目的是做适配)
                    EffectUitl.resetShader(effectGo.transform);
                }
            }
        }
        else if (param.customParam == (object)"GUI_ZQ_xiong_EF02")
        {
            // This effect goes on the mount_point001 bone and is held in effectGo2, so it does not
            // overwrite the effect in effectGo.
            path = "root_renwu/mount_point001";
            effectGo2 = GameObject.Instantiate(param.assetbundle.Load("GUI_ZQ_xiong_EF02", typeof(GameObject))) as GameObject;
            if (mountOrPetGo != null && effectGo2 != null)
            {
                point = mountOrPetGo.transform.Find(path);
                if (point != null)
                {

                    effectGo2.transform.parent = point;
                    effectGo2.transform.localScale = Vector3.one;
                    effectGo2.transform.localPosition = Vector3.zero;
                    effectGo2.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
                    effectGo2.AddComponent<ParticleScaler>().particleScale = 0.0031250f;  //等比缩放 20/6400(Screen.height代表原先屏幕高度，目的是做适配)
                    EffectUitl.resetShader(effectGo2.transform);
                }
            }

        }
    }


    public void SetModelPos_Z(int z)
    {
        if (mountOrPetGo != null)
        {
            // Only the depth changes; x and y stay where they were placed. The Animator's "action"
            // parameter is then reset to 0.
            mountOrPetGo.transform.localPosition = new Vector3(mountOrPetGo.transform.localPosition.x, mountOrPetGo.transform.localPosition.y, z);

            if (mountOrPetGo.GetComponent<Animator>() != null)
                mountOrPetGo.GetComponent<Animator>().SetInteger("action", 0);
        }
    }

    /// <summary>
    /// 设置模型是否可见
    /// </summary>
    /// <param name="visible"></param>
    public void SetModelVisible(bool visible)
    {

        // The character is toggled, through its content object, only once its avatar exists.
        if (playerModel != null && playerModel.avatar != null)
            playerModel.content.SetActive(visible);

        if (mountOrPetGo != null)
            mountOrPetGo.gameObject.SetActive(visible);

        if (intensifyRing != null)
            intensifyRing.gameObject.SetActive(visible);

    }

    private void EnableAnima(string point,string name,bool isEnabled)
    {
        Transform temp;
        if (point == "")
        {
            // Both branches search the mount's direct children by name; a missing child is
            // ignored.
            temp = mountOrPetGo.transform.FindChild(name);
        }
        else {
            temp = mountOrPetGo.transform.FindChild(name);
        }
        if (temp != null)
            temp.gameObject.GetComponent<Animator>().enabled = isEnabled;
    }


    /// <summary>
    /// Destroys the mount and the character container and calls destroy on the player model, but
    /// keeps the reference. intensifyRing is not touched, so setPeopleModel removes the ring
    /// itself.
    /// </summary>
    public void disposeAll()
    {
        if (mountOrPetGo != null)
        {
            GameObject.Destroy(mountOrPetGo);
            mountOrPetGo = null;
        }
        if (content != null)
        {
            GameObject.Destroy(content);
            content = null;
        }
        if (playerModel != null)
        {
            playerModel.destroy();
        }
    }
}
