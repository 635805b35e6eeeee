/*
 * Shows a result window for a combined item. The static id is set first, then the lazily created
 * singleton builds its labels, item image and button in OnStart. SetData turns id into an item for
 * display while an effect loads asynchronously. The load callback attaches the effect to the item
 * image. Pressing the button destroys the window, which resets both id and the singleton so the
 * next use starts fresh.
 */
using System;
using AssemblyCSharp;
using Proto;
using UnityEngine;

public class MixSuccess : Window
{
	/// <summary>
	/// Item id read by SetData; it must be set before the window starts, and destroy resets it to
	/// 0.
	/// </summary>
	public static int id=0;
	
	private static MixSuccess _instance;
	/// <summary>
	/// Creates a new GameObject carrying the component on first access, or after destroy has
	/// cleared _instance.
	/// </summary>
	public static MixSuccess instance {
		get {
			if (_instance == null) {
				GameObject obj = new GameObject ();
				obj.name = "MixSuccess";
				_instance = obj.AddComponent<MixSuccess> ();
			}
			return _instance;
		}
	}
	
	private ToolImage thingImage;
	private GameObject myContent;		
	private GameObject effectObj;
	private UILabel lblTitle;
	private UILabel lblThing;
	private Button btnGet;
	
	protected override void OnStart ()
	{
		base.OnStart ();		
		
		setSize (400, 300);
		
		myContent = UICreate.createGameObject (gameObject, 200, -150, 0);
		myContent.gameObject.name = "myContent";
		
		lblTitle = UICreate.createLabel (myContent, "", 0, 0, 100, 30, 20);
		lblTitle.pivot = UIWidget.Pivot.Center;
		lblTitle.transform.localPosition = new Vector3 (0, 98);
		lblTitle.fontSize = 34;
		lblTitle.effectStyle = UILabel.Effect.None;
		lblTitle.color = Color.black;
		
		lblThing = UICreate.createLabel (myContent, "", 0, 0, 100, 30, 20);
		lblThing.pivot = UIWidget.Pivot.Center;
		lblThing.transform.localPosition = new Vector3 (0, -42);
		lblThing.effectStyle = UILabel.Effect.None;
		lblThing.color = Color.black;
		
				
		//显示物品的容器
		thingImage = UICreate.create<ToolImage> (myContent, 0, 0, 0);
		thingImage.setSize (PackUtil.packImageWidth, PackUtil.packImageHeight);
		thingImage.showBind = true;
		thingImage.showItemCount = false;
		thingImage.cellType = CellType.Cell_Prop;
		thingImage.setPackImageDepth (5);
		thingImage.setLocation (0, 19, 0);
		
		
		btnGet = UICreate.createButton (myContent, "获得", 0, 0, 125, 60, 24);
		btnGet.gameObject.transform.localPosition = new Vector3 (0, -103);
		btnGet.onClick = ClickGet;
		btnGet.transform.localPosition = new Vector3 (0, -97, 0);
		
		// Runs only after every widget above exists, because SetData writes straight into
		// thingImage and both labels.
		SetData ();
	}
	
	public void SetData ()
	{
		// The effect arrives later through loadCompelete, so the item below is shown before the
		// effect exists.
		AssemblyCSharp.LoadManager.getInstance ().LoadSceneUnity3d (UrlManager.ModelPath ("GUI_CW_getSkill", "effects/pet"), loadCompelete, null, null, null, 2);
		
		ToolVO toolVO = new ToolVO ();
		toolVO = MoreUtil.PackVo (id.ToString ());
		thingImage.Value = toolVO;
		
		lblTitle.text = "合成了" + toolVO.name;
		lblThing.text = toolVO.name;
	}
	
	private void loadCompelete (AssemblyCSharp.LoadParam param)
	{
		// Unity reports a destroyed component as equal to null, so if the window closed before the
		// load finished, only the loaded resource is released.
		if (this == null) {
			LoadManager.getInstance().removeResource(UrlManager.ModelPath ("GUI_CW_getSkill", "effects/pet"));
			return;
		}
		effectObj = UnityEngine.Object.Instantiate (param.assetbundle.Load ("GUI_CW_getSkill", typeof(GameObject))) as GameObject;
		// Parenting the effect to the item image makes it move and close together with the image;
		// the three resets place it at the image's centre at unit scale.
		effectObj.transform.parent = thingImage.gameObject.transform;
		effectObj.transform.localScale = Vector3.one;
		effectObj.transform.eulerAngles = Vector3.zero;
		effectObj.transform.localPosition = new Vector3 (0, 0, 0);
		LoadManager.getInstance().removeResource(UrlManager.ModelPath ("GUI_CW_getSkill", "effects/pet"));
	}
	
	public void ShowWindow ()
	{
		this.show ();
	}
	
	public override void destroy ()
	{		
		// Clearing both statics here means the next access to instance builds a new window, and a
		// stale id cannot carry over.
		id = 0;
		_instance = null;
		base.destroy ();
	}
	
	private void ClickGet (GameObject go)
	{
		destroy ();
	}
}
