/*
 * Shows a player model inside a UI parent and lets the user spin it by dragging with touch or
 * mouse. The constructor builds a container object and creates a ModelPlayer from the given
 * UsData, or from the local player's PlayerData when none is given. It then adds a trigger
 * collider to the container and registers Update with the "default" FrameTimerManager. Update
 * hit-tests a press through RayControl; while the press stays on the model, it turns the avatar 5
 * degrees per frame and keeps the angle in rotationY. The update and preview methods rewrite
 * fields of the shared modelData and pass it to ModelPlayer.updateBody, and destroy unregisters
 * Update and removes the model and container.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
public class RotationPlayer
{
    public GameObject content;
    /// <summary>
    /// Kept so RayControl can compare a hit object's parent name against this parent's name.
    /// </summary>
    private GameObject _parent;
    protected BoxCollider boxCollider;
    public UsData modelData;
    private ModelPlayer playerModel = null;
    /// <summary>
    /// Current yaw in degrees, used when the model is created and on every drag; starts at 180 and
    /// is kept in 0 to 360 by the wrap in Update.
    /// </summary>
    private int rotationY = 180;

    public RotationPlayer(GameObject parent, string url, UsData usData = null, object obj = null, ModelPlayer.LoadCallback loadCallBack = null)
    {
        _parent = parent;
        if (content == null)
        {
            content = UICreate.createGameObject(_parent, 0, 0, 0);
            content.name = "rotationPlayer";
        }
        // When usData is given, modelData is that same object, so later updateModel and preview
        // calls write into the caller's UsData.
        modelData = usData;
        if (playerModel == null)
        {
            if (usData == null)
            {
                // With no data, the model mirrors the local player: appearance fields come from
                // PlayerData, while hp is forced to 1, kind to USER and IsUI to true.
                modelData = new UsData();
                modelData.career = PlayerData.getInstance().data.career;
                modelData.cid = PlayerData.getInstance().data.cid;
                modelData.srcCid = PlayerData.getInstance().data.srcCid;
                modelData.category = PlayerData.getInstance().data.category;
                modelData.nickname = "";
                modelData.hp = 1;
                modelData.kind = AnKind.USER;
                modelData.fashionList = PlayerData.getInstance().data.fashionList;
                modelData.equipList = PlayerData.getInstance().data.equipList;
                modelData.wingId = PlayerData.getInstance().data.wingId;
                modelData.wingLvl = PlayerData.getInstance().data.wingLvl;
                modelData.talismanId = PlayerData.getInstance().data.talismanId;
				modelData.talismanGrade = PlayerData.getInstance().data.talismanGrade;
                modelData.allIntensifyLvl = PlayerData.getInstance().data.allIntensifyLvl;
				modelData.masterpiece = PlayerData.getInstance().data.masterpiece;
				modelData.spoorId = PlayerData.getInstance().data.spoorId;
                modelData.soulId = PlayerData.getInstance().data.soulId;
                modelData.clothId = PlayerData.getInstance().data.clothId;
                modelData.IsUI = true;
                modelData.dir = 0;
                playerModel = new ModelPlayer();
                // The model is placed at the container's origin facing rotationY and gets the
                // caller's load callback; it stays hidden until the collider and timer below are
                // set up.
                playerModel.init(content, Vector3.zero, new Vector3(0, rotationY, 0), modelData, loadCallBack, 1.5f);
                playerModel.setActive(false);
            }
            else
            {
                playerModel = new ModelPlayer();
                playerModel.init(content, Vector3.zero, new Vector3(0, rotationY, 0), usData, loadCallBack, 1.5f);
                playerModel.setActive(false);
            }
        }
        // RayControl's ray hits this collider: a 300 x 350 x 300 trigger centred 150 units up, so
        // presses over the figure count as hits.
        boxCollider = NGUITools.AddWidgetCollider(content);
        boxCollider.center = new Vector3(0, 150, -10);
        boxCollider.isTrigger = true;
        boxCollider.size = new Vector3(300, 350, 300);
        // Registers Update for per-frame polling; destroy is the only place that removes it, so
        // destroy must be called before this object is dropped.
        FrameTimerManager.getInstance("default").add(0, 0, Update, null, -1);
        playerModel.setAction(0);
        playerModel.setActive(true);
		// The avatar's own BoxCollider, if it has one, is switched off, leaving the container's
		// collider for RayControl to hit.
		BoxCollider DisableBX = playerModel.Avatar.GetComponent<BoxCollider>();
        if (DisableBX != null)
            DisableBX.enabled = false;
    }

    /// <summary>
    ///     更新形象
    /// </summary>
    public void updateModel(UsData data)
    {
        // Copies appearance fields onto the existing modelData rather than replacing it, forces
        // the display flags (empty nickname, hp 1, USER kind, IsUI), then redraws.
        modelData.cid = data.cid;
        modelData.srcCid = data.srcCid;
        modelData.category = data.category;
        modelData.career = data.career;
        modelData.nickname = "";
        modelData.hp = 1;
        modelData.kind = AnKind.USER;
        modelData.fashionList = data.fashionList;
        modelData.equipList = data.equipList;
        modelData.wingId = data.wingId;
        modelData.wingLvl = data.wingLvl;
        modelData.IsUI = true;
        modelData.talismanId = data.talismanId;
        modelData.talismanGrade = data.talismanGrade;
        modelData.allIntensifyLvl = data.allIntensifyLvl;
        modelData.masterpiece = data.masterpiece;
        modelData.spoorId= data.spoorId;
        modelData.soulId = data.soulId;
        modelData.clothId = data.clothId;
        playerModel.updateBody(modelData);
    }

    /// <summary>
    ///     使用玩家身上的时装
    /// </summary>
    public void changeBody()
    {
        // The constructor always sets modelData, so this rebuild from PlayerData runs only if a
        // caller has set the public field to null; otherwise the current modelData is redrawn as
        // it is.
        if (modelData == null)
        {
            modelData = new UsData();
            modelData.cid = PlayerData.getInstance().data.cid;
            modelData.srcCid = PlayerData.getInstance().data.srcCid;
            modelData.category = PlayerData.getInstance().data.category;
            modelData.career = PlayerData.getInstance().data.career;
            modelData.nickname = "";
            modelData.hp = 1;
            modelData.kind = AnKind.USER;
            modelData.fashionList = PlayerData.getInstance().data.fashionList;
            modelData.equipList = PlayerData.getInstance().data.equipList;
            modelData.wingId = PlayerData.getInstance().data.wingId;
            modelData.wingLvl = PlayerData.getInstance().data.wingLvl;
            modelData.talismanId = PlayerData.getInstance().data.talismanId;
            modelData.talismanGrade = PlayerData.getInstance().data.talismanGrade;
            modelData.allIntensifyLvl = PlayerData.getInstance().data.allIntensifyLvl;
            modelData.masterpiece = PlayerData.getInstance().data.masterpiece;
            modelData.spoorId = PlayerData.getInstance().data.spoorId;
            modelData.soulId = PlayerData.getInstance().data.soulId;
            modelData.clothId = PlayerData.getInstance().data.clothId;
            modelData.IsUI = true;
        }
        playerModel.updateBody(modelData);
    }

    /// <summary>
    /// Shows the given fashion list with the local player's identity and equipment; wing, talisman
    /// and the other fields keep whatever modelData already held.
    /// </summary>
    public void previewBody(Dictionary<int, EquipVO> fashionList)
    {
        modelData.cid = PlayerData.getInstance().data.cid;
        modelData.srcCid = PlayerData.getInstance().data.srcCid;
        modelData.category = PlayerData.getInstance().data.category;
        modelData.career = PlayerData.getInstance().data.career;
        modelData.nickname = "";
        modelData.hp = 1;
        modelData.kind = AnKind.USER;
        modelData.fashionList = fashionList;
        modelData.equipList = PlayerData.getInstance().data.equipList;
        modelData.IsUI = true;
        playerModel.updateBody(modelData);
    }



	/// <summary>
	/// Previews a masterpiece value; wingId and lvl are set to 0 for the preview and stay 0 in
	/// modelData afterwards.
	/// </summary>
	public void previewMasterpiece(Proto.ProtoPairObj mp)
	{
		modelData.cid = PlayerData.getInstance().data.cid;
		modelData.srcCid = PlayerData.getInstance().data.srcCid;
		modelData.category = PlayerData.getInstance().data.category;
		modelData.career = PlayerData.getInstance().data.career;
		modelData.nickname = "";
		modelData.hp = 1;
		modelData.kind = AnKind.USER;
		modelData.equipList = PlayerData.getInstance().data.equipList;
		modelData.masterpiece = mp;
		modelData.IsUI = true;
		modelData.wingId = 0;
		modelData.lvl = 0;
		playerModel.updateBody(modelData);
	}

	/// <summary>
	/// Works like previewMasterpiece but sets spoorId instead; wingId and lvl are likewise left at
	/// 0 in modelData.
	/// </summary>
	internal void previewSpoor(int id)
	{
		modelData.cid = PlayerData.getInstance().data.cid;
		modelData.srcCid = PlayerData.getInstance().data.srcCid;
		modelData.category = PlayerData.getInstance().data.category;
		modelData.career = PlayerData.getInstance().data.career;
		modelData.nickname = "";
		modelData.hp = 1;
		modelData.kind = AnKind.USER;
		modelData.equipList = PlayerData.getInstance().data.equipList;
		modelData.IsUI = true;
		modelData.wingId = 0;
		modelData.lvl = 0;
		modelData.spoorId = id;
		playerModel.updateBody(modelData);
	}

    private RaycastHit hit;
    private bool hitPlayer = false;

    /// <summary>
    /// Casts from the UI camera through the pointer, up to 100 units. hitPlayer becomes true when
    /// the hit object is the container, or any object whose parent has the same name as _parent. A
    /// ray that hits nothing, or a missing camera, leaves hitPlayer unchanged.
    /// </summary>
    private void RayControl()
    {
        if (UICamera.mainCamera != null)
        {
            Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, 100))
            {
                if (hit.collider != null && ((_parent != null && hit.transform != null && hit.transform.parent != null && hit.transform.parent.name == _parent.name)
                    || hit.collider.gameObject == content.gameObject))
                    hitPlayer = true;
                else
                    hitPlayer = false;
            }
        }
    }

    /// <summary>
    /// 时装预览中  控制avatar旋转
    /// </summary>
    private float newx;
    private Touch tTouch;

    /// <summary>
    /// Touch uses only the first touch: Began does the hit test, Moved rotates and Ended clears
    /// hitPlayer. Each moving frame turns a fixed 5 degrees whatever the drag distance: a negative
    /// x delta adds and a positive one subtracts.
    /// </summary>
    private void Update()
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
                if (newx < 0)
                {
                    // Wrap example: at 360, adding 5 gives 365, which resets to 0; at 0,
                    // subtracting 5 gives -5, which resets to 360 below.
                    rotationY = rotationY + 5;
                    if (rotationY > 360)
                    {
                        rotationY = 0;
                    }
                }
                else if (newx > 0)
                {
                    rotationY = rotationY - 5;
                    if (rotationY < 0)
                    {
                        rotationY = 360;
                    }
                }
                avatar.transform.localEulerAngles = new Vector3(0, rotationY, 0);
            }
            else if (hitPlayer && tTouch.phase == TouchPhase.Ended)
            {
                hitPlayer = false;
            }
        }
        //鼠标事件
        if (Input.GetMouseButtonDown(0))
            RayControl();
        // The mouse path runs every frame after the touch path and never clears hitPlayer on
        // release; it rotates only while button 0 is held, and the next press re-runs the hit
        // test.
        if (hitPlayer && Input.GetMouseButton(0))
        {
            // Mouse X follows the same direction as touch: moving right subtracts 5 degrees,
            // moving left adds 5.
            float moveX = Input.GetAxis("Mouse X");
            if (moveX > 0)
            {
                rotationY = rotationY - 5;
                if (rotationY < 0)
                    rotationY = 360;
            }
            else if (moveX < 0)
            {
                rotationY = rotationY + 5;
                if (rotationY > 360)
                    rotationY = 0;
            }
            avatar.transform.localEulerAngles = new Vector3(0, rotationY, 0);
        }
    }
    /// <summary>
    /// 通过shoppanel中按钮控制avatar旋转
    /// </summary>
    public void rotationRole(int angle)
    {
        // Turns relative to the avatar's current angle but leaves rotationY unchanged, so the next
        // drag sets the angle from rotationY plus or minus 5, not from this turned angle.
        avatar.transform.localEulerAngles = new Vector3(0, angle + avatar.transform.localEulerAngles.y, 0);
    }

    public GameObject avatar
    {
        get { return playerModel.Avatar; }
    }

    public void setAvatarSize(float x, float y, float z)
    {
        if (avatar != null)
        {
            avatar.transform.localScale = new Vector3(x, y, z);
        }
    }

    public void setColliderSize(float w, float h)
    {
        // The depth size is set to 0 here, unlike the 300 given in the constructor.
        boxCollider.size = new Vector3(w, h, 0);
    }

    public void setColliderCenter(float x, float y, float z = 0)
    {
        boxCollider.center = new Vector3(x, y, z);
    }

    public void setLocation(float x, float y, float z = 0)
    {
        content.transform.localPosition = new Vector3(x, y, z);
        // Also resets the container's rotation; drag rotation is applied to the avatar, so it is
        // kept.
        content.transform.localEulerAngles = Vector3.zero;
    }

    public void setLocalScale(float x, float y, float z)
    {
        content.transform.localScale = new Vector3(x, y, z);
    }

    public void SetVisible(bool b)
    {
        content.gameObject.SetActive(b);
    }

    /** 销毁*/

    public void destroy()
    {
        // Unregisters the same Update delegate that the constructor added.
        FrameTimerManager.getInstance("default").remove(Update);
        if (playerModel != null && playerModel.Avatar != null)
        {
            // The model is disposed before its avatar object is destroyed, and the container goes
            // last.
            playerModel.dispose();
            Object.Destroy(playerModel.Avatar);
        }
        if (content != null)
            Object.Destroy(content.gameObject);
    }


    public ModelPlayer getPlayerModel()
    {
        return playerModel;
    }
}
}
