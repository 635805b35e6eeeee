/*
 * Second ranking tab: it requests type 2, which HunterRankWindow maps to tab index 1, and gives
 * its fifth column its own heading.
 */
using UnityEngine;

public class RankScore : HunterRankBasePanel {

    protected override string[] GetName() {
        return new string[] { "排名", "角色名", "等级", "战力", "积分" };
    }

    public override string getTitle() {
        return "积分排行";
    }

    public override string getEnglishTitle() {
        return "RankScore";
    }

    protected override int GetIndex() {
        return 2;
    }
}
