/*
 * Shows a scene side panel with a sweep-progress line, a clickable task line, a countdown and
 * three monster rows with respawn timers. setData and setTaskData store each message, so Start can
 * reapply it if the message came before the labels existed. Clicking the task line walks the
 * player along the task's route. Clicking a row's name moves the player toward that monster. The
 * countdown runs through InvokeRepeating and starts only once, and each Cell refreshes its own row
 * every second from the last ProtoPairObj it was given.
 */
using System.Collections.Generic;
using UnityEngine;
using Proto;
using AssemblyCSharp;


public class FaeriesIslandInfoPanel : MonoBehaviour {

    public static FaeriesIslandInfoPanel instance;
    private UILabel sweepLabel;
    private UILabel killLabel;
    private BoxCollider bc;
    private UILabel lblLeftTime;
    /// <summary>
    /// -1 means no countdown has started yet; setData replaces it once, and later calls leave the
    /// running count alone.
    /// </summary>
    private int leftCount = -1;

    /// <summary>
    /// Last messages received, kept so Start can apply them if they arrived before the labels
    /// existed.
    /// </summary>
    Proto80401811 data;
    Proto81401821 data821;

    Dictionary<string, object> config;

    public FaeriesIslandInfoPanel()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        instance = this;
        UISprite taskbg = UICreate.createUISprite(gameObject, "task_bg", 34f, -13f);
        taskbg.depth = -1;
        taskbg.SetDimensions(270f, 235f,1);

        UICreate.createUISprite(gameObject, "noReadMail", 25f, -74f).SetDimensions(240, 3);

        sweepLabel = UICreate.createLabel(gameObject, LanUtil.getValue("112620"), -95, 85, 100, 30, 20);

        killLabel = UICreate.createNormalLabel(gameObject, "", -95, 70, 100, 30, 20);
        killLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
        killLabel.autoResizeBoxCollider = true;
         // autoResizeBoxCollider keeps the added collider sized to the label as its height grows
         // with the text, so the whole task text stays clickable.
         bc = killLabel.gameObject.AddComponent<BoxCollider>();

         UIEventListener.Get(bc.gameObject).onClick = Pathfinding;

        UILabel getTask = UICreate.createLabel(gameObject, LanUtil.getValue("112621"), -95, 35, 100, 30, 20);
        

        UILabel tips = UICreate.createHyLabel(gameObject, LanUtil.getValue("112622"), 15f, -117f, onTips);
        tips.effectStyle = UILabel.Effect.None;
        tips.color = Color.white;

        lblLeftTime = UICreate.createNormalLabel(gameObject, LanUtil.getValue("102303"), -95, -83, 250, 30, 20);
        lblLeftTime.color = Color.red;

        // Creates rows cell0 to cell2, 30 units apart at y 10, -20 and -50; setData finds them by
        // these names.
        for (int i = 0; i < 3; i++)
        {
            Cell cell = UICreate.create<Cell>(gameObject, 15f, 10f-i*30, 0f);
            cell.name = "cell" + i;
        }

        // Loaded before the stored data is replayed, because setTaskData reads the task text from
        // this config.
        config = ConfigManager.getInstance().getMiniJson("scene_task");

        if(data != null)
            setData(data);

        if(data821 != null)
            setTaskData(data821);

    }

    void onTips(GameObject go)
    {
        IntroduceWindow.getInstance(LanUtil.getValue("112623")).show();
    }

    public void setTaskData(Proto81401821 _data821)
    {
        data821 = _data821;
        // Before Start has created the labels the data is only stored; Start applies it.
        if (sweepLabel == null || killLabel == null)
            return;
        if (sweepLabel != null)
            sweepLabel.text = LanUtil.getValue("112620") + "（" + data821.current_progress + "/" + data821.total_progress + "）[-]";

        // Task id 0 hides the task line, replaces the sweep text and moves it down to y 70, into
        // the task line's place. Any other id moves the sweep text back to y 85.
        if (data821.task_id == 0)
        {
            killLabel.gameObject.SetActive(false);
            sweepLabel.text = LanUtil.getValue("112624");
            sweepLabel.transform.localPosition = new Vector3(-95f, 70f, 0f);
        }
        else
        {
            sweepLabel.transform.localPosition = new Vector3(-95f, 85f, 0f);
            if (killLabel != null)
            {
                killLabel.gameObject.SetActive(true);
                // The description under "<task_id>.after_accept.desc" in "scene_task" becomes
                // track text. Its placeholders are then filled with the first condition's value
                // and final_value, so cond_list needs at least one entry.
                killLabel.text =  new TaskTrackVO(JsonUtil.getString(config, data821.task_id + ".after_accept.desc")).trackText;
                string tmp = string.Format(killLabel.text, data821.cond_list[0].value, data821.cond_list[0].final_value);
                killLabel.text = tmp;
            }
        }
    }

    void Pathfinding(GameObject go)
    {
        // Rebuilds the route from the same config description the label uses and walks the player
        // there; this relies on data821 having been set.
        WorldMapUtil.endPoint = new TaskTrackVO(JsonUtil.getString(config, data821.task_id + ".after_accept.desc")).routeVO;
        WorldMapUtil.endPoint.action = RolePlayer.SCENE;
        WorldMapUtil.moveTo(WorldMapUtil.endPoint);

    }

    public void setData(Proto80401811 data)
    {
        this.data = data;
       
        // Only the first message starts the one-second repeat; later messages update the monster
        // rows without restarting the count.
        if (leftCount == -1)
        {
            leftCount = data.left_time;
            InvokeRepeating("onFresh", 1f, 1f);
        }

        // Monsters past the third have no cell, and the null check skips them.
        for (int i = 0; i < data.monster.Count; i++)
        {
            if (transform.Find("cell" + i) != null)
                transform.Find("cell" + i).GetComponent<Cell>().setData(data.monster[i]);
        }
    }

    private void onFresh()
    {
        leftCount--;
        // Example: 605 becomes 604 and shows 10 and "04".
        if (leftCount % 60 >= 10)
            lblLeftTime.text = LanUtil.getValue("104703") + string.Format(":{0}分{1}秒", leftCount / 60, leftCount % 60);
        else
            lblLeftTime.text = LanUtil.getValue("104703") + string.Format(":{0}分{1}秒", leftCount / 60, "0" + (leftCount % 60));

        // Stops onFresh, the only Invoke on this panel, at zero or below.
        if (leftCount <= 0)
            CancelInvoke();
    }

    void onShop(GameObject g)
    {
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("HonorShop", 0, ModuleParam.ACTION_AUTO));
    }

    void OnDestroy()
    {
        instance = null;
    }

    /// <summary>
    /// One monster row. Its level and name come from the "robot" config, and clicking the name
    /// sends the player to the monster's position.
    /// </summary>
    class Cell : MonoBehaviour
    {
        private UILabel LV;
        private UILabel lblName;
        private UILabel lblLeftTime;
        private ProtoPairObj obj;
        private object config;
        void Start()
        {
            config = ConfigManager.getInstance().getMiniJson("robot");

            LV = UICreate.createLabel(gameObject, "", -110, -2, 100, 30, 20);
            lblName = UICreate.createNormalLabel(gameObject, "", -50, 8, 105, 30, 20);
            lblName.name = "teamName";
			
            lblName.autoResizeBoxCollider = true;
            BoxCollider bc = lblName.gameObject.AddComponent<BoxCollider>();
            UIEventListener.Get(lblName.gameObject).onClick = onGo;

            lblLeftTime = UICreate.createLabel(gameObject, LanUtil.getValue("112625"), 55, -2, 100, 30, 20);
            lblLeftTime.color = Color.green;

            // Runs every second, starting one second after Start; until setData supplies an
            // object, the refresh returns without changing anything.
            InvokeRepeating("setSetLabel", 1f, 1f);
        }

        public void setData(ProtoPairObj data)
        {
            this.obj = data;
        }

        void setSetLabel()
        {
            if (obj == null)
                return;

            LV.text = "[u]Lv" + JsonUtil.getString(config, obj.obj_id + ".lvl") + "[-]";
            lblName.text = "[u]" + JsonUtil.getString(config, obj.obj_id + ".name") + "[-]";
            lblLeftTime.color = Color.green;

            // A positive obj_value shows the remaining time in white, while zero and negative
            // values each show a fixed text in green.
            if (obj.obj_value > 0)
            {
                lblLeftTime.color = Color.white;
                lblLeftTime.text = LanUtil.getValue("112626") + TimeTransform.getInstance().transSeconds5(obj.obj_value);
            }
            else if (obj.obj_value == 0)
                lblLeftTime.text = LanUtil.getValue("112625");
            else
                lblLeftTime.text = LanUtil.getValue("112627");

            // The value is lowered locally each second, so the shown time counts down between
            // server messages until setData replaces the object.
            if (obj.obj_value > 0)
                obj.obj_value--;
        }

        void onGo(GameObject g)
        {
            object config = ConfigManager.getInstance().getMiniJson("scene");
            Vector2 vo = new Vector2();

            // The position is read from the "scene" config under "40011.monster.<obj_id>.posX" and
            // posY; obj must be set before the name is clicked.
            vo.x = JsonUtil.getInt(config, "40011.monster."+obj.obj_id+".posX");
            vo.y = JsonUtil.getInt(config, "40011.monster." + obj.obj_id + ".posY");
            GlobalVar.player.moveToObject(vo, RolePlayer.SCENE);
        }
    }
}
