/*
 * First ranking tab: it requests type 1, which HunterRankWindow maps to tab index 0, and gives its
 * fifth column its own heading.
 */
using UnityEngine;

public class RankTool : HunterRankBasePanel {

    protected override string[] GetName() {
        return new string[] { "排名", "角色名", "等级", "战力", "道具" };
    }

    public override string getTitle() {
        return "道具排行";
    }

    public override string getEnglishTitle() {
        return "RankTool";
    }

    protected override int GetIndex() {
        return 1;
    }

}
