using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The artifact model of the artifact window and its name. The artifact of tier t is entry t of
/// the masterpiece table (srcId, cname); loadModel(0) shows the current tier (lvl/10 + 1).
/// </summary>
public class MasterpieceModel : MonoBehaviour
{
	public GameObject masterpiece;
	public int wearId;

	private int showId;
	private UILabel lblName;

	public void loadModel (int level)
	{
		if (level == 0 && MasterpieceWindow.currAct != null)
			level = MasterpieceWindow.currAct.lvl / 10 + 1;
		showId = level;
		string srcId = JsonUtil.getString (MasterpieceUtil.getConfig (), showId + ".srcId");
		if (string.IsNullOrEmpty (srcId))
			return;
		LoadManager.getInstance ().LoadSceneUnity3d (UrlManager.ModelPath (srcId, "roles"), loadModelComplete, srcId);
	}

	private void loadModelComplete (LoadParam param)
	{
		if (this == null)
			return;
		if (masterpiece != null)
			Destroy (masterpiece);
		masterpiece = Instantiate (param.assetbundle.Load (param.customParam.ToString (), typeof(GameObject))) as GameObject;
		if (masterpiece == null)
			return;
		masterpiece.name = param.customParam.ToString ();
		masterpiece.transform.parent = transform;
		masterpiece.transform.localScale = Vector3.one;
		masterpiece.transform.localPosition = new Vector3 (155, -271, -200);
		EffectUitl.resetShader (masterpiece.transform);
		LoadManager.getInstance ().removeResource (param.url);
	}

	/// <summary>
	/// The name of the artifact shown, marked when it is the one worn.
	/// </summary>
	public void setText ()
	{
		if (lblName == null) {
			lblName = UICreate.createLabel (gameObject, "", 155, -80, 100, 30, 20);
			lblName.pivot = UIWidget.Pivot.Center;
			lblName.transform.localPosition = new Vector3 (155, -80, 0);
			lblName.depth = 3;
		}
		string name = JsonUtil.getString (MasterpieceUtil.getConfig (), showId + ".cname");
		lblName.text = showId == wearId ? FontConfig.makeColorStr (name, "00ff00") : name;
	}

	public void showModel ()
	{
		if (masterpiece != null)
			masterpiece.SetActive (true);
	}
}
