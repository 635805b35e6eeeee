/*
 * Draws one ladder player card with division, match-count and win-rate labels plus a career
 * background and portrait. With self=true it shows the local player, fills the labels from
 * Proto50102000, and draws the portrait in Start from the player's own career. With self=false it
 * shows an opponent: the labels shift right, they are filled from Proto50102004, and the portrait
 * is drawn when that data arrives. Start has to run before either setData, because both write to
 * labels that Start creates.
 */
using Proto;
using UnityEngine;

public class SLPlayerView : MonoBehaviour
{
    private UILabel lblDivision;
    private UILabel lblJoin;
    private UILabel lblWinRate;
    private GameObject labelGroup;
    private SimpleBg playerBg;
    private SimpleBg player;
    public bool self = true;

    /// <summary>
    /// Row 0 is the self side and row 1 the opponent side. Columns are indexed by career-1, so
    /// career has to be 1, 2 or 3.
    /// </summary>
    private Vector3[,] positions = new Vector3[2, 3] {
        { new Vector3(203, -228), new Vector3(210, -226), new Vector3(240, -226) },
        { new Vector3(719, -189), new Vector3(710, -186), new Vector3(681, -185) },
    };
    private Vector3[,] playerBgPos = new Vector3[2, 3] {
        { new Vector3(209, -228), new Vector3(215, -227), new Vector3(247, -228) },
        { new Vector3(712, -188), new Vector3(706, -187), new Vector3(674, -188) },
    };

    private ProtoLadderRank data;

    void Start()
    {
        this.labelGroup = UICreate.createGameObject(this.gameObject, 0, 0, 0);
        if (!this.self)
            this.labelGroup.transform.localPosition = new Vector3(435, -353);

        this.lblDivision = UICreate.createLabel(this.labelGroup.gameObject, "", 33, -33, 100, 30, 20);
        this.lblDivision.name = "lblDivision";
        this.lblDivision.depth = 1;
        this.lblDivision.effectStyle = UILabel.Effect.None;

        this.lblJoin = UICreate.createLabel(this.labelGroup.gameObject, "", 178, -33, 100, 30, 20);
        this.lblJoin.name = "lblJoin";
        this.lblJoin.depth = 1;
        this.lblJoin.effectStyle = UILabel.Effect.None;

        this.lblWinRate = UICreate.createLabel(this.labelGroup.gameObject, "", 305, -33, 100, 30, 20);
        this.lblWinRate.name = "lblWinRate";
        this.lblWinRate.depth = 1;
        this.lblWinRate.effectStyle = UILabel.Effect.None;
        this.lblWinRate.overflowMethod = UILabel.Overflow.ShrinkContent;
        this.lblWinRate.SetDimensions(200, 20);

        if (this.self)
            this.setPicture();
    }

    private void setPicture()
    {
        // The self side reads the local player's career, while the opponent side reads the
        // received rank data, which must already be set.
        int career = this.self ? AssemblyCSharp.PlayerData.getInstance().data.career : this.data.carrer;
        this.playerBg = UICreate.createSimpleBg(gameObject, UrlManager.GetImagesPath(string.Format("spanLadder/career{0}Bg.png", career)));
        this.playerBg.depth = 1;
        if (this.self)
        {
            // Rotating 180 degrees about Y mirrors the self-side art so it faces the opponent.
            this.playerBg.transform.localEulerAngles = new Vector3(0, 180);
        }
        // For example, an opponent with career 2 uses playerBgPos[1,1], which is (706,-187).
        Vector3 temp = this.playerBgPos[this.self ? 0 : 1, career - 1];
        this.playerBg.transform.localPosition = temp;

        // The position passed here is overwritten a few lines below by the table entry.
        this.player = UICreate.createSimpleBg(gameObject, UrlManager.GetImagesPath(string.Format("spanLadder/career{0}.png", career)), -235, -28);
        this.player.depth = 2;
        if (this.self)
        {
            this.player.transform.localEulerAngles = new Vector3(0, 180);
        }
        temp = this.positions[this.self ? 0 : 1, career - 1];
        this.player.transform.localPosition = temp;
    }

    public void setData(Proto50102000 data)
    {
        this.lblDivision.text = SpanLadderUtil.getDivision(data.lvl, data.sub_lvl, data.score);
        this.lblJoin.text = LanUtil.getValue(112347) + data.join;
        // The rate is truncated to a whole percent: win 7 of join 9 gives 100*7/9f = 77.8, shown
        // as 77. A join of 0 shows 0 instead of dividing by zero.
        int winRate = data.join != 0 ? (int)(100 * data.win / (float)data.join) : 0;
        this.lblWinRate.text = string.Format(LanUtil.getValue(112348), winRate);
    }

    public void setData(Proto50102004 _data)
    {
        this.data = _data.role_info;
        this.lblDivision.text = SpanLadderUtil.getDivision(this.data.lvl, this.data.sub_lvl, this.data.score);
        // For the opponent, the label named lblWinRate carries the name and lblJoin carries the
        // formatted win rate, so the opponent layout differs from the self layout.
        this.lblWinRate.text = LanUtil.getValue(112349) + this.data.role_name;
        this.lblJoin.text = string.Format(LanUtil.getValue(112348), this.data.win_rate);
        this.setPicture();
    }
}
