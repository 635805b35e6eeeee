/*
 * Loads the player_skill and monster_skill JSON tables from ConfigManager on first request and
 * caches each in a static field.
 */
using System.Collections.Generic;

public class SkillConfig
{
    private static Dictionary<string, object> playerSkill = null;

    public static int dragItemDepth;

    private static Dictionary<string, object> monsterSkill = null;
    /// <summary>
    /// 获取技能配置
    /// </summary>
    public static Dictionary<string, object> getConfig() {
        // A null result is not cached, so the load is attempted again on the next call.
        if (playerSkill == null) {
            playerSkill = AssemblyCSharp.ConfigManager.getInstance().getMiniJson("player_skill");
        }
        
        return playerSkill;
    }

    public static Dictionary<string, object> getMonsterConfig() {
        if (monsterSkill == null) {
            monsterSkill = AssemblyCSharp.ConfigManager.getInstance().getMiniJson("monster_skill");
        }

        return monsterSkill;
    }
}
