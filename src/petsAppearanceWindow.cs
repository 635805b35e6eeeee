/*
 * Shows a pet's appearance for a given phase and level in a small window. showWindow stores the
 * id, phase, level and next-level flag before calling show, and setData reads those fields when
 * OnStart builds the layout, so they must be set first. setData fills the title and level labels
 * from the evolution config and starts loading the pet's model bundle. loadMountsComplete then
 * works out the model name for the phase, puts an instance under the window's own orthographic
 * camera with per-model placement, and requests the model's effects. Each effect bundle loads
 * separately, and LoadMountEffectsCompelete attaches it to a named bone on the current petModel.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;

public class petsAppearanceWindow : Window
{
	public GameObject petModel = null;
	/// <summary>
	/// Set by getInstance on its first call and returned by later calls.
	/// </summary>
	private static petsAppearanceWindow instance;
	private UISprite bgs;
	private UISprite bgs1;
	private UILabel titleText;
	private UILabel petsLevelText;
	/// <summary>
	/// Phase key into the evolution config, used in paths of the form
	/// "&lt;showPhase&gt;.PetPhase.&lt;i&gt;.lvl.0".
	/// </summary>
	public int showPhase;
	/// <summary>
	/// Starts as the pet id passed to showWindow and is parsed as an int for config lookups;
	/// loadMountsComplete replaces it with the resolved model name.
	/// </summary>
	public string petModelName;
	private Camera camera;
	private int petsLevel;
	/// <summary>
	/// Collects the URL of each effect bundle that LoadMountEffects requests.
	/// </summary>
	private List<string> mountCleanList = new List<string>();
	/// <summary>
	/// When true, the level label uses the next-level format instead of the requirement format.
	/// </summary>
	private bool b_nextLvl = false;

	protected override void OnStart ()
	{
		this.initUI ();
	}

	private void initUI ()
	{
		setSize (310, 370);
		this.setBGStyle ("defaultBaseboard0");

		// The pet model is parented to this camera. Clearing only depth draws it over what earlier
		// cameras rendered, and depth 1 orders it after cameras with lower depth.
		camera = UICreate.create<Camera> (gameObject, -2000f, 0f, 0f);
		camera.clearFlags = CameraClearFlags.Depth;
		camera.cullingMask = 1;
		camera.orthographic = true;
		camera.depth = 1f;
		camera.orthographicSize = 1f;

		bgs = UICreate.createUISprite (content, "defaultBaseboard1", 155, -140);
		bgs.SetDimensions (275, 280);
		bgs.name = "bgs";
		bgs1 = UICreate.createUISprite (content, "petBg", 150, -205);
		bgs1.SetDimensions (261, 141);
		bgs1.depth = 1;
		bgs1.name = "bgs1";
		UISprite titleBg = UICreate.createUISprite (content, "titleBg7", 155, 20);
		titleBg.SetDimensions (260, 30);
		titleBg.depth = 2;

		titleText = UICreate.createLabel (titleBg.gameObject, "", 0, 0, 100, 30, 20);
		titleText.pivot = UIWidget.Pivot.Center;
		titleText.transform.localPosition = new Vector3 (0f, -2f, 0f);
		titleText.depth = 3;

		// This text is replaced, because every branch of setData assigns petsLevelText.
		petsLevelText = UICreate.createLabel (content, "已达最高阶形态", 0, 0, 100, 30, 20);
		petsLevelText.pivot = UIWidget.Pivot.Center;
		petsLevelText.color = Color.black;
		petsLevelText.transform.localPosition = new Vector3 (155, -298, 0);
		petsLevelText.depth = 3;
		// Runs once at the end of the layout, so the fields from showWindow must already be set.
		setData ();
	}

	/// <summary>
	/// Chooses the label texts by one of three cases: below MAX_LVL and below the first phase
	/// threshold, below MAX_LVL and past it, or at or above MAX_LVL. For example, with a threshold
	/// maxLvl of 23 and b_nextLvl false, the level label gets 2 and 3 from 23 / 10 and 23 % 10.
	/// </summary>
	private void setData ()
	{
		if (petsLevel < petsEvolutionWindow.MAX_LVL) {
			// Level required by the first PetPhase entry of showPhase; any level below it is shown
			// as phase 1.
			int maxLvl = JsonUtil.getInt (MountEvolutionConfig.getEvolutionConfig (), showPhase.ToString () + ".PetPhase.0.lvl.0");
			if (petsLevel < maxLvl) {
				titleText.text = string.Format (LanUtil.getValue ("112550"), 1);
				if (b_nextLvl)
					petsLevelText.text = string.Format (LanUtil.getValue ("112553"), 1);
				else
					petsLevelText.text = string.Format (LanUtil.getValue ("112551"), maxLvl / 10, maxLvl % 10);
			} else {
				// getSkillLevel with true returns lvl.1 of the entry after the last threshold
				// reached.
				titleText.text = string.Format (LanUtil.getValue ("112550"), getSkillLevel (petsLevel, true));
				if (b_nextLvl)
					petsLevelText.text = string.Format (LanUtil.getValue ("112553"), getSkillLevel (petsLevel, true));
				else
					petsLevelText.text = string.Format (LanUtil.getValue ("112551"), getSkillLevel (petsLevel, false) / 10, getSkillLevel (petsLevel, false) % 10);
			}
		} else {
			// At max level the phase is read from the pet's own config through its numeric id, not
			// through showPhase.
			titleText.text = string.Format (LanUtil.getValue ("112550"), getPetsPhaseLvl (int.Parse (petModelName), petsLevel));
			if (b_nextLvl)
				petsLevelText.text = string.Format (LanUtil.getValue ("112553"), getPetsPhaseLvl (int.Parse (petModelName), petsLevel));
			else
				petsLevelText.text = LanUtil.getValue ("112547");
		}
		// The bundle URL is built from the pet id, and loadMountsComplete finishes the setup when
		// the bundle arrives.
		LoadManager.getInstance ().LoadSceneUnity3d (UrlManager.ModelPath (petModelName, "mounts"), loadMountsComplete, null, null, null, 2);
	}

	/// <summary>
	/// Walks the pet's PetPhase entries in order and keeps lvl.1 of the last entry whose lvl.0
	/// threshold lvl reaches. With ascending thresholds that is the highest phase reached. It
	/// returns 0 when lvl is below every threshold. For example, thresholds 10 and 20 with lvl 15
	/// return entry 0's lvl.1.
	/// </summary>
	private int getPetsPhaseLvl (int petId, int lvl)
	{
		int returnInt = 0;
		List<object> Arr = JsonUtil.getMiniObject (MountEvolutionConfig.getPetConfig (), petId.ToString () + ".PetPhase") as List<object>;
		for (int i = 0; i < Arr.Count; i++) {
			int mlvl = JsonUtil.getInt (MountEvolutionConfig.getPetConfig (), petId.ToString () + ".PetPhase." + i + ".lvl.0");
			if (lvl >= mlvl) {
				returnInt = JsonUtil.getInt (MountEvolutionConfig.getPetConfig (), petId.ToString () + ".PetPhase." + i + ".lvl.1");
			}
		}
		return returnInt;
	}

	/// <summary>
	/// Makes the same scan over showPhase's evolution config but reads from entry i + 1 of the last
	/// threshold reached: its lvl.0 when b_Phase is false, or its lvl.1 when true. For example,
	/// thresholds 10, 20 and 30 with lvl 25 match entries 0 and 1, so the value comes from entry 2.
	/// It returns 0 when no threshold is reached.
	/// </summary>
	private int getSkillLevel (int lvl, bool b_Phase = false)
	{
		int returnInt = 0;
		List<object> Arr = JsonUtil.getMiniObject (MountEvolutionConfig.getEvolutionConfig (), showPhase.ToString () + ".PetPhase") as List<object>;
		for (int i = 0; i < Arr.Count; i++) {
			int mlvl = JsonUtil.getInt (MountEvolutionConfig.getEvolutionConfig (), showPhase.ToString () + ".PetPhase." + i + ".lvl.0");
			if (lvl >= mlvl) {
				if (!b_Phase) {
					returnInt = JsonUtil.getInt (MountEvolutionConfig.getEvolutionConfig (), showPhase.ToString () + ".PetPhase." + (i + 1) + ".lvl.0");
				} else {
					returnInt = JsonUtil.getInt (MountEvolutionConfig.getEvolutionConfig (), showPhase.ToString () + ".PetPhase." + (i + 1) + ".lvl.1");
				}
			}
		}
		return returnInt;
	}

	private void loadMountsComplete (LoadParam param)
	{
		// Returns without building a model while MountWindow is open.
		if (MountWindow.instance != null) {
			return;
		}
		// Unity's overloaded == makes a destroyed component compare equal to null, so a callback
		// that arrives after the window is gone stops here.
		if (this == null || gameObject == null) {
			return;
		}
		if (petModel != null) {
			// Removes a model left from an earlier load, so that only one is shown.
			Object.Destroy (petModel);
		}
		// Below MAX_LVL the model for the next phase (phase + 1) is shown; at max level the
		// current phase's model is shown.
		if (petsLevel < petsEvolutionWindow.MAX_LVL) {
			petModelName = JsonUtil.getString (MountEvolutionConfig.getPetConfig (), petModelName + ".modelPhaseID." + (getPetsPhaseLvl (int.Parse (petModelName), petsLevel) + 1));
		} else {
			petModelName = JsonUtil.getString (MountEvolutionConfig.getPetConfig (), petModelName + ".modelPhaseID." + getPetsPhaseLvl (int.Parse (petModelName), petsLevel));
		}

		// The asset in the bundle is looked up by the resolved model name, not by the pet id that
		// the bundle URL was built from.
		petModel = Object.Instantiate (param.assetbundle.Load (petModelName, typeof(GameObject)), transform.localPosition, Quaternion.identity) as GameObject;
		// After parenting, the local position, scale and rotation below are relative to the window
		// camera.
		petModel.transform.parent = camera.transform;
		petModel.transform.localScale = new Vector3 (1, 1, 1);
		petModel.transform.localPosition = new Vector3 (145f, -280f, 500f);
		petModel.transform.eulerAngles = new Vector3 (0, 160, 0);
		petModel.GetComponent<Animator> ().SetInteger ("action", 0);

		// Per-model overrides of the default placement. All the names in these blocks are
		// distinct, so at most one block applies.
		if (petModelName == "70000003" || petModelName == "70001003" || petModelName == "70002003") {
			petModel.transform.localScale = new Vector3 (1.5f, 1.5f, 1.5f);
			petModel.transform.localPosition = new Vector3 (0f, -100f, 500f);
			petModel.transform.eulerAngles = new Vector3 (0, -177, 0);
		}
		if (petModelName == "70000005" || petModelName == "70001005" || petModelName == "70002005") {
			petModel.transform.localScale = new Vector3 (1, 1, 1);
			petModel.transform.localPosition = new Vector3 (0f, -95f, 500f);
			petModel.transform.eulerAngles = new Vector3 (0, 166, 0);
		}
		if (petModelName == "70000004") {
			petModel.transform.localPosition = new Vector3 (0f, -140, 500f);
			petModel.transform.localEulerAngles = new Vector3 (0, -174, 0);
			petModel.transform.localScale = new Vector3 (1.1f, 1.1f, 1.1f);
		}
		if (petModelName == "70001004" || petModelName == "70002004") {
			petModel.transform.localPosition = new Vector3 (0f, -130, 500f);
			petModel.transform.localEulerAngles = new Vector3 (0, -174, 0);
			petModel.transform.localScale = new Vector3 (1.1f, 1.1f, 1.1f);
		} else if (petModelName == "70000002" || petModelName == "70001002" || petModelName == "70002002") {
			petModel.transform.localPosition = new Vector3 (0f, -100, 500f);
			petModel.transform.localScale = new Vector3 (1.5f, 1.5f, 1.5f);
			petModel.transform.eulerAngles = new Vector3 (0, 141, 0);
		} else if (petModelName == "70000001" || petModelName == "70001001" || petModelName == "70002001") {
			petModel.transform.localScale = new Vector3 (1.5f, 1.5f, 1.5f);
			petModel.transform.localPosition = new Vector3 (0f, -85, 500f);
			petModel.transform.eulerAngles = new Vector3 (7, 117, -19);
		}
		LoadMountEffects (petModelName); //加载坐骑特效
		// Releases the model bundle once the instance exists.
		LoadManager.getInstance ().removeResource (param.url);
	}

	/// <summary>
	/// Reads the model's petPoint list, where each entry pairs an attach-point name with an effect
	/// name. The "GUI_" prefix is added to form both the bundle and the asset name. Each effect
	/// loads on its own and passes its EffectVO to the callback as the custom parameter. The method
	/// returns early if the pet config is null.
	/// </summary>
	private void LoadMountEffects (string petModelName)
	{
		Dictionary<string, object> dic = MountEvolutionConfig.getPetConfig ();
		if (dic == null)
			return;
		List<object> Arr = JsonUtil.getMiniObject (dic, petModelName + ".petPoint") as List<object>;
		for (int i = 0; i < Arr.Count; i++) {
			EffectVO vo = new EffectVO ();
			List<object> para = Arr [i] as List<object>;
			vo.point = para [0].ToString ();
			vo.effect = "GUI_" + para [1].ToString ();
			string totalurl = UrlManager.ModelPath (vo.effect, "mounts/effects");
			mountCleanList.Add (totalurl);
			LoadManager.getInstance ().LoadSceneUnity3d (totalurl, LoadMountEffectsCompelete, vo, null, null, 2);
		}
	}

	/// <summary>
	/// Puts one loaded effect under the bone root/root_renwu/&lt;point&gt; of the current petModel
	/// and resets it to the bone's local origin. It returns early if that bone does not exist.
	/// </summary>
	private void LoadMountEffectsCompelete (LoadParam param)
	{
		string key, efName;
		EffectVO vo = param.customParam as EffectVO;
		key = vo.point;
		efName = vo.effect;
		Transform point = this.petModel.transform.FindChild ("root/root_renwu/" + vo.point);
		if (point == null) {
			return;
		}
		GameObject model = Object.Instantiate (param.assetbundle.Load (vo.effect, typeof(GameObject))) as GameObject;
		model.transform.parent = point;
		model.transform.localPosition = Vector3.zero;
		model.transform.localEulerAngles = Vector3.zero;
		model.transform.localScale = Vector3.one;
		EffectUitl.resetShader (model.transform);
		// Rebuilds the URL that LoadMountEffects requested, from the effect name, in order to
		// release it.
		LoadManager.getInstance ().removeResource (UrlManager.ModelPath (string.Format ("{0}", efName), "mounts/effects"));
	}

	public override void destroy ()
	{
		base.destroy ();
	}

	/// <summary>
	/// id must parse as an int, because setData and loadMountsComplete call int.Parse on it.
	/// </summary>
	public void showWindow (string id, int Phase, int lvl, bool b_NextLvl = false)
	{
		petModelName = id;
		showPhase = Phase;
		petsLevel = lvl;
		b_nextLvl = b_NextLvl;
		show ();
	}

	/// <summary>
	/// Creates the window on a new GameObject on the first call and returns the same component
	/// after that. Once that component is destroyed, Unity's null comparison causes the next call
	/// to create a new one.
	/// </summary>
	public static petsAppearanceWindow getInstance ()
	{
		if (instance == null) {
			GameObject container = new GameObject ();
			instance = container.AddComponent<petsAppearanceWindow> ();
			container.name = "petsAppearanceWindow";
		}
		return instance;
	}
}
