/*
 * Checks keyboard shortcuts every frame in Update. They open UI modules by name through "menuOpen"
 * notifications or call guide, hook and module-unlock helpers directly. F1 toggles an on-screen
 * text box whose contents go to the guide function when its button is pressed.
 */
using UnityEngine;
using AssemblyCSharp;

public class KeyBorad : MonoBehaviour
{
    private bool isShow = false;
	bool beStop = false;

    void Start()
    {
      
    }

    private void complete(LoadParam param)
    {
        AssetBundle ab = param.assetbundle;
    }

    void Update()
    {
        // On Android and iPhone beStop becomes true, and from the next frame on Update does
        // nothing.
        if (beStop) return;


        if (RuntimePlatform.Android == Application.platform
            || RuntimePlatform.IPhonePlayer == Application.platform)
        {
            beStop = true; 
        }
        else
        {
            beStop = false; 
        }

        // Holding LeftShift while releasing T or B opens those modules. GetKeyUp fires only on the
        // frame the key comes up, so holding a key does not repeat the action.
        if (Input.GetKey(KeyCode.LeftShift) && Input.GetKeyUp(KeyCode.T))
        {
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("test", 0, ModuleParam.ACTION_AUTO, null));
        }
		
 		//神魔来袭
		if (Input.GetKey(KeyCode.LeftShift) && Input.GetKeyUp(KeyCode.B))
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("BossMainWindow", 0, ModuleParam.ACTION_AUTO, null));
		}
        if (Input.GetKeyUp(KeyCode.F1))
        {
           show = !show;
       }

        // 全开所有模块
        if (Input.GetKeyUp(KeyCode.F2))
        {
            // The flag is set before openAllModule, and the icon panels refresh only if it is
            // still true afterwards; that refresh also clears it.
            MainWinUtil.isFirstInit = true;
              MainWinUtil.openAllModule();
              if (MainWinUtil.isFirstInit)
              {
              MainWinUtil.isFirstInit = false;
              ExpPanel.getInstance().updateOpenIconData();
              GlobalVar.mainPanel.topRightP.updateOpenIconData();
              }
        }
        
        // 新手装备
        if (Input.GetKeyUp(KeyCode.F3))
        {
            NewBieEquip.getInstance().showWindow(LanUtil.getValue(106000), "201201017", LanUtil.getValue(100217), null, false,true,true);
        }
        
        // 心法
        if (Input.GetKeyUp(KeyCode.F5)&& Input.GetKey(KeyCode.LeftControl))
        {
            // F5 to F7 act only while LeftControl is held.
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Heart", 0, ModuleParam.ACTION_AUTO, null));
        }
        
        // 器魂
        if (Input.GetKeyUp(KeyCode.F6)&& Input.GetKey(KeyCode.LeftControl))
        {
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Artifact", 0, ModuleParam.ACTION_AUTO, null));
        }
        
        // 圣器
        if (Input.GetKeyUp(KeyCode.F7)&& Input.GetKey(KeyCode.LeftControl))
        {
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Masterpiece", 0, ModuleParam.ACTION_AUTO, null));
        }

		if(Input.GetKeyUp(KeyCode.F9))
		{
			HookControl.Instance.HookChange();
		}

       if (Input.GetKeyUp(KeyCode.F10))
       {
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("SpanRank", 0, ModuleParam.ACTION_AUTO, null));
       }

       if (Input.GetKeyUp(KeyCode.F11))
       {
           NewBieUtil.GuideOpeningFunction("skill");
       }
		
		if (Input.GetKeyUp(KeyCode.F12))
        {
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("panicBuying", 0, ModuleParam.ACTION_AUTO, null));
		}
    }

	private void loadCompleted(LoadParam param)
	{
		GameObject effect = Instantiate(param.assetbundle.Load("506000016", typeof(GameObject))) as GameObject;
		effect.transform.parent = transform.Find("Anchor");
		effect.transform.localRotation = new Quaternion();
		effect.transform.localScale = new Vector3(1,1,1);
		effect.transform.localPosition = new Vector3(1,1,1);
		effect.AddComponent<AnimationListener>();

	}

    private string fun = "";

    void OnGUI()
    {
      // Draws nothing until F1 turns show on. The text field keeps its contents in fun between
      // frames, and the button hands them to GuideOpeningFunction, as F11 does with the fixed name
      // "skill".
      if (!show) return;

	  fun = GUILayout.TextField(fun);
      if (GUILayout.Button("确认引导功能，进入引导"))
      {
            NewBieUtil.GuideOpeningFunction(fun); 
       }
    }

    private bool show = false;
}
