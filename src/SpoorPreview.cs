/*
 * Shows one spoor on a rotating player model in a lazily created singleton window. showWindow
 * stores the id and opens the window; OnStart then builds the backboard, the rotation player
 * previewing that id and a name label from the config's cname. Clicking the parent object (when
 * there is one) closes the window. destroy also tears down the rotation player and sends the
 * "hideSpoorEffect" notification.
 */
using UnityEngine;
using AssemblyCSharp;

public class SpoorPreview : Window
{
    private int spoorId = 0;

    RotationPlayer rotationPlayer;
    private static SpoorPreview instance;
    UISprite bg;
    UILabel lblName;


    /// <summary>
    /// Creates the window's GameObject on first use and returns the same component while instance
    /// is not null.
    /// </summary>
    public static SpoorPreview getInstance()
    {
        if (instance == null)
        {
            GameObject go = new GameObject();
            instance = go.AddComponent<SpoorPreview>();
            go.name = "SpoorPreview";
        }
        return instance;
    }

    public void showWindow(int id)
    {
        this.spoorId = id;
        show();
    }

    protected override void OnStart()
    {

        z = -300;
        setSize(978,510);
        base.bg.gameObject.SetActive(false);
        base.closeBtn.gameObject.SetActive(false);


        bg = UICreate.createUISprite(content, "defaultBaseboard2", 414, -274);
        bg.SetDimensions(310,450);

		UISprite bg2 = UICreate.createUISprite (bg.gameObject, "playerBg", 0, -173);
		bg2.depth = 3;

        if (transform.parent != null)
        {
            UIEventListener listener = UIEventListener.Get(transform.parent.gameObject);
            // The handler removes itself before closing, so a second click on the parent does not
            // call destroy again.
            listener.onClick = delegate(GameObject go)
            {
                listener.onClick = null;
                destroy();
            };
        }

        if (rotationPlayer == null)
        {
            rotationPlayer = new RotationPlayer(content, "");
            // The model sits 10 units lower for the QingCang career than for other careers.
            rotationPlayer.setLocation(415,
                PlayerData.getInstance().data.career == (int)CareerEnum.QingCang ? -455 : -445, -200);
        }
        rotationPlayer.previewSpoor(spoorId);
        string spoorName = JsonUtil.getString(SpoorUtil.getConfig(),"spoor."+ spoorId +".cname");
        lblName = UICreate.createLabel(gameObject, spoorName , 367, -139, 100, 30, 20);
        lblName.effectStyle = UILabel.Effect.None;
        lblName.fontSize = 24;
        lblName.depth = 4;

        UISprite titleBg = UICreate.createUISprite(bg.gameObject, "titleBg4",2, 187);
        titleBg.SetDimensions(220, 33);
        titleBg.depth = 3;
    }

    public override void destroy()
    {
        base.destroy();
        if (rotationPlayer != null)
        {
            rotationPlayer.destroy();
        }
        AppFacade.getInstance().SendNotification("hideSpoorEffect");
    }
}
