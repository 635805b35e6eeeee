/*
 * A small popup that shows one entry of the "zhanfa" config, its description, next-level text and
 * requirement. It has a button that sends sFubenZhenFa with the entry's id. A single instance is
 * created on demand by getInstance and cleared after the button is pressed. Data given before the
 * UI exists is stored and replayed by initUI.
 */
using System.Collections.Generic;
using UnityEngine;

public class FuBenZhenfaPopup : Window
{
    /// <summary>
    /// Set by getInstance and cleared in onUp, so the next getInstance builds a new popup.
    /// </summary>
    public static FuBenZhenfaPopup instance;
    private UILabel lblName;
    private UILabel lblDesc;
    private UILabel lblNeed;
    private UILabel lblDesc2;
    private Button btnUp;
    private int id;
    private int lvl;
    protected override void OnStart()
    {
        initUI();
        setBGStyle("defaultBaseboard0");
    }
    private void initUI()
    {
        setSize(255, 180);
        lblName = UICreate.createLabel(content, "", 15, 8, 100, 30, 20);
        lblName.color = new Color(0f, 1f, 0f);
        lblDesc = UICreate.createLabel(content, "", 15, -15, 100, 30, 20);
        lblDesc.fontSize = 15;
        lblNeed = UICreate.createLabel(content, "", 15, -38, 100, 30, 20);
        lblNeed.fontSize = 15;
        lblDesc2 = UICreate.createLabel(content, "", 15, -61, 100, 30, 20);
        lblDesc2.fontSize = 15;
        btnUp = UICreate.createButton(content, "button", 0, 0, 125, 60, 24);
        btnUp.setText(LanUtil.getValue("102633"));
        btnUp.setLocation(130f, -100f, -10f);
        btnUp.setSize(85, 40);
        btnUp.onClick = new UIEventListener.VoidDelegate(onUp);
        btnUp.isClickSound = false;
        // Replays data stored by an earlier setData call. An id of 0 is treated as no data.
        if (id != 0)
        {
            setData(id, lvl);
        }
    }

    public override void show()
    {
        base.show();
    }

    /// <summary>
    /// Before initUI has run, this only stores id and lvl. Afterwards it looks up the config path
    /// id + "." + lvl; for example, id 3 and lvl 2 read "3.2".
    /// </summary>
    public void setData(int id, int lvl)
    {
        if (lblName == null)
        {
            this.id = id;
            this.lvl = lvl;
        }
        else
        {
            this.id = id;
            this.lvl = lvl;
            Dictionary<string, object> zhenfaConfig = AssemblyCSharp.JsonUtil.getMiniObject(AssemblyCSharp.ConfigManager.getInstance().getMiniJson("zhanfa"), id + "." + lvl) as Dictionary<string, object>;
            lblName.text = zhenfaConfig["name"].ToString();
            lblDesc.text = LanUtil.getValue("102634") + zhenfaConfig["desc"];
            lblDesc2.text = LanUtil.getValue("102635") + zhenfaConfig["next"];
            lblNeed.text = LanUtil.getValue("102636") + zhenfaConfig["zhenlin"];
        }
    }

    /// <summary>
    /// Sends the request, then destroys the popup and drops the static reference.
    /// </summary>
    private void onUp(GameObject g)
    {
        AssemblyCSharp.AudioUtil.playClickBtnSound();
        AssemblyCSharp.AppFacade.getInstance().SendNotification("sFubenZhenFa", this.id);
        destroy();
        instance = null;
    }

    public static FuBenZhenfaPopup getInstance()
    {
        if (instance == null)
        {
            // The popup is built on a new, otherwise empty GameObject named "myAlert".
            GameObject popupObject = new GameObject();
            instance = popupObject.AddComponent<FuBenZhenfaPopup>();
            popupObject.name = "myAlert";
        }
        return instance;
    }
}
