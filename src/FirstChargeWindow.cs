/*
 * Shows the first-charge reward window: a fixed-size panel with a claim button, a charge button,
 * six reward slots, and a weapon model and a wing model. OnStart builds the UI, registers
 * FirstChargeMediator and requests the reward info. SetData later fills the slots and enables or
 * greys the claim button from the returned Hashtable. Both models load asynchronously, and once
 * the weapon arrives a per-frame callback lets touch or mouse drags rotate it. effectList gathers
 * the effect and model objects so setEffectActive can hide or show them together, and destroy
 * undoes the registrations.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using AssemblyCSharp;
using Proto;

public class FirstChargeWindow : Window
{
    private FirstChargeMediator mediator;

    private UIAtlasSimpleBg bg;
    private CustomInlayButton chargeBtn;
    private CustomInlayButton getBtn;

    /// <summary>
    /// Holds the body last passed to SetData so that reSetData can replay it when the button was
    /// not ready yet.
    /// </summary>
    private Hashtable data;

    public static FirstChargeWindow instance;

    private GameObject weapon;
    private GameObject wing;


    private List<ToolImage> imageArr;

    private UIEffect tableEffect;

    List<ProtoItem> itemList;
    private List<string> weaponEffectRootList = new List<string>() { "GUI_ZS_SC", "GUI_FS_SC", "GUI_CK_SC" };
    /// <summary>
    /// Child names under the wing model that LoadWingComplete switches off when they are present.
    /// </summary>
    private List<string> wingHideEffectList = new List<string>() { "tx03", "tx04", "tx07" };
    private string weaponEffectRoot;

    private EquipVO equip;
    /// <summary>
    /// Model names inside the role bundle, indexed by career minus one; career 2 picks
    /// weapon_20004.
    /// </summary>
    private List<string> weaponList = new List<string>() { "weapon_10004", "weapon_20004", "weapon_30004" };
    /// <summary>
    /// Every effect or model GameObject that setEffectActive toggles. InitUI, both load callbacks
    /// and SetData fill it.
    /// </summary>
    private List<GameObject> effectList = new List<GameObject>();

    /// <summary>
    /// imageArr is created before InitUI because InitUI appends the six slots to it. The mediator
    /// is registered before the info request is sent.
    /// </summary>
    protected override void OnStart()
    {
        this.setSize(1003, 561);

        imageArr = new List<ToolImage>();

        InitUI();
    
        mediator = new FirstChargeMediator(this);
        AppFacade.getInstance().RegisterMediator(mediator);
        AppFacade.getInstance().SendNotification("sGetChargeInfo");
        
    }
    /// <summary>
    /// Runs after OnStart. It reuses the base title label and closeBg as a title banner centred at
    /// half the window width w.
    /// </summary>
    protected override void OnLaterStart()
    {
        base.OnLaterStart();
        this.pTitleLable.text = "首充活动";
        this.pTitleLable.transform.localPosition = new Vector3(497, 3, 0);


        closeBg.gameObject.SetActive(true);
        closeBg.spriteName = "title";
        closeBg.MakePixelPerfect();
        closeBg.transform.localPosition = new Vector3(w / 2, 5);
    }
    void InitUI()
    {

        // The static instance is set here and cleared in destroy.
        instance = this;

        setBGStyle("defaultBaseboard2");

        // The base close button is hidden; the custom closeButton created below calls onClose in
        // its place.
        this.closeBtn.gameObject.SetActive(false);
        #region 内容

        bg = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("firstCharge", "bg", "uiatlas"), 500, -235);

        UICreate.createCustomInlayButton(content, "closeBtn", "closeButton", "closeButton", "closeButton", 990, 39, onClose, "firstCharge",false).depth = 2;
        
        getBtn = UICreate.createCustomInlayButton(content, "getBtn", "chargeBtn", "chargeBtn", "chargeBtn", 409, -434, OnGetClick, "firstCharge",true);
        getBtn.depth = 1;

        // Both button labels share the same outline colour and gradient. SetData strips or
        // restores that styling to match the claim state.
        UILabel yystxLabel = UICreate.createNormalLabel(getBtn.gameObject, LanUtil.getValue(100105), -47, 11, 100, 30);
        yystxLabel.depth = 2;
        yystxLabel.fontSize = 24;
        yystxLabel.effectStyle = UILabel.Effect.Outline;
        yystxLabel.effectColor = new Color32(132, 45, 14, 255);
        yystxLabel.applyGradient = true;
        yystxLabel.gradientBottom =new Color32(251, 221, 56, 255);

        chargeBtn = UICreate.createCustomInlayButton(content, "chargeBtn", "chargeBtn", "chargeBtn", "chargeBtn", 591, -434, OnChargeClick, "firstCharge", true);
        chargeBtn.depth = 1;

        yystxLabel = UICreate.createNormalLabel(chargeBtn.gameObject, LanUtil.getValue(100905), -26, 11, 100, 30);
        yystxLabel.depth = 2;
 
        yystxLabel.fontSize = 24;
        yystxLabel.effectStyle = UILabel.Effect.Outline;
        yystxLabel.effectColor = new Color32(132, 45, 14, 255);
        yystxLabel.applyGradient = true;
        yystxLabel.gradientBottom = new Color32(251, 221, 56, 255);

        #endregion


        #region 武器区域
      
        GameObject imageArrLayer = UICreate.createGameObject(content, 506.8f, -201.8f, 0);
        imageArrLayer.name = "itemList";
        string baseName = "equipImage";
        // Six slots are laid out in two rows of three, 105 apart across and 87 down. For i = 4,
        // i%3 = 1 and i/3 = 1, which gives (-15, -126).
        for (int i = 0; i < 6; i++)
        {
            string cName = LanUtil.StringProfile(baseName, i.ToString());
            #region 创建背包图片
            GameObject _groundImage = UICreate.createGameObject(imageArrLayer, 0, 0, 0);
            ToolImage _image;
            // Slot 0 gets an EquipImage because SetData puts an EquipVO there; the other slots
            // take ToolVO values.
            if (i == 0)//武器特殊处理
            {
                _image = _groundImage.AddComponent<EquipImage>();
                _image.name = cName;
            }
            else
            {
                _image = _groundImage.AddComponent<ToolImage>();
                _image.name = cName; 
            }

            _image.setLocation(-120+(i%3)*105, -39-(i/3)*87, -1);

            _image.setPackImageDepth(5);
            _image.setSize(PackUtil.packImageWidth,PackUtil.packImageHeight);
            _image.cellType = CellType.Cell_Prop;

            imageArr.Add(_image);
            #endregion
        }
        #endregion

        // Two identical table effects are placed at x 173 and 820, and both are added to
        // effectList.
        tableEffect = UICreate.createEffect(content, UrlManager.ModelPath("GUI_shouChong", "effects/weaponEffect"), 173, -397, 0, null);
        effectList.Add(tableEffect.gameObject);

        tableEffect = UICreate.createEffect(content, UrlManager.ModelPath("GUI_shouChong", "effects/weaponEffect"), 820, -397, 0, null);
        effectList.Add(tableEffect.gameObject);

        // The role bundle name is "u" followed by the career number. Each bundle is handled in its
        // own completion callback.
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("u"+PlayerData.getInstance().data.career , "roles"), LoadWeaponComplete, null, null, null, 2);
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("chibang5", "roles"), LoadWingComplete, null, null, null, 2);
    }
    /// <summary>
    /// Wraps the wing in a holder under the window root and turns it 180 degrees about Y. It hides
    /// the effect children named in wingHideEffectList and skips any the model lacks.
    /// </summary>
    void LoadWingComplete(LoadParam param)
    {
        GameObject wingObj = UICreate.createGameObject(gameObject,0,0,0);
        wingObj.name = "wingModel";
        wingObj.AddComponent<UILabel>();

        AssetBundle loadAsset = param.assetbundle;
        //初始化模型
        this.wing = (GameObject)GameObject.Instantiate(loadAsset.Load("chibang5", typeof(GameObject)));

        this.wing.transform.parent = wingObj.transform;
        this.wing.transform.localScale = Vector3.one;
        this.wing.transform.localPosition = new Vector3(826, -370, -200);
        this.wing.transform.localEulerAngles = new Vector3(0, 180);
        effectList.Add(wing);

        for (int i = 0; i < wingHideEffectList.Count; i++)
        {
            Transform effectTm = this.wing.transform.Find(wingHideEffectList[i]);
            if (effectTm != null) effectTm.gameObject.SetActive(false);
        }

        EffectUitl.resetShader(wing.transform);
    }
    /// <summary>
    /// Instantiates the weapon for the player's career inside a holder named weaponModel.
    /// RayControl matches that exact name, so renaming the holder stops drags from registering. The
    /// trigger collider on the holder is what both the raycast and OnWeaponClick hit.
    /// </summary>
    void LoadWeaponComplete(LoadParam param)
    {
        GameObject weaponObj = UICreate.createGameObject(gameObject, 0, 0, 0);
        weaponObj.name = "weaponModel";
        weaponObj.AddComponent<UILabel>();

     
        AssetBundle loadAsset = param.assetbundle;
        //初始化模型
        this.weapon = (GameObject)GameObject.Instantiate(loadAsset.Load(weaponList[PlayerData.getInstance().data.career - 1], typeof(GameObject)));

        this.weapon.transform.parent = weaponObj.transform;
        this.weapon.transform.localPosition = Vector3.zero;
        BoxCollider bCollider = NGUITools.AddWidgetCollider(weaponObj);
        bCollider.isTrigger = true;
        bCollider.center = new Vector3(-100, 0);
        bCollider.size = new Vector3(300, 150);
       effectList.Add(weapon);
        // Sets placement per career; career 2 lies at a different angle and gets a wider, centred
        // collider. Any other career value keeps the collider defaults set above and leaves the
        // holder at the origin.
        switch (PlayerData.getInstance().data.career)
        {
            case 1:
                weapon.transform.localScale = 2 * Vector3.one;
                weaponObj.transform.localPosition = new Vector3(255, -159, -100);
                weaponObj.transform.localEulerAngles = new Vector3(0, 0, 70);
                weapon.transform.localEulerAngles = Vector3.zero;
                break;
            case 2:
                weapon.transform.localScale = 2 * Vector3.one;
                weapon.transform.localEulerAngles = Vector3.zero;
                weaponObj.transform.localPosition = new Vector3(213, -343, -100);
                weaponObj.transform.localEulerAngles = new Vector3(0, 0, 65);
                bCollider.center = new Vector3(0, 0);
                bCollider.size = new Vector3(400, 150);
                break;
            case 3:
                weapon.transform.localScale = 2 * Vector3.one;
                weaponObj.transform.localPosition = new Vector3(252, -241, -100);
                weapon.transform.localEulerAngles = new Vector3(0, 0, 0);
                weaponObj.transform.localEulerAngles = new Vector3(0, 0, 70);
                break;
        }

        UIEventListener weaponLis = weaponObj.AddComponent<UIEventListener>();
        weaponLis.onClick = OnWeaponClick;

        EffectUitl.resetShader(weapon.transform);
        // Frame is registered only after the weapon exists, because it writes weapon.transform;
        // destroy removes it.
        FrameTimerManager.getInstance().add(0, 0, Frame);
    }

    /// <summary>
    /// Casts up to 100 units from the UI camera through the mouse position. It sets hitPlayer only
    /// by whether the weaponModel holder was hit, and a ray that hits nothing leaves hitPlayer
    /// unchanged.
    /// </summary>
    void RayControl()
    {
        if (UICamera.mainCamera != null)
        {
            Ray ray;
            ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, 100))
            {
                if (hit.collider != null && hit.collider.transform.name == "weaponModel")
                {
                    hitPlayer = true;
                }
                else
                {
                    hitPlayer = false;
                }

            }
        }
    }

    RaycastHit hit;
    bool hitPlayer = false;
    float newx;
    int rotationX = 0;
    /// <summary>
    /// Turns a drag into a fixed 5 degree step about the weapon's local X axis on each frame with
    /// movement, whatever the drag speed. Touch and mouse share rotationX and hitPlayer, and a drag
    /// counts only if it began on the weapon.
    /// </summary>
    void Frame()
    {
        if (Input.touchCount > 0)
        {
            tTouch = Input.GetTouch(0);
            if (tTouch.phase == TouchPhase.Began)
            {
                RayControl();
            }
            else if (hitPlayer && tTouch.phase == TouchPhase.Moved)
            {
                newx = tTouch.deltaPosition.x;
                // Leftward motion adds 5 and wraps above 360 to 0; rightward motion subtracts 5
                // and wraps below 0 to 360. From 0, a right drag gives 360; from 360, a left drag
                // gives 365, which wraps to 0.
                if (newx < 0)
                {
                    rotationX += 5;
                    if (rotationX > 360)
                    {
                        rotationX = 0;
                    }
                }
                else if (newx > 0)
                {
                    rotationX -= 5;
                    if (rotationX < 0)
                    {
                        rotationX = 360;
                    }
                }
                weapon.transform.localEulerAngles = new Vector3(rotationX, 0);
            }
            else if (hitPlayer && tTouch.phase == TouchPhase.Canceled)
            {
                hitPlayer = false;
            }

        }
        // Mouse input is checked every frame alongside touch, and Mouse X uses the same sign
        // mapping as the touch delta.
        if (Input.GetMouseButtonDown(0))
            RayControl();
        if (hitPlayer && Input.GetMouseButton(0))
        {
            float mouseNewX = Input.GetAxis("Mouse X");
            if (mouseNewX > 0)
            {
                rotationX -= 5;
                if (rotationX < 0)
                    rotationX = 360;
            }
            else if (mouseNewX < 0)
            {
                rotationX += 5;
                if (rotationX > 360)
                    rotationX = 0;
            }
            weapon.transform.localEulerAngles = new Vector3(rotationX, 0);

        }

    }
    private Touch tTouch;
    string id;
    int intensifyLevel;
    /// <summary>
    /// Builds a fresh EquipVO from the id and intensifyLevel that SetData stored from the weapon
    /// entry, then opens the prop detail window with it.
    /// </summary>
    void OnWeaponClick(GameObject go)
    {
        EquipVO equip=new EquipVO();
        equip = equip.getInstanceEquipVo(equip, id);
        equip.intensifyLevel = intensifyLevel;
        ItemDetailUtil.openDetail(WindowManager._WINDOW_ID.PROP_DETAIL, equip);
    }
    /// <summary>
    /// Sends the same menuOpen request for FirstCharge, with parameters 0 and 2, that rGetAward
    /// sends.
    /// </summary>
    void OnCloseClick(GameObject go)
    {
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("FirstCharge", 0, 2, null));
    }

    void reSetData()
    {
        SetData(data);
    }

    /// <summary>
    /// Expects the Hashtable built by FirstChargeProxy.rGetChargeInfo. If getBtn has no UISprite
    /// yet, it keeps the table and retries through reSetData after 0.1 seconds until the sprite
    /// exists.
    /// </summary>
    public void SetData(System.Object v)
    {
        data = v as Hashtable;
        if (getBtn.GetComponent<UISprite>()==null)
        {
            Invoke("reSetData", 0.1f);
            return;
        }
        // A hasAward of 0 disables the claim collider and turns the sprite and label outline
        // black. Any other value restores the white sprite and the outline colour from InitUI.
        if(Convert.ToInt32(data["hasAward"])==0)
        {
            getBtn.GetComponent<BoxCollider>().enabled = false;
            getBtn.GetComponent<UISprite>().color = Color.black;

            getBtn.transform.GetChild(0).GetComponent<UILabel>().fontStyle = FontStyle.Normal;
            getBtn.transform.GetChild(0).GetComponent<UILabel>().applyGradient = false;
            getBtn.transform.GetChild(0).GetComponent<UILabel>().effectColor = Color.black;
        }
        else
        {
            getBtn.GetComponent<BoxCollider>().enabled = true;
            getBtn.GetComponent<UISprite>().color = Color.white;

            getBtn.transform.GetChild(0).GetComponent<UILabel>().applyGradient = true;
            getBtn.transform.GetChild(0).GetComponent<UILabel>().effectColor = new Color32(132, 45, 14, 255);
        }

        itemList = data["award"] as List<ProtoItem>;
        ProtoItem wroteItem = data["weapon"] as ProtoItem;
        // The weapon entry's id and index are kept for OnWeaponClick, where index serves as the
        // intensify level.
        id = wroteItem.id.ToString();
        intensifyLevel = wroteItem.index;
        // Only the first six awards are shown, one per slot; the return skips any beyond that.
        for(int i=0;i<itemList.Count;i++)
        {
            if (i >= 6)
                return;
            // Award 0 is equipment shown in the EquipImage slot. Awards 0 and 1 each get a gold
            // highlight effect, which joins effectList.
            if (i == 0)
            {
                equip = new EquipVO();
                equip=equip.getInstanceEquipVo(equip, itemList[i].id.ToString());
                equip.bind = itemList[i].bind;
                imageArr[0].Value = equip;
                UIEffect effect = UICreate.createEffect(imageArr[i].gameObject, UrlManager.ModelPath("GUI_qianghua_gold", "effects/equipEffect"), 0, 0, 0, null);
                effectList.Add(effect.gameObject);
            }
            else
            {
                ToolVO _item = MoreUtil.getVoById(itemList[i].id.ToString());
                _item.counts = itemList[i].amount;
                _item.bind = itemList[i].bind;
                imageArr[i].Value = _item;
                if(i==1)
                {
                    UIEffect effect = UICreate.createEffect(imageArr[i].gameObject, UrlManager.ModelPath("GUI_qianghua_gold", "effects/equipEffect"), 0, 0, 0, null);
                    effectList.Add(effect.gameObject);
                }
            }
        }
    }

    private void setWeaponEffect()
    {
        weaponEffectRoot = weaponEffectRootList[PlayerData.getInstance().data.career - 1];
        if ((this.weapon.transform.FindChild(weaponEffectRoot) == null))
        {
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(weaponEffectRoot, "effects/weaponEffect"), initWeaponEffectRoot, weaponEffectRoot, null, null, 2);
        }
    }

    private void initWeaponEffectRoot(LoadParam param)
    {
        if (weapon == null)
            return;
        //初始化模型
        GameObject effectObj = (GameObject)GameObject.Instantiate(param.assetbundle.Load(param.customParam.ToString(), typeof(GameObject)));

        effectObj.name = param.customParam.ToString();
        effectObj.transform.parent = weapon.transform;
        effectObj.transform.localScale = Vector3.one;
        effectObj.transform.localPosition = Vector3.zero;
        effectObj.transform.localEulerAngles = Vector3.zero;

        EffectUitl.resetShader(effectObj.transform);
    }

    /// <summary>
    /// Requests the claim through the facade; rGetAward later disables the button and sends
    /// menuOpen.
    /// </summary>
    void OnGetClick(GameObject go)
    {
        AppFacade.getInstance().SendNotification("sGetChargeAward");
    }
    /// <summary>
    /// For market 340001 or 720001 the click does nothing. For any other market it opens PayWindow
    /// when charging is open, or shows an alert text when it is not.
    /// </summary>
    void OnChargeClick(GameObject go)
    {
        switch (ServerConfig.market)
        {
            case 340001:
            case 720001:
                break;
            default:
                if (MainWinUtil.isOpenCharge)
                {
                    AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("PayWindow", 0, 0, null));
                }
                else
                {
                    OperateAlert.getInstance().show(LanUtil.getValue(102219));
                }
                break;
        }
    }
    /// <summary>
    /// Releases the buttons, slots and background before base.destroy. It then unregisters the
    /// mediator and the Frame callback and frees the firstCharge atlas.
    /// </summary>
    public override void destroy()
    {
        instance = null;

        if (chargeBtn != null) { chargeBtn.dispose(); chargeBtn = null; }
        if (getBtn != null) { getBtn.dispose(); getBtn = null; }

        if (imageArr != null && imageArr.Count > 0)
        {
            ToolImage once;
            int imageCount = imageArr.Count;
            for (int i = 0; i < imageCount; i++)
            {
                once = imageArr[i];
                once.Clean();
                GameObject.Destroy(once);
            }
            imageArr.Clear();
            imageArr = null;
        }

        if (bg != null) { bg.Clean(); bg = null; }

        base.destroy();

        AppFacade.getInstance().RemoveMediator(mediator.MediatorName);

        FrameTimerManager.getInstance().remove(Frame);
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("firstCharge","uiatlas"));
    }

    internal void rGetAward()
    {
        if(getBtn) getBtn.setEnable(false);
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("FirstCharge", 0, 2, null));
    }

    /// <summary>
    /// Covers every object collected in effectList, including both loaded models once they exist.
    /// </summary>
    public void setEffectActive(bool active)
    {
        for (int i = 0; i < effectList.Count; i++)
        {
            effectList[i].SetActive(active);
        }
    }

    /// <summary>
    /// Requests the reward info again so that fresh values flow back into SetData.
    /// </summary>
    public void updateGold()
    {
        AppFacade.getInstance().SendNotification("sGetChargeInfo");
    }
}
