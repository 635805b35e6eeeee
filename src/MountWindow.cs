/*
 * Builds the mount screen as a 978x510 window: a button list and a MountPanel go under the window
 * content, and a gray cube sits in world space as a backdrop. OnLaterStart creates and registers
 * the MountMediator, and destroy undoes that work together with the panel, backdrop and mount
 * atlas. The static instance is set on construction and cleared on destroy. setPanelMoney hands
 * money data on to the panel.
 */
using UnityEngine;
using AssemblyCSharp;
using Proto;

/// <summary>
/// 坐骑界面
/// </summary>
public class MountWindow : Window
{
    private MountMediator mountMediator;

    public MountPanel mountPanel;

	/// <summary>
	/// Points at the window that exists now, or null once destroy has run.
	/// </summary>
	public static MountWindow instance;
	
	//加个背景
	GameObject backgroundCube;

    private MountWindow()
    {
        instance = this;
    }

    protected override void OnStart()
    {
        InitUI();
    }

	protected override void OnLaterStart()
	{
		base.OnLaterStart ();
		// destroy removes the mediator by its MediatorName, so destroy relies on OnLaterStart
		// having run first.
		mountMediator = new MountMediator(this);
		AppFacade.getInstance().RegisterMediator(mountMediator);
	}

	//自定义show函数，以弹起界面类型显示
	public override void show(){
		// Set before base.show so the base class sees the model flag when it lays out the pop-up.
		isHaveModel = true;
		base.show ();
	}

    public override void destroy()
    {
        instance = null;
		//加个背景
		GameObject.Destroy(backgroundCube);

		if(mountPanel != null) {
			mountPanel.dispose();
		}

		// The mount atlas is released before UnloadUnusedAssets, so that pass can also free its
		// assets.
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("mount", "uiatlas"));
		LoadManager.UnloadUnusedAssets();

		AppFacade.getInstance().RemoveMediator(mountMediator.MediatorName);
        base.destroy();
    }

	protected void InitUI() {
		setSize(978,510);
        gameObject.name = "mount";


		GameObject buttonListObj = new GameObject();
		ButtonList buttonList = buttonListObj.AddComponent<ButtonList>(); buttonListObj.name = "ButtonListForPetMount"; 
		buttonListObj.layer = content.layer; buttonListObj.transform.parent = content.transform;
		buttonListObj.gameObject.transform.localPosition = new Vector3(-140, 30, 0);
		// The type 16 and the "mount" key decide which tab buttons the list builds.
		buttonList.setType(16, "mount");

		//坐骑的pannel
		GameObject panelObj = new GameObject ();
		panelObj.name = "petsPanel";
		mountPanel = panelObj.AddComponent<MountPanel>();
		panelObj.layer = content.layer; panelObj.transform.parent = content.transform;
		panelObj.transform.localPosition = new Vector3 (0, 28, 0);
		mountPanel.transform.localScale=Vector3.one;
		//黑背景
		backgroundCube = GameObject.CreatePrimitive(PrimitiveType.Cube);
		// The cube is not parented to content, so the window does not own it; destroy has to
		// remove it by hand.
		backgroundCube.transform.position = new Vector3(-0.35f, 0.18f, 0.1f);
		backgroundCube.transform.localScale = new Vector3 (2.1f, 1.1f, 0.1f);
		backgroundCube.renderer.material.color = Color.gray;
	}

    /// <summary>
    /// 设置金钱数值
    /// </summary>
    public void setPanelMoney(Proto51400152 data)
    {
        // Money can arrive before InitUI has created the panel, and then it is ignored.
        if (mountPanel != null)
        {
            mountPanel.setPanelMoney(data);
        }
    }


}
