/*
 * Gives mutual exclusion to buttons, checkboxes, dots and tabs. getGroup returns a shared group
 * for each name, creating it on first request, and groups stay in a static dictionary that has no
 * removal. add ignores duplicates, and reset deselects every registered member of the four known
 * types.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 按钮和复选框，单选复选框都有这个属性，这个是用来实现互斥功能的
/// </summary>
public class ButtonGroup
{
	public ButtonGroup ()
	{
	}

	private static Dictionary<string, ButtonGroup> groupDic = new Dictionary<string, ButtonGroup>();

	private List<Component> list = new List<Component>();

	public static ButtonGroup getGroup(string groupName) {
		if (!groupDic.ContainsKey(groupName)) groupDic[groupName] = new ButtonGroup();
		return groupDic[groupName];
	}

	public void add(Component ponent) {
		if (this.list.IndexOf(ponent) < 0) this.list.Add(ponent);
	}

	public void reomve(Component ponent) {
		if (this.list.IndexOf(ponent) < 0) return;
		this.list.Remove(ponent);
	}

	public void reset() {
		Component ponent;
		int len = this.list.Count;
		for (int i = 0; i < len; i++) {
			ponent = this.list[i];
			// Members of any other component type are left untouched.
			if (ponent is Button) ((Button)ponent).Selected = false;
			if (ponent is CheckBox) ((CheckBox)ponent).Selected = false;
			if (ponent is CheckDots) ((CheckDots)ponent).Selected = false;
			if (ponent is TabButton) ((TabButton)ponent).Selected = false;
		}
	}
}
