/*
 * Shows a modal prompt asking whether to join a team fuben, with a confirm button and an exit
 * button that counts down from 30. Either button, or the countdown reaching zero, sends the
 * sFubenResponseTeam notification with 1 or 0. It also records that answer in the static choose
 * field, stops the shared timer and destroys the window. destroy clears the static instance, so
 * the next getInstance call builds a fresh window.
 */
using AssemblyCSharp;
using UnityEngine;

public class FubenTeamConfirm:Window
{
  
    public static FubenTeamConfirm instance;
    private string desStr = LanUtil.getValue("102356");
    private UILabel desLabel;
    private UISprite loadBg;
    private Button btnExit;
    private Button btnSubmit;
    public static int choose = 0;
    //剩余秒数
    private int leftCount = 0;

    protected override void OnStart()
    {
        initUI();
        isDispose = true;
        setBGStyle("defaultBaseboard0");
        base.closeBtn.gameObject.SetActive(false);
    }

    private void initUI()
    {
        setSize(300, 200);
        desLabel = UICreate.createYellowLabel(content, desStr, 46, -30, 100, 30, 20);
        desLabel.name = "desLabel";
        desLabel.pivot = UIWidget.Pivot.Left;
        desLabel.SetDimensions(300, 30);

        btnSubmit = UICreate.createButton(content, "button", 0, 0, 125, 60, 18);
        btnSubmit.setText(LanUtil.getValue("102357"));
        btnSubmit.setLocation(80, -105, -10);
        btnSubmit.setSize(100, 50);
        btnSubmit.onClick = onSubmit;
        btnSubmit.isClickSound = false;
        btnSubmit.setDepth(2);
        
        btnExit = UICreate.createButton(content, "button", 0, 0, 125, 60, 18);
        // Starts at 30 to match the count that show sets before the first tick.
        btnExit.setText(string.Format(LanUtil.getValue("102358"), 30));
        btnExit.setLocation(215, -105, -10);
        btnExit.setSize(130, 50);
        btnExit.onClick = onExit;
        btnExit.isClickSound = false;
        btnExit.setDepth(2);

        // A 1500 by 1000 collider over the content swallows clicks, so nothing behind the prompt
        // can be pressed while it is open.
        BoxCollider bc = NGUITools.AddWidgetCollider(content);
        bc.center = new Vector3(0, 0, transform.localPosition.z + 1);
        bc.size = new Vector3(1500, 1000, 0);
    }

    public override void show()
    {
        base.show();
        leftCount = 30;
        // Registers onFresh on the shared default timer; onExit and onSubmit remove it before
        // destroy, so no further ticks reach the closed window.
        FrameTimerManager.getTimer("default").add(1, leftCount, onFresh, null);
    }

    private void onExit(GameObject g)
    {
        choose = 0;
        AppFacade.getInstance().SendNotification("sFubenResponseTeam", 0);
        FrameTimerManager.getTimer("default").remove(onFresh);
        destroy();
    }

    private void onSubmit(GameObject g)
    {
        choose = 1;
        AppFacade.getInstance().SendNotification("sFubenResponseTeam", 1);
        FrameTimerManager.getTimer("default").remove(onFresh);
        destroy();
    }

    public override void destroy()
    {
        base.destroy();
        instance = null;
    }

    private void onFresh()
    {
        // Decrements first, so from 30 the label shows 29 after the first tick, and the thirtieth
        // tick reaches 0 and answers as exit.
        leftCount--;
        if (btnExit!=null)btnExit.setText(string.Format(LanUtil.getValue("102358"), leftCount));
        if (leftCount <= 0)
        {
            onExit(null);
        }
    }

    public static FubenTeamConfirm getInstance()
    {
        if (instance == null)
        {
            GameObject go = new GameObject();
            instance = go.AddComponent<FubenTeamConfirm>();
            go.name = "fubenFail";
        }
        return instance;
    }
}
