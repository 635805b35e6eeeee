/*
 * Connects PureMVC notifications to the SkillWindow view. It subscribes to five skill
 * notifications and forwards each to the matching window method, unboxing the body as a List<int>
 * for scheme updates and as an int skill ID for the others.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;

public class SkillMediator : PureMVC.Patterns.Mediator
{
    public new const string NAME = "SkillMediator";
    public SkillMediator(object viewComponent): base(NAME, viewComponent)
    {
	}

    public SkillWindow getView()
    {
        return ViewComponent as SkillWindow;
    }

	public override IList<string> ListNotificationInterests ()
	{
        var arr = new List<string>();
        arr.Add(CommandName.r_skillList);
        arr.Add(CommandName.updateSkillScheme);
        arr.Add(CommandName.updateSkillEquipState);
        arr.Add(CommandName.s_selectSkill);
        arr.Add(CommandName.r_skillUpgrade);
        return arr;
	}

	/// <summary>
	/// r_skillList and r_skillUpgrade come from SkillProxy, and s_selectSkill comes from
	/// SkillListCell on icon press. updateSkillScheme as sent by SkillProxy.rSchemeList has no
	/// body, so the window receives null for it.
	/// </summary>
	public override void HandleNotification (PureMVC.Interfaces.INotification notification)
	{
		string name = notification.Name;
        object data = notification.Body;

        switch (name)
        {
            case CommandName.r_skillList:
                getView().SetSkillData();
                break;
            case CommandName.updateSkillScheme:
                getView().UpdateSkillScheme(data as List<int>);
                break;
            case CommandName.updateSkillEquipState:
                getView().UpdateSkillEquipState((int)data);
                break;
            case CommandName.s_selectSkill:
                getView().SetSelectedSkill((int)data);
                break;
            case CommandName.r_skillUpgrade:
                getView().rSkillUpgrade((int)data);
                break;
            default:
                break;
        }
	}
}
