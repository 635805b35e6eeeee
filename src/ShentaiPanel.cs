/*
 * Builds a scene panel showing the scene name, the player's honor, a scene countdown and up to
 * four monster rows, each a nested Cell. setData may arrive before Start, so the proto is stored
 * and Start reapplies it once the rows exist. The first setData seeds the countdown and starts
 * onFresh every second; later calls only hand each row its monster entry. Each Cell counts its
 * entry down locally; clicking a row's name walks the player to that monster, and the button opens
 * the honor shop.
 */
using UnityEngine;
using AssemblyCSharp;
using ProtoBuf;

public class ShentaiPanel : MonoBehaviour
{
    /// <summary>
    /// Set on construction and cleared in OnDestroy, so other code sees null once the panel is
    /// gone.
    /// </summary>
    public static ShentaiPanel instance;
    private UILabel lblName, lblScore, lblLeftTime;
    private Proto.Proto80401511 data;
    /// <summary>
    /// -1 means no countdown has started yet; setData seeds and schedules onFresh only while it
    /// still holds -1.
    /// </summary>
    private int leftCount = -1;

    public ShentaiPanel()
    {
        instance = this;
    }

    void Start()
    {
        UISprite spBg = UICreate.createUISprite(gameObject, "defaultBaseboard8", 16, 21);
        spBg.depth = -1;
        spBg.SetDimensions(244f, 302f, 1f);
        UICreate.createUISprite(gameObject, "titleBg5", 15, 158).SetDimensions(240, 31);
        UICreate.createUISprite(gameObject, "defaultBaseboard15", 15, 1).SetDimensions(235,204);
        UICreate.createUISprite(gameObject, "cutoffRule", 17, -18).SetDimensions(238, 2);
        UICreate.createUISprite(gameObject, "bottomLight", 13, -120).SetDimensions(233, 20);

        lblName = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        lblName.pivot = UIWidget.Pivot.Center;
        lblName.transform.localPosition = new Vector3(16, 156 , 0);
        lblName.text = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("scene"), PlayerData.getInstance().data.sceneId + ".name");

        lblScore = UICreate.createNormalLabel(gameObject, "",-95, -68, 200, 30, 20);
        lblScore.color = new Color(49 / 255.0f,221 / 255.0f, 101 / 255.0f);

        UILabel label1 = UICreate.createNormalLabel(gameObject, "击杀BOSS或者小怪可获得荣誉和道具奖励", 0, 0, 226, 60,18);
        label1.transform.localPosition = new Vector3(-96, -24);

        UICreate.createUISprite(gameObject, "button_small", 73, -78, onShop).SetDimensions(73, 35);
        UICreate.createYellowLabel1(gameObject, "兑换", 53, -79, 100, 30, 20);

        lblLeftTime = UICreate.createNormalLabel(gameObject, LanUtil.getValue("102303"), 14, -115, 235, 30, 20);
        lblLeftTime.color = Color.red;
        lblLeftTime.pivot = UIWidget.Pivot.Center;
        lblLeftTime.transform.localPosition = new Vector3(14, -115, 0);

        // Rows are looked up again by the names cell0 to cell3 in setData, so these names must
        // match.
        for(int i = 0; i < 4; i++)
        {
            var go = UICreate.create<Cell>(gameObject, 0, 90 - i * 30, 0);
            go.name = "cell" + i;
        }

        if (data != null) setData(data);
    }

    public void setData(Proto.Proto80401511 data)
    {
        this.data = data;
        if(leftCount == -1)
        {
            leftCount = data.left_time;
            // First tick after one second, then every second, until onFresh calls CancelInvoke at
            // zero.
            InvokeRepeating("onFresh", 1, 1);
        }
 

        // Entries beyond the fourth have no row and are skipped, as are all entries before Start
        // has built the rows.
        for (int i = 0; i < data.monster.Count; i++)
        {
            if(transform.Find("cell"+i) != null)
                transform.Find("cell" + i).GetComponent<Cell>().setData(data.monster[i]);
        }
    }

    void onFresh()
    {
        leftCount--;
        // Seconds under ten get a leading zero: 124 left gives ":2分04秒", 130 gives ":2分10秒".
        if (leftCount % 60 >= 10)
            lblLeftTime.text = LanUtil.getValue("104703") + string.Format(":{0}分{1}秒", leftCount / 60, leftCount % 60);
        else
            lblLeftTime.text = LanUtil.getValue("104703") + string.Format(":{0}分{1}秒", leftCount / 60, "0"+leftCount % 60);

        lblScore.text = "荣誉:"+PlayerData.getInstance().data.moneyData.honor.ToString();
        if (leftCount <= 0)
            CancelInvoke();
    }

    private void onShop(GameObject g)
    {
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("HonorShop"));
    }

    void OnDestroy()
    {
        instance = null;
    }

    class Cell : MonoBehaviour
    {
        UILabel lblName, lblLeftTime;
        /// <summary>
        /// Monster entry whose obj_value holds the row's remaining seconds; setSetLabel decrements
        /// it in place each second.
        /// </summary>
        Proto.ProtoPairObj obj;
        object config;

        void Start()
        {
            config = ConfigManager.getInstance().getMiniJson("robot");
            lblName = UICreate.createNormalLabel(gameObject, "", -95, 8, 160, 30, 20);
            lblName.name = "teamName";
            lblName.autoResizeBoxCollider = true;
            lblName.gameObject.AddComponent<BoxCollider>();
            lblName.fontSize = 18;
            UIEventListener.Get(lblName.gameObject).onClick = onGo;

            lblLeftTime = UICreate.createLabel(gameObject, "", 77, -2, 100, 30, 20);
            lblLeftTime.pivot = UIWidget.Pivot.Center;
            lblLeftTime.color = Color.green;
            lblLeftTime.fontSize = 18;
            lblLeftTime.transform.localPosition = new Vector3(77,-2, 0);

            InvokeRepeating("setSetLabel", 1, 1);
        }

        public void setData(Proto.ProtoPairObj data)
        {
            obj = data;
        }

        /// <summary>
        /// Runs every second from Start and does nothing until setData supplies an entry. A
        /// positive obj_value shows a countdown and then drops by one, zero shows 已刷新 and a
        /// negative value shows 已击杀, so a row reaching zero switches to the refreshed text on the
        /// next tick.
        /// </summary>
        void setSetLabel()
        {
            if (obj == null) return;
            lblName.text = "[u]" + JsonUtil.getString(config, obj.obj_id + ".name") + "[-]";

            lblLeftTime.color = Color.green;
            if (obj.obj_value > 0)
            {
                lblLeftTime.color = Color.white;
                lblLeftTime.text = "倒计时:" + TimeTransform.getInstance().transSeconds5(obj.obj_value);
            }
            else if(obj.obj_value== 0)
                lblLeftTime.text = "已刷新";
            else
                lblLeftTime.text = "已击杀";

            if (obj.obj_value > 0)
                obj.obj_value--;
        }

        void onGo(GameObject g)
        {
            object ob = ConfigManager.getInstance().getMiniJson("scene");
            Vector2 vec;
            // Coordinates come from the scene config under the fixed key 40009, keyed by the
            // monster's obj_id, not by the current sceneId.
            vec.x = JsonUtil.getInt(ob, "40009.monster." + obj.obj_id + ".posX");
            vec.y = JsonUtil.getInt(ob, "40009.monster." + obj.obj_id + ".posY");
            GlobalVar.player.moveToObject(vec, AssemblyCSharp.RolePlayer.SCENE);
        }
    }
}
