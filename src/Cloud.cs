using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// One cloud slot of TrainingWindow. Refresh shows the cloud's effect from effects/trainingEffect:
/// value 21 is an immortal cloud (GUI_xianQi), any other non-zero value a lingqi cloud
/// (GUI_lingQi), and the type picks the numbered variant 1..5. absorb bursts the cloud and empties
/// the slot. TrainingWindow removes these effect resources when it is destroyed.
/// </summary>
public class Cloud : MonoBehaviour
{
	/// <summary>The server's cloud_vc value of this slot; 0 means the slot is empty.</summary>
	public int cloudCount = 0;

	/// <summary>Name of the effect the slot should show; a load that finishes for another name is dropped.</summary>
	private string effectName = "";

	private GameObject effect;

	public void Refresh (int count, int type)
	{
		cloudCount = count;
		string name = count == 0 ? "" : getEffectPrefix () + type;
		if (name == effectName)
			return;
		clearEffect ();
		effectName = name;
		if (name == "")
			return;
		LoadManager.getInstance ().LoadSceneUnity3d (UrlManager.ModelPath (name, "effects/trainingEffect"), loadCloudComplete, name, priority: 2);
	}

	/// <summary>
	/// Collects the cloud: a non-empty slot plays its boom effect, then the slot is empty.
	/// </summary>
	public void absorb ()
	{
		if (cloudCount != 0) {
			string name = getEffectPrefix () + "_boom";
			LoadManager.getInstance ().LoadSceneUnity3d (UrlManager.ModelPath (name, "effects/trainingEffect"), loadBoomComplete, name, priority: 2);
		}
		cloudCount = 0;
		clearEffect ();
		effectName = "";
	}

	private string getEffectPrefix ()
	{
		return cloudCount == 21 ? "GUI_xianQi" : "GUI_lingQi";
	}

	private void loadCloudComplete (LoadParam param)
	{
		if (param.customParam.ToString () != effectName)
			return;
		clearEffect ();
		effect = createEffect (param);
	}

	private void loadBoomComplete (LoadParam param)
	{
		Destroy (createEffect (param), 1.0f);
	}

	private GameObject createEffect (LoadParam param)
	{
		GameObject go = Instantiate (param.assetbundle.Load (param.customParam.ToString (), typeof(GameObject))) as GameObject;
		go.transform.parent = transform;
		go.transform.localPosition = Vector3.zero;
		return go;
	}

	private void clearEffect ()
	{
		if (effect != null)
			Destroy (effect);
		effect = null;
	}
}
