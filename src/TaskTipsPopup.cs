/*
 * Shows a small popup with a greeting built from the player's nickname, a message and a confirm
 * button. Confirming forwards a click to a child of the open TaskPanel and closes the popup. One
 * instance is cached in a static field; getInstance creates it on demand and destroy clears it, so
 * the next call builds a fresh one.
 */
using AssemblyCSharp;
using UnityEngine;

public class TaskTipsPopup : Popup
{
    private static TaskTipsPopup instance;
    private Button btnSure;
    TextInput nameInput;
    public ToolVO data;

	/// <summary>
	/// Builds the layout once the component starts; the baseboard at depth -1 sits under the image
	/// at depth 1.
	/// </summary>
	void Start () 
	{
        this.transform.localScale      = Vector3.one;
        this.transform.localPosition = new Vector3(0, 0, -300);

        //创建bg

        var nbg = UICreate.createUISprite(gameObject, "defaultBaseboard0", 0, 15);
        nbg.depth = -1;
        nbg.SetDimensions(528, 251);
        var bg = UICreate.createSimpleBg(gameObject, UrlManager.GetImagesPath("revival/bg1.png"), -138, 38);
        bg.depth = 1;

        var border = UICreate.createUISprite(gameObject, "defaultBaseboard10", 0, 15);
        border.SetDimensions(480, 210);

        UICreate.createYellowLabel1(gameObject, string.Format(LanUtil.getValue(110410), GlobalVar.player.data.nickname), -91, 101, 200, 30, 20);
        
        UICreate.createNormalLabel(gameObject, "[563311]"+LanUtil.getValue(110411), -67, 76, 300, 200, 20);

        var btn = UICreate.createButton(gameObject, LanUtil.getValue(110412), 81, -51, 123, 59, 24);
        btn.onClick = go;


        var btnClose = UICreate.createButton(gameObject, "", 258, 135, 73, 73);
        btnClose.styleName = "closeButton";
        btnClose.onClick = onClose;
	}

    void go(GameObject g)
    {
        // Sends onClick to the second child under "gameObject/panel" of TaskPanel, so
        // TaskPanel.instance must be open and that path must exist.
        TaskPanel.instance.transform.Find("gameObject/panel").GetChild(1).SendMessage("onClick", gameObject);
    
        destroy();
    }

    void onClose(GameObject go)
    {
        destroy();
    }


   
    /// <summary>
    /// Clearing the static field lets getInstance create a new popup after this one is gone.
    /// </summary>
    public override void destroy()
    {
        
        base.destroy();
        instance = null;
    }


    public static TaskTipsPopup getInstance()
    {
        if (instance == null)
        {
            GameObject nGO = new GameObject();
            instance = nGO.AddComponent<TaskTipsPopup>();
        }
        return instance;
    }
}
