/*
 * Shows a clickable marker with the attacker's career portrait and name, filled from a
 * Proto80400383 message. setData may arrive before Start; the data is kept and applied once the
 * widgets exist. Clicking the portrait stops skill preparation and sends the player to fight the
 * attacker. A timer every 2 seconds removes the marker after a scene change or once attack_id is
 * 0.
 */
using UnityEngine;
using AssemblyCSharp;

//当自动挂机时被打红 在其上头顶显示 被谁打的
public class AttackedAlert : MonoBehaviour
{
    public static AttackedAlert instance;
    UISprite head;
    UILabel lblName;
    Proto.Proto80400383 data;
    int sceneId;

	void Start () 
    {
        instance = this;
        transform.localPosition = new Vector3(0, -160, 0);
        // go is handed to createUISprite along with the portrait sprite.
        head = UICreate.createUISprite(gameObject, "u1_f", 0, 0, go);
        head.depth = 5;
        UICreate.createUISprite(gameObject, "kill_sign", 10, -12).depth = 6;
        lblName = UICreate.createLabel(gameObject, "", 0, 46, 190, 30, 20);
        lblName.pivot = UIWidget.Pivot.Center;
        InvokeRepeating("check", 1, 2);

        if (data != null)
            setData(data);
       
	}

    public void setData(Proto.Proto80400383 data)
    {
        this.data = data;

        // Before Start, head is null, so this only stores the data; Start calls setData again. An
        // attack_id of 0 means no attacker is shown.
        if (head == null || data.attack_id == 0)
            return;

        // Careers are 1-based but sprites are 0-based: attack_career 2 gives "u1_f".
        head.spriteName = "u" + (data.attack_career - 1) + "_f";
        lblName.text = data.attack_name;
        sceneId = PlayerData.getInstance().data.sceneId;
    }

    void go(GameObject g)
    {
        if (SkillPrepare.instance != null)
        {
            SkillPrepare.instance.stop(false, false);
        }

        ThingPlayer tp = ThingUtil.getThingById(data.attack_id);
        if (tp != null)
        {
            GlobalVar.fight.setBasicSkill();
            GlobalVar.player.moveToObject(tp, RolePlayer.FIGHT);
        }
    }

    void check()
    {
        if (sceneId != PlayerData.getInstance().data.sceneId || data.attack_id == 0)
            Destroy(gameObject);
    }

    void OnDestroy()
    {
        instance = null;
    }
}
