/*
 * Lazily created singleton overlay that samples frame rate once per f_UpdateInterval seconds and
 * shows FPS, frame time and, when expanded, memory use. A button toggles between the short and
 * long readouts, and showWindow and hide switch the overlay while recording its state in the
 * static isShow.
 */
using UnityEngine;
using AssemblyCSharp;

public class FpsPanel : MonoBehaviour {
	private static FpsPanel instance;
	private float f_LastInterval;
	private int i_Frames = 0;
	private float f_Fps;
	private float f_ms;
	private UILabel fpsLabel;
	private Button moreButton;
	private bool showMore = true;
	public static bool isShow;

	void Start(){
		f_LastInterval = Time.realtimeSinceStartup;
		i_Frames = 0;

		fpsLabel = UICreate.createLabel (gameObject, "fpsLabel", 113, -150, 100, 30,20);
		fpsLabel.pivot = UIWidget.Pivot.TopLeft;
		fpsLabel.effectStyle = UILabel.Effect.Outline;
		fpsLabel.effectDistance = FontConfig.stroke_1;
		fpsLabel.effectColor = new Color (21f/255,21f/255,21f/255);
		fpsLabel.SetDimensions (320, 100);

		moreButton = UICreate.createButton (gameObject, "button", 0, 0, 125, 60,24);
		moreButton.setText ("展开");
		moreButton.transform.localScale = Vector3.one;
		moreButton.transform.localPosition = new Vector3 (214, -93,0);
		moreButton.setSize (75, 40);
		moreButton.onClick = onMoreClick;
		moreButton.setDepth (1);
	}

	/// <summary>
	/// Length of each sampling window in seconds.
	/// </summary>
	public float f_UpdateInterval = 1;
	
	void Update()
	{	
		i_Frames++;
		if( Time.realtimeSinceStartup > f_LastInterval + f_UpdateInterval )
		{
			// Average FPS over the window just finished. Example: 45 frames in 1.5 s gives 30 FPS,
			// and the next line gives 33.33 ms per frame; Mathf.Max prevents division by zero.
			f_Fps = i_Frames/(Time.realtimeSinceStartup - f_LastInterval);

			f_ms = 1000 / Mathf.Max(f_Fps, 0.00001f);

			i_Frames = 0;
			f_LastInterval = Time.realtimeSinceStartup;	
		}

		if (showMore) {
			fpsLabel.text = "FPS:" + f_Fps.ToString ("f2") + "  " + f_ms.ToString ("f2") + "ms\n" + "Memory:" + (Profiler.usedHeapSize/1024f/1024f).ToString("0.0") + "MB/" + SystemInfo.systemMemorySize.ToString() + "MB\n";


			// On Android, memory comes from SDKInfo totals instead of the managed heap and
			// replaces the text set above.
			if (Application.platform == RuntimePlatform.Android) {
				fpsLabel.text = "FPS:" + f_Fps.ToString ("f2") + "  " + f_ms.ToString ("f2") + "ms\n" + "Memory:" + (SDKInfo.TotalMemory -SDKInfo.AvailMemory) + "MB/" + SDKInfo.TotalMemory + "MB\n";
			}
		} else {
			fpsLabel.text = "FPS:" + f_Fps.ToString ("f2") + "  " + f_ms.ToString ("f2")+"ms";
		}
		// Publishes the truncated FPS for other code to read.
		GlobalVar.fps = (int)f_Fps;
	}

	/// <summary>
	/// Flips the detail mode and its caption, and also sends a "menuOpen" notification.
	/// </summary>
	void onMoreClick(GameObject go){
		showMore = !showMore;
		if(showMore)
			moreButton.setText ("缩起");
		else
			moreButton.setText ("展开");
		AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("test",0,ModuleParam.ACTION_AUTO));
	}

	public static FpsPanel getInstance(){
		if (instance == null) {
			GameObject g = new GameObject ();
			GameObject fatherGo = DataUtils.getWindowUIGo;
			instance = g.AddComponent<FpsPanel> ();
			
			g.layer = fatherGo.layer;
			g.name = "FpsPanel";
			g.transform.parent = fatherGo.transform;
			g.transform.localPosition = new Vector3 (-345, 322,0);
			g.transform.localScale = new Vector3 (1, 1, 1);
		}
		return instance;
	}

	public void showWindow(){
		gameObject.SetActive(true);
		// Wraps the overlay in its own UIPanel at depth 200 so it draws above other UI.
		gameObject.AddComponent<UIPanel>().depth = 200;
		isShow = true;
	}

	public void hide(){
		gameObject.SetActive(false);
		isShow = false;

	}
}
