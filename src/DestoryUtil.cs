using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Destroys the objects of a list of created widgets or objects and empties the list, so that
/// the list can be filled again.
/// </summary>
public static class DestoryUtil
{
	public static void disposeGo(List<GameObject> list, bool immediate = true)
	{
		if (list == null) return;
		foreach (GameObject go in list) {
			if (go == null) continue;
			if (immediate) Object.DestroyImmediate(go);
			else Object.Destroy(go);
		}
		list.Clear();
	}

	public static void disposeUISprite(List<UISprite> list)
	{
		disposeComponents(list);
	}

	public static void disposeUIAtlasSimpleBg(List<UIAtlasSimpleBg> list)
	{
		disposeComponents(list);
	}

	public static void disposeCustomButton(List<CustomInlayButton> list)
	{
		disposeComponents(list);
	}

	public static void disposeEquipImage(List<EquipImage> list)
	{
		disposeComponents(list);
	}

	public static void disposePetSkillCell(List<PetSkillCell> list)
	{
		disposeComponents(list);
	}

	public static void disposeMonoBehaviour(List<MonoBehaviour> list)
	{
		disposeComponents(list);
	}

	private static void disposeComponents<T>(List<T> list) where T : Component
	{
		if (list == null) return;
		foreach (T item in list)
			if (item != null) Object.Destroy(item.gameObject);
		list.Clear();
	}
}
