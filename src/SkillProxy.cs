/*
 * Handles skill network traffic. Send methods build request protos and push them on the connection
 * fetched once in the constructor. Reply handlers registered there unpack successful replies into
 * SkillDataCenter and then raise notifications that SkillMediator forwards to the window; replies
 * with any other error code are dropped. Callers' zero-based slot indexes are shifted to one-based
 * in outgoing messages.
 */
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using PureMVC.Interfaces;
using Proto;

public class SkillProxy : PureMVC.Patterns.Proxy
{
    public static string NAME = "SkillProxy";
    IConnection con;

    public SkillProxy():base(NAME)
	{
        con = ConnectionManager.getConnection();
        MsgUtil.addEventListener("50400701", rSkillList);
        MsgUtil.addEventListener("50400702", rSchemeList);
        MsgUtil.addEventListener("50400711", rSkillUpgrade);
	}

    public void sSkillList()
    {
        //10400701
        var data = new BaseCmd(10400701);
        con.sendMsg(data);
    }
    void rSkillList(object bc)
    {
        //50400701
        if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS)
        {
            var Proto50400701 = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto50400701)) as Proto50400701;

            //Popup skill unlock
            for (int i = 0; i < Proto50400701.skill_list.Count; i++)
            {
                // This check runs before Reset, while skillData still holds the previous list, so
                // only IDs absent from it count as newly gained.
                if (!SkillDataCenter.skillData.ContainsKey(Proto50400701.skill_list[i].skill_id))
                {
                    // The popup is shown only for passive skills, and only when more than 4 skills
                    // were already known.
                    if (SkillUtil.isPassive(Proto50400701.skill_list[i].skill_id) && SkillDataCenter.skillData.Keys.Count > 4)
                    {
                        SkillTipsPopup.show(Proto50400701.skill_list[i].skill_id);
                    }
                }
            }
            // From here all skill data is rebuilt: reset, then savvy and scheme, then one VO per
            // server skill.
            SkillDataCenter.Reset();
            SkillDataCenter.savvy = Proto50400701.savvy;
            SkillDataCenter.UpdateSchemeSkill(Proto50400701.scheme_skill_list);
            SkillListVO vo;
            ProtoSkill protoSkill;
            List<object> magicList;
            int protoSkillCount = Proto50400701.skill_list.Count;
            object conf;
            for (int i = 0; i < protoSkillCount; i++)
            {
                protoSkill = Proto50400701.skill_list[i];

                conf = JsonUtil.getMiniObject(SkillConfig.getConfig(), protoSkill.skill_id.ToString());
                vo = new SkillListVO();
                vo.skillID = protoSkill.skill_id;
                vo.skillLvl = protoSkill.skill_level;
				magicList = JsonUtil.getMiniObject(conf, "magic") as List<object>;
				// Without a magic list, maxLvl keeps the VO default.
				if(magicList != null) vo.maxLvl = magicList.Count;
                // mp comes from the magic entry for level minus one, so level 3 reads magic.2.
                vo.mp = JsonUtil.getInt(conf, "magic." + (vo.skillLvl-1));
                SkillDataCenter.UpdateMp(vo.mp);
                vo.attackDistance = JsonUtil.getInt(conf, "distance") * MapConfig.cellWidth;
                SkillDataCenter.skillData[vo.skillID] = vo;
            }
            SendNotification(CommandName.r_skillList);
        }
    }
    public void sSchemeList(int index)
    {
        var data = new Proto10400702();
        data.scheme = index;
        con.sendMsg(data);
    }
    void rSchemeList(object bc)
    {
        if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS)
        {
            var Proto50400702 = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto50400702)) as Proto50400702;
            SkillDataCenter.UpdateSchemeSkill(Proto50400702.skill_list);
            SendNotification(CommandName.updateSkillScheme);
        }
    }
    public void sChangeScheme(Hashtable data)
    {
        var msg = new Proto10400704();
        // The scheme field is fixed at 1, and the slot index is made one-based, so slot 0 is sent
        // as 1.
        msg.index = (int)data["index"] + 1;
        msg.skill_id = (int)data["skillID"];
        msg.scheme = 1;
        con.sendMsg(msg);
    }
    public void sChangePos(Hashtable data)
    {
        var msg = new Proto10400707();
        // Both swapped slot indexes are made one-based, as in sChangeScheme.
        msg.index_1 = (int)data["index1"] + 1;
        msg.index_2 = (int)data["index2"] + 1;
        con.sendMsg(msg);
    }

    public void sSkillUpgrade(int skillId)
    {
        var msg = new Proto10400711();
        msg.skill_id = skillId;
        con.sendMsg(msg);
    }

    /// <summary>
    /// The skill ID in the notification reaches SkillWindow.rSkillUpgrade through SkillMediator.
    /// </summary>
    public void rSkillUpgrade(object bc)
    {
        if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS)
        {
            var msg = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto50400711)) as Proto50400711;
            SkillDataCenter.savvy = msg.savvy;
            SkillDataCenter.UpgradeSkill(msg.skill_id, msg.skill_level);
            SendNotification(CommandName.r_skillUpgrade, msg.skill_id);
        }
    }
}
