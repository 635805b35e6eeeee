/*
 * Click handler that cycles the selected target through TabThing's distance-sorted list. A click
 * re-sorts at most every 5 seconds, then looks first for bosses and users within MONSTER_RANGE,
 * and falls back to scanning up to 20 entries under range rules. The chosen thing becomes
 * selected, FightConfig.selectedId is updated and "showNpcHead" is sent. A 15-tick cooldown in f
 * then blocks clicks and is drawn as a filling dark mask.
 */
using UnityEngine;
using AssemblyCSharp;

public class TabThingIcon : MonoBehaviour {
    /// <summary>
    /// Range limits compared with SortVO.dis: NPCs within 100, everything else within 500.
    /// </summary>
    private const int NPC_RANGE = 100;
    private const int MONSTER_RANGE = 500;
    /// <summary>
    /// Next list position to try; it wraps to 0 at the end of the list.
    /// </summary>
    private int tabIndex = 0;
    private float lastTime = 0;
    private UISprite mask;
    private ThingPlayer lastSelected = null;

    void Start() {
        gameObject.transform.localScale = Vector3.one;
        gameObject.transform.localPosition = new Vector3(-41, 293, 0);

        mask = UICreate.createUISprite(gameObject, "refresh", 0, 0, onClick);
        mask.depth = 5;

        UIButtonScale scale = mask.gameObject.AddComponent<UIButtonScale>();
        BoxCollider box = mask.gameObject.AddComponent<BoxCollider>();
        // The collider is 1.5 times the sprite size, which enlarges the click area.
        box.size = new Vector3(mask.width * 1.5f, mask.height * 1.5f, 0);
        // The field now points at the dark filled overlay, a child sprite of the clickable one.
        mask = UICreate.createUISprite(mask.gameObject, "refresh", 0, 0);
        mask.color = new Color(0, 0, 0, 0.5882353f);
        mask.type = UISprite.Type.Filled;
        mask.depth = 7;
        mask.fillAmount = 0;
    }

    private void onClick(GameObject g) {
        if (Time.realtimeSinceStartup - lastTime > 5) {
            lastTime = Time.realtimeSinceStartup;
            TabThing.getInstance().sort();
        }
        // Does nothing on an empty list, during cooldown, or in the two listed scenes; for
        // example, sceneId 28605 / 100 is 286.
        if (TabThing.getInstance().data.Count == 0 || f > 0 ||
            MapConfig.currSceneId == "60100" || PlayerData.getInstance().data.sceneId / 100 == 286) return;
        if (tabIndex >= TabThing.getInstance().data.Count)
            tabIndex = 0;
        int index = tabIndex;
        // If a boss or user is found, the index moves past it; otherwise the index saved before
        // the scan is restored.
        SortVO data = getBossOrPlayer();
        if (data != null)
            tabIndex++;
        else
            tabIndex = index;
        int count = 0;
        // Fallback scan of at most 20 entries, wrapping around: NPCs beyond 100 are skipped,
        // others beyond 500 are skipped, and users are skipped inside a fuben.
        while (data == null && count < 20) {
            data = TabThing.getInstance().data[tabIndex] as SortVO;
            if (data.data.kind == AnKind.NPC) {
                if (data.dis > NPC_RANGE) {
                    data = null;
                }
            } else {
                if (data.dis > MONSTER_RANGE) {
                    data = null;
                }else if (FuBenUtil.isFuben() && data.data.kind == AnKind.USER) {
                    data = null;
                }
            }
            count++;
            tabIndex++;
            if (tabIndex >= TabThing.getInstance().data.Count)
                tabIndex = 0;
        }

        if (data == null) return;
        ThingPlayer player = ThingUtil.getThingById(data.id);
        // Stops when the thing is gone, is already selected, or cannot be selected.
        if (player == null || player.data.roleId == FightConfig.selectedId || !MainWinUtil.canSelected(player.data)) return;
        if (lastSelected == null)
            lastSelected = ThingUtil.getThingById(FightConfig.selectedId);
        else {
            // Clears the flag on the current selection when it differs from lastSelected.
            if (lastSelected.data.roleId != FightConfig.selectedId && FightConfig.selectedId != 0) {
                ThingPlayer prevSelected = ThingUtil.getThingById(FightConfig.selectedId);
                if (prevSelected != null) prevSelected.selected = false;
            }
        }
        FightConfig.selectedId = player.data.roleId;
        player.selected = true;
        AppFacade.getInstance().SendNotification("showNpcHead", player.data);
        if (lastSelected != null && lastSelected != player) lastSelected.selected = false;
        lastSelected = player;
        // Cooldown: onFilled lowers f by one per timer tick, and clicks are ignored until f
        // reaches 0.
        f = 15;
        FrameTimerManager.getInstance("default").add(1, 15, onFilled);
    }

    /// <summary>
    /// Scans from tabIndex for a boss within range, or a user that can be attacked (any user when
    /// no ordinary monster is near). If the scan started mid-list, it retries once from 0; the
    /// retry starts at 0, so it cannot recurse again.
    /// </summary>
    private SortVO getBossOrPlayer() {
        bool hasMonster = this.hasMonster();
        bool first = tabIndex == 0;
        for (; tabIndex < TabThing.getInstance().data.Count; tabIndex++) {
            SortVO data = TabThing.getInstance().data[tabIndex] as SortVO;
            if (data.data.boss != 0 || data.data is UsData) {
                if (data.dis < MONSTER_RANGE) {
                    if (data.data.boss != 0)
                        return data;
                    else {
                        if (hasMonster) {
                            if (GlobalVar.fight.canAttack(ThingUtil.getThingById(data.id), 0))
                                return data;
                        } else {
                            return data;
                        }
                    }
                }
            }
        }
        if (!first) {
            tabIndex = 0;
            return getBossOrPlayer();
        }
        return null;
    }

    /// <summary>
    /// True when any non-boss monster is within MONSTER_RANGE.
    /// </summary>
    private bool hasMonster() {
        for (int i = 0; i < TabThing.getInstance().data.Count; i++) {
            SortVO data = TabThing.getInstance().data[i] as SortVO;
            if (data.dis < MONSTER_RANGE && data.data.boss == 0 && data.data.kind == AnKind.MONSTER) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Runs the same selection as a click, with no source object.
    /// </summary>
    public void changClick() {
        onClick(null);
    }

    private float f = 0;

    private void onFilled() {
        f--;
        // Mask fill tracks the remaining cooldown; for example, f = 10 gives 10 / 15, about 0.67.
        mask.fillAmount = f / 15;
    }
}
