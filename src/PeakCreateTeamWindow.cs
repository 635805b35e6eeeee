/*
 * Builds a dialog for naming a new team and picking one of five icons, then sends the icon number
 * and the typed name as "sPeakCreateTeam". The preview sprite teamIcon is the shared state:
 * clicking a grid cell copies that cell's name into teamIcon.spriteName and moves the single
 * selection frame onto the cell. changeName later turns that sprite name back into the icon
 * number. Character filtering is attached one second after setup through Invoke, and changeName
 * rejects empty, placeholder or filtered text before sending anything.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

public class PeakCreateTeamWindow : Window
{
    private Button btnSure;
    private TextInput nameInput;  
	private UISprite teamIcon;
    private UISprite selectBg;

    protected override void OnStart()
    {
        initUI();
	}

	private void initUI()
	{
		setSize(502, 331);
        base.bg.depth = -1;
		setBGStyle ("defaultBaseboard0");

		UICreate.createUISprite(content,"defaultBaseboard6",251, -104).SetDimensions(456,198);
		UICreate.createUISprite(content,"titleBg1",251, 14).SetDimensions(300,33);
		UICreate.createLabel(content,LanUtil.getValue(111711),196, 14, 100, 30, 28).depth =1;
        UICreate.createNormalLabel(content,"[1b241b]创建战队需要消耗[00990e]10W[-]绑铜[-]",180,-156,290,30,20).depth = 2;

        nameInput = UICreate.createInput(content, 139 , -112, 315, 30);
        // The leading spaces only pad the placeholder; changeName removes every space before
        // comparing, so an untouched placeholder still counts as no name.
        nameInput.setText("                   "+LanUtil.getValue(111700));
        nameInput.maxLines = 1;
        nameInput.maxBytes = 12;    

        // Cells are named team_1 to team_5, and each name serves both as the preview sprite name
        // and as the source of the icon number sent to the server.
        for (int i = 0; i < 5; i++)
        {
            UISprite icon = UICreate.createUISprite(content, "single_grid", 86 + i * 85, -48, onSelect);
            icon.name = "team_" + (i + 1);
            icon.SetDimensions(76, 76);      
            UICreate.createUIAtlasSimpleBg(icon.gameObject, UrlManager.ModuleAtlasPath("peakVS", "team_" + (i + 1) , "uiatlas"), 0, 0).depth = 2;
            // The only selection frame is created under the first cell, so team_1 starts selected,
            // which matches the preview built below with "team_1".
            if (i == 0)
            {
                selectBg = UICreate.createUISprite(icon.gameObject, "cellSelect");
                selectBg.depth = 1;
                selectBg.SetDimensions(82, 82);
            }
        }

        UISprite ss = UICreate.createUISprite(content, "cutoffRule", 251, -96);
        ss.depth = 1;
        ss.SetDimensions(439,2);

      
        UICreate.createUISprite(content, "single_grid", 86, -135).SetDimensions(76, 76);
        teamIcon = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("peakVS", "team_1", "uiatlas"), 86, -135);
        teamIcon.depth = 2;


        btnSure = UICreate.createButton (content, LanUtil.getValue(111712) , 251, -234, 105, 55, 24);
		btnSure.onClick = changeName;

        // Until delay runs, onValidate is unset, so characters typed during the first second are
        // not filtered.
        Invoke("delay",1f);
    }

    protected override void OnLaterStart()
    {
        base.OnLaterStart();
        base.closeBtn.transform.localPosition = new Vector3(470,0,0);
    }

    private void delay()
    {
        nameInput.GetComponent<UIInput>().onValidate = OnRoleNameValidate;
    }

    /// <summary>
    /// Keeps characters from 0x4E00 through 0x9FA5, A to Z, a to z and 0 to 9. Returning '\0' makes
    /// the UIInput drop the character, so 'k' and '7' pass while a space or '_' is refused.
    /// </summary>
    private char OnRoleNameValidate(string text, int charIndex, char addedChar)
    {
        if (addedChar >= 0x4E00 && addedChar <= 0x9FA5)
            return addedChar;

        if (addedChar >= 'A' && addedChar <= 'Z')
            return addedChar;

        if (addedChar >= 'a' && addedChar <= 'z')
            return addedChar;

        if (addedChar >= '0' && addedChar <= '9')
            return addedChar;

        return '\0';
    }

    private void onSelect(GameObject go)
    {
        // go.name is "team_N", so the preview switches to the clicked icon, and the frame is
        // reparented and recentred on that cell.
        teamIcon.spriteName = go.name;
        selectBg.transform.parent = go.transform;
        selectBg.transform.localPosition = Vector3.zero;
    }	

    private void changeName(GameObject go)
    {
        // Spaces are stripped here only for the checks below.
        string name = nameInput.getText().Replace(" ","");
    
        if (name.Length == 0 || name == LanUtil.getValue(111700))
        {
            OperateAlert.getInstance().show(LanUtil.getValue(111710));
        }
        else if (FilterText.GetInstance().IsInvalid(name, true) || name.Contains("\\"))
        {
            OperateAlert.getInstance().show(Lang.getValue("100686"));
        }
        else
        {
            List<string> arr = new List<string>();
            // "team_3" becomes "3", which PeakVSCommand parses with int.Parse before calling
            // createTeam.
            arr.Add(teamIcon.spriteName.Replace("team_", ""));
            arr.Add(nameInput.getText());
            AppFacade.getInstance().SendNotification("sPeakCreateTeam", arr);
        }
    }
}
