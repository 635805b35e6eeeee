/*
 * Builds one list cell for a customer-service record and links it to the reply panel's selection.
 * createChildren lays out the background, title bar and three labels once. setData then fills them
 * from the record. Clicking the cell, or being the first filled cell while nothing is selected,
 * makes it ReplyPanel's current selection and passes its record to ReadData.
 */
using System;
using System.Collections;
using UnityEngine;
using AssemblyCSharp;
using com.game;
using com.game.vo;
using com.game.open;
using Proto;

public class FeedBackItem : DragListCell {

    private UISprite bg;
    private UISprite titleBg;
    private UILabel timeLabel;
    private UILabel titleLabel;
    private UILabel typeLabel;

    private UIDragPanelContents uidPanel;

    /// <summary>
    /// Starts as an empty record in createChildren and is replaced by setData. OnThisClick and the
    /// reply panel read it.
    /// </summary>
    public ProtoCustomerSVCRecord vo;

    /// <summary>
    /// Each widget is created only while its field is still null, so running this again keeps the
    /// existing children.
    /// </summary>
    protected override void createChildren() {
        // Set before base.createChildren runs, so the click handler is attached even if the base
        // class uses it during setup.
        this.onClick = OnThisClick;
        base.createChildren();
        this.vo = new ProtoCustomerSVCRecord();
        if (bg == null) {
            bg = UICreate.createUISprite(this.gameObject, "defaultBaseboard6", 0, 0);
            bg.SetDimensions(216, 134);
            bg.name = "bg";
        }
        if (titleBg==null) {
            titleBg = UICreate.createUISprite(this.gameObject, "titleBg1", 0, 40);
            titleBg.SetDimensions(208, 33);
            titleBg.depth = 1;
            titleBg.name = "TitleBg";
        }
        if (timeLabel==null) {
            // Shows today's date as a placeholder until setData writes the record's send time.
            timeLabel = UICreate.createLabel(this.gameObject, DateTime.Today.ToShortDateString(), -75, 40, 100, 30);
            timeLabel.pivot = UIWidget.Pivot.Left;
            timeLabel.spacingX = -2;
            timeLabel.name = "timeLabel";
            timeLabel.depth = 3;
            timeLabel.color = FontConfig.WordColor;
        }
        if (titleLabel==null) {
            titleLabel = UICreate.createYellowLabel(this.gameObject, "", -96, 12, 100, 30);
            titleLabel.pivot = UIWidget.Pivot.TopLeft;
            titleLabel.name = "titleLabel";
            // ResizeHeight makes a long title grow downward from the top-left pivot instead of
            // being cut off.
            titleLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
            titleLabel.SetDimensions(190, 20);
            titleLabel.depth = 3;
        }
        if (typeLabel==null) {
            typeLabel = UICreate.createYellowLabel(this.gameObject, LanUtil.getValue(106688), -96, -50, 100, 30);
            typeLabel.name = "typeLabel";
            typeLabel.depth = 3;
        }
    }

    private void OnThisClick(GameObject go) {
        Hashtable data = new Hashtable();
        data["type"] = vo.record_type;
        data["content"] = vo.content;
        data["reply"] = vo.replay_content;
        data["isReply"] = vo.record_status;
        data["id"] = vo.record_id;
        // The selection is stored first because ReadData is given the record through
        // currentSelect.
        ReplyPanel.instance.currentSelect = this;
        ReplyPanel.instance.ReadData(ReplyPanel.instance.currentSelect.vo);
    }

    /// <summary>
    /// The cast gives null if data is not a ProtoCustomerSVCRecord.
    /// </summary>
    protected override void setData(object data) {
        vo = data as ProtoCustomerSVCRecord;
        // Only the first cell filled while nothing is selected takes the selection, so the reply
        // panel shows that record without a click.
        if (ReplyPanel.instance.currentSelect==null) {
            ReplyPanel.instance.currentSelect = this;
            ReplyPanel.instance.ReadData(ReplyPanel.instance.currentSelect.vo);
        }
        // send_tick is turned into a string and passed to TimeTransform for display.
        timeLabel.text = TimeTransform.GetNoralTime(vo.send_tick.ToString());
        titleLabel.text = LanUtil.getValue(106690) + vo.title.ToString();
        // Status 1 picks text 106688, and any other status picks 106689.
        typeLabel.text = (vo.record_status==1)?LanUtil.getValue(106688):LanUtil.getValue(106689);
    }

}
