/*
 * Shows a tutorial arrow effect either on the task tracker or on the skill bar, through one lazily
 * created shared instance. task and the skill methods record the wanted placement in type and
 * start loading the arrow asset; loadBodyComplete then instantiates it, parents it and positions
 * it by that type. The task arrow and the skill arrow are held in separate fields so destroy can
 * remove one without the other.
 */
using System;
using UnityEngine;
using AssemblyCSharp;

public class ArrowControl
{
	private static ArrowControl instance;

	private GameObject g;

	/// <summary>
	/// Placement key read by loadBodyComplete when the load finishes, so whichever of task, skill1,
	/// skill2 or skill3 was called last before that moment decides where the arrow goes.
	/// </summary>
	private string type;

	private GameObject gameTask;

	private GameObject gameSkill;

	public void task()
	{
		type = "task";
		LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_xinshou_jiantou", "effects"), loadBodyComplete, null, null, null, 2);
	}

	public void skill1()
	{
		type = "skill1";
		if (gameSkill == null)
		{
			LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_xinshou_jiantou", "effects"), loadBodyComplete, null, null, null, 2);
		}
	}

	public void skill2()
	{
		type = "skill2";
		if (gameSkill == null)
		{
			LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_xinshou_jiantou", "effects"), loadBodyComplete, null, null, null, 2);
			return;
		}
		// An arrow already on the skill bar is moved rather than loaded again.
		gameSkill.transform.eulerAngles = new Vector3(45f, 180f, 180f);
		gameSkill.transform.localPosition = new Vector3(50f, 50f, -1f);
	}

	public void skill3()
	{
		type = "skill3";
		if (gameSkill == null)
		{
			LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_xinshou_jiantou", "effects"), loadBodyComplete, null, null, null, 2);
			return;
		}
		gameSkill.transform.eulerAngles = new Vector3(45f, 180f, 180f);
		gameSkill.transform.localPosition = new Vector3(-108f, -111f, -100f);
	}

	public void loadBodyComplete(LoadParam param)
	{
		g = UnityEngine.Object.Instantiate(param.assetbundle.Load("GUI_xinshou_jiantou", typeof(GameObject))) as GameObject;
		if (type == "task")
		{
			g.transform.parent = DataUtils.getTaskTrackGo.transform;
			gameTask = g;
		}
		else
		{
			g.transform.parent = DataUtils.getSkillGo.transform;
			gameSkill = g;
		}
		g.transform.localScale = new Vector3(1f, 1f, 1f);
		g.transform.eulerAngles = new Vector3(45f, 180f, 180f);
		if (type == "task")
		{
			g.transform.localPosition = new Vector3(-165f, -79f, -100f);
		}
		if (type == "skill1")
		{
			g.transform.localPosition = new Vector3(-20f, -70f, -100f);
		}
		if (type == "skill2")
		{
			g.transform.localPosition = new Vector3(50f, 50f, -100f);
		}
		if (type == "skill3")
		{
			g.transform.localPosition = new Vector3(-108f, -111f, -100f);
		}
	}

	/// <summary>
	/// Any value other than "task" removes the skill arrow; each field is cleared so the next skill
	/// call loads a new arrow.
	/// </summary>
	public void destroy(string t)
	{
		if (t == "task")
		{
			UnityEngine.Object.Destroy(gameTask);
			gameTask = null;
		}
		else
		{
			UnityEngine.Object.Destroy(gameSkill);
			gameSkill = null;
		}
	}

	public static ArrowControl getInstance()
	{
		if (instance == null)
		{
			instance = new ArrowControl();
		}
		return instance;
	}
}
