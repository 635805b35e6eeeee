/*
 * Streams a fixed set of map tiles for scene s10100 and builds a textured quad for each one. Every
 * tick, onFrame requests one more image (the "_a" tiles first, then the "_b" tiles) and turns at
 * most one finished download into a quad. "_a" quads show at once, while "_b" quads stay hidden
 * until show1 destroys the first set, reveals the second, and ends a tick later. destroy removes
 * every quad and stops the tick.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

public class DramaExeDrawMap
{
	public static DramaExeDrawMap instance;
	public UIEventListener.VoidDelegate onOver;
	private List<Vector2> list1,list2;
	private List<GameObject> map1,map2;
	private List<LoadParam> _waitForAnalytical;
	public DramaExeVO data;
	
	public DramaExeDrawMap(){
		// Each entry holds the two numbers in a tile's file name; for example, (3, 0) loads
		// s10100_3_0_a.jpg.
		list1 = new List<Vector2> (){
			new Vector2(3, 0),new Vector2(3, 1),new Vector2(3, 2),new Vector2(3, 3),
			new Vector2(4, 0),new Vector2(4, 1),new Vector2(4, 2),new Vector2(4, 3),
			new Vector2(5, 0),new Vector2(5, 1),new Vector2(5, 2)
		};
		
		list2 = new List<Vector2> (){
			new Vector2(3, 2),new Vector2(3, 3),
			new Vector2(4, 0),new Vector2(4, 1),new Vector2(4, 2),new Vector2(4, 3),
			new Vector2(5, 0),new Vector2(5, 1),new Vector2(5, 2)
		};

		map1 = new List<GameObject>();
		map2 = new List<GameObject>();
		_waitForAnalytical = new List<LoadParam>();
	}


	public void start(){
		instance = this;
		FrameTimerManager.getInstance().add(1,0,onFrame);
	}

	private void onFrame(){
		loadNext();
		
		if (_waitForAnalytical.Count > 0) {
			analyticalImgComplete (_waitForAnalytical [0]);
										
			_waitForAnalytical.RemoveAt (0);
		}
	}

	private void loadNext(){
		if (list1.Count > 0) {
			LoadManager.getInstance ().LoadImg (UrlManager.GetMapPath("s10100","s10100_" + list1[0].x + "_" + list1[0].y + "_a.jpg"), loadImgComplete);
			list1.RemoveAt (0);
		}else if (list2.Count > 0) {
			LoadManager.getInstance ().LoadImg (UrlManager.GetMapPath("s10100","s10100_" + list2[0].x + "_" + list2[0].y + "_b.jpg"), loadImgComplete);
			list2.RemoveAt (0);
		}
	}
	
	private void loadImgComplete(LoadParam param){
		LoadParam tParam = new LoadParam ();
		tParam.url = param.url;
		tParam.fileType = param.fileType;
		tParam.texture2d = param.texture2d;
		// Finished loads are only queued here; onFrame builds at most one quad from the queue per
		// tick.
		_waitForAnalytical.Add (tParam);
	}
	
	private void analyticalImgComplete(LoadParam param){
		// Skips the slash and the character after it. For .../s10100_3_1_a.jpg, the first number
		// is the single character after the first underscore (3) and the second is the character
		// before the last underscore (1), so only one-digit tile numbers can be read.
		int index = (param.url.LastIndexOf ("/") + 2);
		string mapName = param.url.Substring (index);
		string mapNum0 = mapName.Substring (mapName.IndexOf ("_") + 1, 1);
		string mapNum1 = mapName.Substring (mapName.LastIndexOf ("_") - 1, 1);
		int _num0 = int.Parse (mapNum0);
		int _num1 = int.Parse (mapNum1);
		
		GameObject map = GameObject.CreatePrimitive (PrimitiveType.Quad);
		map.name = mapNum0 + "_" + mapNum1;
		map.transform.Rotate (new Vector3 (0, 180, 180));
		map.transform.localScale = new Vector3 (512, 512, 512);
		// The first number selects the row and the second the column on a 512-unit grid, with the
		// tile centred in its cell; tile 3_1 lands at (768, 1792).
		map.transform.position = new Vector3 (_num1 * 512 + 256, _num0 * 512 + 256, 1);
		map.layer = 2;
		
		map.renderer.material.mainTexture = param.texture2d;
		map.renderer.material.mainTexture.wrapMode = TextureWrapMode.Clamp;
		map.renderer.material.shader = Shader.Find ("ty/TransparentCullBack");
		
		if (param.url.IndexOf ("_a") > 0)
			map1.Add (map);
		else {
			map.SetActive (false);
			map2.Add (map);
		}
	}

	public void show1(){
		for (int i =0; i< map1.Count; i++) {
			GameObject.Destroy(map1[i]);
		}
		map1.Clear();
		
		for (int i= 0; i< map2.Count; i++) {
			map2[i].SetActive(true);
		}
		
		// onOver fires on the next tick, after the swap.
		FrameTimerManager.getInstance().add(1,1,onEnd);
	}
	
	public void destroy(){
		for(int i=0;i<map1.Count;i++){
			GameObject.Destroy(map1[i]);
		}
		
		for(int i=0;i<map2.Count;i++){
			GameObject.Destroy(map2[i]);
		}
		
		map1.Clear ();
		map2.Clear ();
		_waitForAnalytical.Clear ();
		FrameTimerManager.getInstance ().remove(onFrame);
	}

	private void onEnd(){
		onOver(null);
	}
}
