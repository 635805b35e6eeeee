/*
 * Static helpers for artifacts: a lazily loaded config cache, pack lookups for fragments, and a
 * shared blinking effect. Part n of artifact id has the item id id+n. The blink keeps one static
 * sprite list and phase counter; blingbling starts a frame timer that calls bling to set every
 * registered sprite's alpha until stopBling removes it.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;

public class ArtifactUtil
{
	private static Dictionary<string ,object> config;

	//加载神器配置
	public static Dictionary<string ,object> getConfig ()
	{
		// Loaded on first request and then shared by every caller for the life of the process.
		if (config == null)
			config = ConfigManager.getInstance ().getMiniJson ("artifact");
		return config;
	}

	//获得背包中神器碎片ID
	public static List<int> getPackArtifactIdList (int id)
	{
		List<int> artiNoList = new List<int> ();
		// Checks the seven ids after the artifact id, e.g. 1001 to 1007 for 1000, keeping those
		// with a nonzero count.
		for (int i = id + 1; i <= id + 7; i++) {
			ToolVO vo = PackListUtil.getInstance ().getVoInBag (i + "");
						if (vo.counts != 0) {
								artiNoList.Add (int.Parse (vo.id));
						}
				}
	   return artiNoList;
	}

	//获得神器碎片List
	public static List<object> getPackArtifactItem (int artifactId)
	{
		
		List<object> artiList = new List<object> ();
		List<object> idArray = JsonUtil.getMiniObject (getConfig (), artifactId + ".position") as List<object>;
		// Zero-count items are kept so that index i-1 stays part i; the count comes from the
		// position list rather than a fixed seven.
		for (int i = artifactId + 1; i <= artifactId + idArray.Count; i++) {
			ToolVO vo = PackListUtil.getInstance ().getVoInBag (i + "");
			artiList.Add (vo);
		}
		return artiList;
	}

	//判断背包中是否拥有该神器碎片
	public static bool isOwnFragment (int artifactId)
	{
		foreach (ToolVO a in getPackArtifactItem (artifactId)) {
			if (a.counts > 0)
				return true;
		}
		return false;
	}
	//有新的碎片 或是激活
	public static bool isOwnNewFragment (Proto.ProtoMagicActBase data)
	{
		List<object> art = ArtifactUtil.getPackArtifactItem (data.magic_id);
		for (int i = 1; i <= art.Count; i++) {
			int ownedCount = (art [i - 1] as ToolVO).counts;
			// True for an owned fragment of a part not yet in data.part, or for any owned fragment
			// once the artifact is active.
			if (ownedCount > 0 && (!data.part.Contains (i) || data.active == 1))
				return true;
		}
		return false;
	}

	public static bool exitInPack (int artifactId, int part)
	{
		// Drops the last digit and adds the part, e.g. artifact 1000 with part 4 gives 1004.
		int partArtifactId = Convert.ToInt32 (artifactId) / 10 * 10 + part;
		return getPackArtifactIdList (artifactId).Contains (partArtifactId);
	}

	private static List<UISprite> imageList = new List<UISprite> ();

	public static void addBling (UISprite img)
	{
		imageList.Add (img);
	}

	public static void clearBling()
	{
		imageList.Clear ();
	}
	private static int count = 0;
	public static void blingbling (float _minAlpha, float _maxAlpha,float _roundTime)
	{
		minAlpah = _minAlpha;
		maxAlpha = _maxAlpha;
		roundTime = _roundTime;
		FrameTimerManager.getInstance ().add (1, int.MaxValue, bling);
	}

	private static float minAlpah;
	private static float maxAlpha;
	private static float roundTime;

	private static void bling ()
	{
		// The sine repeats every 30*roundTime calls, e.g. 60 for roundTime 2; count is never
		// reset, so a restart resumes the old phase.
		float alpha = (float)Math.Sin (count++ / 30f * 2 * Math.PI/roundTime);
		// Maps -1..1 to 0..1 and then into the min..max range, e.g. sine 0 with range 0.3..1 gives
		// 0.65.
		alpha = alpha / 2 + 0.5f;
		alpha = alpha * (maxAlpha - minAlpah) + minAlpah;
		foreach (UISprite sp in imageList) {
			sp.alpha = alpha;
				}
	}

	public static void stopBling() 
	{
		FrameTimerManager.getInstance ().remove (bling);
	}



	public static List<int> activeIdList = new List<int>();


}
