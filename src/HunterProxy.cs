/*
 * Sends hunter requests over the "default" connection and handles six server replies. Each reply
 * handler is registered by message id in the constructor, so the proxy must exist before those
 * replies arrive. Shop and rank replies are decoded and forwarded as notifications. The two
 * ranking pushes and the item reply become HunterPanelItemVO lists, stored in HunterPanelData.dic
 * under types 0, 1 and 2, and HunterPanel.instance is refreshed only when it is open on the
 * matching type. Every handler ignores replies whose error code is not SUCCESS.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class HunterProxy : Proxy
{
    public static string NAME = "HunterProxy";
    private IConnection con;
    public HunterProxy()
        : base(NAME)
    {
        con = ConnectionManager.getConnection("default");
        MsgUtil.addEventListener("51403002", rGetShopInfo);
        MsgUtil.addEventListener("80403001", rPanelTool);
        MsgUtil.addEventListener("80403002", rPanelScore);
        MsgUtil.addEventListener("50403003", rPanelBackTool);
        MsgUtil.addEventListener("50403004", rRankWindow); 
        MsgUtil.addEventListener("50403005", rTips);
    }

    public void sEnterHunter(object data)
    {
        // The data argument is not read; the request carries only the command id.
        var msgBase = new BaseCmd(10403001);
        con.sendMsg(msgBase);       
    }


    public void sGetShopInfo(object data)
    {
        // As with sEnterHunter, data is not read and only the command id is sent.
        var msgBase = new BaseCmd(11403002);
        con.sendMsg(msgBase);
    }

    public void sBuyShopItem(Proto11403003 data)
    {
        // Only count and item_id are copied into a new message, so data must not be null.
        var msgBase = new Proto11403003();
        msgBase.count = data.count;
        msgBase.item_id = data.item_id;
        con.sendMsg(msgBase);
    }

    public void sGetRank(Proto10403004 data)
    {
        // Copies page and type into a new request; data must not be null.
        var msgBase = new Proto10403004();
        msgBase.page = data.page;
        msgBase.type = data.type;
        con.sendMsg(msgBase);
    }

    private void rGetShopInfo(object bc)
    {
        // Failed replies are dropped without sending any notification.
        if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto51403002 pb = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto51403002)) as Proto51403002;
            AppFacade.getInstance().SendNotification("rGetHunterShop",pb);
        }
    }

    private void rPanelTool(object bc)
    {
        if (((ByteCode) bc).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto80403001 pb = MsgUtil.unSerialize(((ByteCode) bc).getBody(), typeof(Proto80403001)) as Proto80403001;
            var list = new List<object>();
            // One VO per ranking entry, holding its rank, player name, value as text and pixel
            // coordinates.
            for (var i = 0; i < pb.item_rank.Count; i++)
            {
                HunterPanelItemVO vo = new HunterPanelItemVO();
                vo.index=pb.item_rank[i].rank;
                vo.name = pb.item_rank[i].player_name;
                vo.num=pb.item_rank[i].value.ToString();
                vo.pos = new Vector2(pb.item_rank[i].coord.pixel_x, pb.item_rank[i].coord.pixel_y);
                list.Add(vo);
            }
            // The whole list under type 0 is replaced, not merged, so later reads see only the
            // latest ranking.
            if (HunterPanelData.dic.ContainsKey(0))
                HunterPanelData.dic[0] = list;
            else
                HunterPanelData.dic.Add(0, list);
            // The panel refreshes only when it is open and showing type 0; otherwise the stored
            // list is simply kept in HunterPanelData.
            if (HunterPanel.instance!=null&&HunterPanel.instance.type == 0)
                HunterPanel.instance.SetData();
        }
    }

    private void rPanelScore(object bc)
    {
        if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto80403002 pb = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80403002)) as Proto80403002;
            var list = new List<object>();
            // Same steps as rPanelTool, but for the score ranking, which is stored under type 1.
            for (var i = 0; i < pb.score_rank.Count; i++)
            {
                HunterPanelItemVO vo = new HunterPanelItemVO();
                vo.index = pb.score_rank[i].rank;
                vo.name = pb.score_rank[i].player_name;
                vo.num = pb.score_rank[i].value.ToString();
                vo.pos = new Vector2(pb.score_rank[i].coord.pixel_x, pb.score_rank[i].coord.pixel_y);
                list.Add(vo);
            }
            if (HunterPanelData.dic.ContainsKey(1))
                HunterPanelData.dic[1] = list;
            else
                HunterPanelData.dic.Add(1, list);
            if (HunterPanel.instance != null&&HunterPanel.instance.type == 1)
                HunterPanel.instance.SetData();
        }
    }

    private void rPanelBackTool(object bc)
    {
        if (((ByteCode) bc).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto50403003 pb = MsgUtil.unSerialize(((ByteCode) bc).getBody(), typeof(Proto50403003)) as Proto50403003;
            var list = new List<object>();
            for (var i = 0; i < pb.items.Count; i++)
            {
                HunterPanelItemVO vo = new HunterPanelItemVO();
                // index is the position in the reply, name comes from the item's pack data, and
                // pos is set to (-1, 0) instead of map coordinates.
                vo.index = i;
                vo.name = MoreUtil.PackVo(pb.items[i].id.ToString()).name;
                vo.num = pb.items[i].amount.ToString();
                vo.pos = new Vector2(-1,0);
                list.Add(vo);
            }
            // Entries that share a name are merged before storing, so a name listed more than once
            // shows as one row with the amounts summed.
            list = SortList(list);
            if (HunterPanelData.dic.ContainsKey(2))
                HunterPanelData.dic[2] = list;
            else
                HunterPanelData.dic.Add(2, list);
            if (HunterPanel.instance != null&&HunterPanel.instance.type == 2)
                HunterPanel.instance.SetData();

            // Self data is stored and pushed to an open panel whatever type it shows; left_time is
            // cast to int for storage but passed uncast to SetSelfData.
            HunterPanelData.score = pb.score;
            HunterPanelData.count = pb.item_count;
            HunterPanelData.time = (int) pb.left_time;
            if (HunterPanel.instance != null) HunterPanel.instance.SetSelfData(pb.left_time, true);
        }
    }

    /// <summary>
    /// Merges entries by name rather than sorting them: each duplicate's amount is added into the
    /// first VO with that name, which is changed in place and keeps its index. e.g. A "3", B "1", A
    /// "2" gives A "5", B "1". The result follows Dictionary.Values order, which .NET does not
    /// promise will match insertion order.
    /// </summary>
    private  List<object> SortList(List<object> list)
    {
        var dic= new Dictionary<string, HunterPanelItemVO>();
        int i;
        for (i = 0; i < list.Count;i++)
        {
            var vo = list[i] as HunterPanelItemVO;
            if (!dic.ContainsKey(vo.name))
            {
                dic.Add(vo.name, vo);
            }else
            {
                var dvo = dic[vo.name];
                // num holds text, so both sides are parsed, added and written back as text; a
                // non-numeric num would make Convert.ToInt32 throw.
                dvo.num = (Convert.ToInt32(dvo.num) + Convert.ToInt32(vo.num)).ToString();
            }
        }
        var sortlist = new List<object>();
        foreach (var p in dic.Values)
        {
            HunterPanelItemVO vo = p;
            sortlist.Add(vo);
        }
        return sortlist;
    }

    private void rRankWindow(object bc)
    {
        if (((ByteCode) bc).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto50403004 pb = MsgUtil.unSerialize(((ByteCode) bc).getBody(), typeof(Proto50403004)) as Proto50403004;
            // Forwarded as "rGetHunterRank" through the proxy's own SendNotification.
            SendNotification("rGetHunterRank",pb);
        }
    }

    private void rTips(object bc)
    {
        // The reply body is not decoded; a successful reply only calls ShowBigLabel on an open
        // panel.
        if (((ByteCode) bc).getErrorCode() == ErrorCode.SUCCESS)
        {
            if (HunterPanel.instance != null) HunterPanel.instance.ShowBigLabel();
        }
    }
}
