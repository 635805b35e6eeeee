/*
 * Draws one phase of the heart route: a route image, ten progress balls and a skill icon, each
 * placed from config positions. Start creates the sprites off-screen at (-1000, 1000); setMap
 * swaps the route image and starts a coroutine that sets sprite names and positions from the
 * player's level, hides everything, then reveals it. All created atlas sprites are collected in
 * cleanList and cleaned in OnDestroy.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;
using Proto;
using System.Collections.Generic;
using System.Linq;

public class HeartMap : MonoBehaviour {

    private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();

    private UIAtlasSimpleBg skill;
    private UIAtlasSimpleBg skillGreenFrame;
    private List<UIAtlasSimpleBg> skillBalls = new List<UIAtlasSimpleBg>();

    private SimpleBg map;

    /// <summary>
    /// Last phase shown; a change makes the reveal animate one ball per frame.
    /// </summary>
    private int phase = 0;
    /// <summary>
    /// Phases whose tenth slot shows the skill icon instead of a plain ball.
    /// </summary>
    private int[] showSkillPhase = new int[]{
        1,3,4,5
    };
    
    void Start() {
        for (int i = 0; i < 10; i++) {
            UIAtlasSimpleBg skill = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("heart", "disable"), -1000, 1000, 1, 1);
            skill.depth = 2;
            skillBalls.Add(skill);
            cleanList.Add(skill);
        }
        skill = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("heart", "s1bg"), -1000, 1000, 1, 1);
        skill.depth = 2;
        cleanList.Add(skill);

        skillGreenFrame = UICreate.createUIAtlasSimpleBg(skill.gameObject, UrlManager.ModuleAtlasPath("heart", "skill_green_frame"), 0, 0, 1, 1);
        skillGreenFrame.depth = 3;
        cleanList.Add(skillGreenFrame);

    }

    public void setMap(Proto51403101 data, int phase) {
        if (map == null) {
            map = UICreate.createSimpleBg(gameObject, UrlManager.GetImagesPath("heart/route" + phase + ".png"), 350, -258, 0, 0);
            map.depth = 1;
        } else map.Url = UrlManager.GetImagesPath("heart/route" + phase + ".png");


        List<object> positions = JsonUtil.getMiniObject(HeartUtil.getConfig(), phase + ".position") as List<object>;

        // isWait is computed before this.phase is overwritten.
        StartCoroutine(setSkillBalls(data, phase, (this.phase != phase)));
        this.phase = phase;
    }

    /// <summary>
    /// Needs at least ten entries in positions, each a two-number list; JSON integers arrive as
    /// long, hence the double cast.
    /// </summary>
    IEnumerator setSkillBalls(Proto51403101 data, int phase, bool isWait) {
        yield return new WaitForEndOfFrame();
        List<object> positions = JsonUtil.getMiniObject(HeartUtil.getConfig(), phase + ".position") as List<object>;

        for (int i = 0; i < 10; i++) {
            List<object> posiInfo = positions[i] as List<object>;
            //大于data的活跃level
            int type = 0;
            // Global level index of ball i: in phase 2 with data.level 13, balls 0-2 become
            // "active", ball 3 "activate", balls 4-9 "disable".
            int curLevel = (phase - 1) * 10 + i;
            if (data.level > curLevel)
                type = 1;
            else if (data.level == curLevel) {
                type = 2;
            }


            string skillName = "disable";
            if (type == 1) {
                skillName = "active";
            } else if (type == 2) {
                skillName = "activate";
            }
            skillBalls[i].spriteName = skillName;


            skillBalls[i].transform.localPosition = new Vector3((int)((long)posiInfo[0]), (int)((long)posiInfo[1]));

            skillBalls[i].gameObject.SetActive(false);

            if (i == 9) {
                // Skill id is phase-1 but never below 1: phase 1 and phase 2 both use s1, phase 4
                // uses s3. The "g" suffix is added until the level passes ball 9.
                int skillId = phase - 1 < 1 ? 1 : phase - 1;
                string ski = "s" + skillId + "b" + (data.level > curLevel ? "" : "g");
                // The green frame only marks the icon when ball 9 is the current level.
                skillGreenFrame.gameObject.SetActive(type == 2);
                skill.spriteName = ski;
                skill.transform.localPosition = new Vector3((int)((long)posiInfo[0]), (int)((long)posiInfo[1]));
                skill.gameObject.SetActive(false);
            }
        }
        // Second pass reveals balls in order; in phases listed in showSkillPhase ball 9 stays
        // hidden and the icon shows in its place.
        for (int i = 0; i < 10; i++) {
            if (isWait) {
                yield return new WaitForEndOfFrame();
            }
            if (i == 9) {
                if (showSkillPhase.Contains(phase))
                    skill.gameObject.SetActive(true);
                else {
                    skill.gameObject.SetActive(false);
                    skillBalls[i].gameObject.SetActive(true);
                }
            } else
                skillBalls[i].gameObject.SetActive(true);
        }
    }

    void OnDestroy() {
        foreach (UIAtlasSimpleBg item in cleanList) item.Clean();
        cleanList.Clear();
    }
}
