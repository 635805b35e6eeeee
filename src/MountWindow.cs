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
	/// Points at the live window. destroy sets it back to null, so callers must check it first.
	/// </summary>
	public static MountWindow instance;
	
	//加个背景
	GameObject obj1;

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
		// The mediator is registered only after InitUI has built mountPanel, so its handlers can
		// reach the panel.
		mountMediator = new MountMediator(this);
		AppFacade.getInstance().RegisterMediator(mountMediator);
	}

	//自定义show函数，以弹起界面类型显示
	public override void show(){
		// isHaveModel must be set before base.show so the base sees it while showing.
		isHaveModel = true;
		base.show ();
	}

    public override void destroy()
    {
        instance = null;
		//加个背景
		GameObject.Destroy(obj1);

		if(mountPanel != null) {
			mountPanel.dispose();
		}

		LoadManager.getInstance().removeResource(UrlManager.ModelPath("mount", "uiatlas"));
		// The atlas resource is removed first, so the unload pass can release it.
		LoadManager.UnloadUnusedAssets();

		// destroy assumes OnLaterStart has already set mountMediator.
		AppFacade.getInstance().RemoveMediator(mountMediator.MediatorName);
        base.destroy();
    }

	protected void InitUI() {
		setSize(978,510);
        gameObject.name = "mount";


		GameObject buttonListViewObj2 = new GameObject();
		ButtonList buttonList = buttonListViewObj2.AddComponent<ButtonList>(); buttonListViewObj2.name = "ButtonListForPetMount"; 
		buttonListViewObj2.layer = content.layer; buttonListViewObj2.transform.parent = content.transform;
		buttonListViewObj2.gameObject.transform.localPosition = new Vector3(-140, 30, 0);
		// Type 16 with "mount" selects which tab set the list builds.
		buttonList.setType(16, "mount");

		//坐骑的pannel
		GameObject pannelObj1 = new GameObject ();
		pannelObj1.name = "petsPanel";
		mountPanel = pannelObj1.AddComponent<MountPanel>();
		pannelObj1.layer = content.layer; pannelObj1.transform.parent = content.transform;
		pannelObj1.transform.localPosition = new Vector3 (0, 28, 0);
		mountPanel.transform.localScale=Vector3.one;
		//黑背景
		obj1 = GameObject.CreatePrimitive(PrimitiveType.Cube);
		obj1.transform.position = new Vector3(-0.35f, 0.18f, 0.1f);
		obj1.transform.localScale = new Vector3 (2.1f, 1.1f, 0.1f);
		obj1.renderer.material.color = Color.gray;
	}

    /// <summary>
    /// 设置金钱数值
    /// </summary>
    public void setPanelMoney(Proto51400152 data)
    {
        // A money reply can arrive before InitUI has made the panel. In that case it is ignored.
        if (mountPanel != null)
        {
            mountPanel.setPanelMoney(data);
        }
    }


}
