/*
 * Runs an arena challenge against an NPC whose f_gongli is close to the main character's.
 * GetPercent returns 40 when more than three such NPCs exist, otherwise 0. Init turns one of them,
 * through Duplicate, into a JueSeType.任务NPC橙 opponent with a random name, and picks an M_ChengHao
 * title not yet obtained. ReceiveMsg starts a 1v1 battle on 挑战. On the 挑战战斗 reply it grants the
 * title and its stat bonus for a win, or takes 名声 for a loss. On 结束 it deletes the opponent.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 擂台事件
/// </summary>
public class E_LeiTai : EventClass
{
    /// <summary>
    /// 事件概率
    /// </summary>
    /// <returns></returns>
    public static int GetPercent()
    {
        int p = 0;
        //有3个以上与主角战力差不大的门派弟子
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        // The filter keeps non-teammate 普通 NPCs with a non-empty f_area and a different f_menpai.
        // Their f_gongli must lie strictly between the floors of 75% and 125% of the main
        // character's. For example, f_gongli 1000 accepts 751 to 1249.
        List<M_Npc> npcs = M_Npc.FindEntities(entity =>
        {
            return !entity.f_isteammate && entity.f_type.Equals(JueSeType.普通) && !string.IsNullOrEmpty(entity.f_area) &&
                (!entity.f_menpai.Equals(zhuJue.f_menpai) && entity.f_gongli > Mathf.FloorToInt(zhuJue.f_gongli * 0.75f) && entity.f_gongli < Mathf.FloorToInt(zhuJue.f_gongli * 1.25f));
        });
        // More than three matches are required, so exactly three still gives 0.
        if (npcs.Count > 3)
        {
            p = 40;
        }
        
        return p;
    }

    private M_Npc _Npc;
    private M_ChengHao _ChengHao;
    public override void Init()
    {
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        List<M_Npc> npcs = M_Npc.FindEntities(entity =>
        {
            return !entity.f_isteammate && entity.f_type.Equals(JueSeType.普通) && !string.IsNullOrEmpty(entity.f_area) &&
                (!entity.f_menpai.Equals(zhuJue.f_menpai) && entity.f_gongli > Mathf.FloorToInt(zhuJue.f_gongli * 0.75f) && entity.f_gongli < Mathf.FloorToInt(zhuJue.f_gongli * 1.25f));
        });
        // The opponent is the result of Duplicate, given a fresh ID string. The lines below reset
        // its teammate, escape, jiaotou and area fields, its type and its name. 结束 deletes this
        // same object.
        _Npc = npcs[Random.Range(0, npcs.Count)].Duplicate(ID.create().ToString());
        _Npc.f_isteammate = false;
        _Npc.f_isescape = false;
        _Npc.f_isjiaotou = false;
        _Npc.f_area = "";
        _Npc.f_type = JueSeType.任务NPC橙;
        _Npc.RandomName();

        //选择一个称号
        ChengHaoRare rare = ChengHaoRare.中级;
        // The title rarity is 中级, unless f_dengji is at or below 江湖少侠 in enum order, which gives
        // 初级.
        if (zhuJue.f_dengji.CompareTo(Dengji.江湖少侠) <= 0)
        {
            rare = ChengHaoRare.初级;
        }
        // Only titles not yet obtained with a positive f_value qualify, so the bonus added on
        // victory is above zero.
        List<M_ChengHao> chenghaos = M_ChengHao.FindEntities(entity => entity.f_rare.Equals(rare) && !entity.f_isget && entity.f_value.CompareTo(0) > 0);
        _ChengHao = chenghaos[Random.Range(0, chenghaos.Count)];

        QuestDialogueInfo info = new QuestDialogueInfo();
        info.conversation = "Event_LeiTai";
        info.variables["step"] = 0;
        info.variables["chenghao"] = _ChengHao.f_name;
        info.variables["duishou"] = _Npc.f_xing + _Npc.f_ming;

        GameDialogue.StartConversation(_Npc, info);
    }

    public override QuestDialogueInfo ReceiveMsg(EventMsg msg)
    {
        QuestDialogueInfo info = new QuestDialogueInfo();

        if (msg.message.Equals("挑战"))
        {
            // The battle answers with the message 挑战战斗, handled by the next branch, where
            // boolParam true is treated as a win.
            GameBattle.Event_1v1(_Npc, "挑战战斗");
        }
        else if (msg.message.Equals("挑战战斗"))
        {
            M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);

            EventResult.Begin();
            info.conversation = "Event_LeiTai";
            if (msg.boolParam)
            {
                GameResult.Append("击败了" + _Npc.f_xing + _Npc.f_ming, ResultType.GOOD);

                info.variables["step"] = 1;

                // Setting f_isget keeps this title out of later draws by Init's filter. The switch
                // adds f_value to the matching *_plus stat, and any other f_shuxingtype adds
                // nothing.
                _ChengHao.f_isget = true;
                switch (_ChengHao.f_shuxingtype)
                {
                    case ShuXingType.膂力:
                        zhuJue.f_lvli_plus += _ChengHao.f_value;
                        break;
                    case ShuXingType.根骨:
                        zhuJue.f_genfu_plus += _ChengHao.f_value;
                        break;
                    case ShuXingType.体魄:
                        zhuJue.f_tipo_plus += _ChengHao.f_value;
                        break;
                    case ShuXingType.身法:
                        zhuJue.f_shenfa_plus += _ChengHao.f_value;
                        break;
                }

                // The title is set as current only when the main character has none, so an
                // existing title stays.
                if (string.IsNullOrEmpty(zhuJue.f_chenghao))
                {
                    zhuJue.f_chenghao = _ChengHao.f_name;
                }

                GameResult.Append("获得称号「" + _ChengHao.f_name + "」", ResultType.GOOD);
                Top.UpdateTop();
            }
            else
            {
                DB.BackUp();
                GameResult.Append("败给了" + _Npc.f_xing + _Npc.f_ming, ResultType.BAD);
                info.variables["step"] = 2;

                // Fame loss is 12, capped at the current fame. For example, fame 5 drops to 0 and
                // fame 30 drops to 18.
                int mingsheng = Mathf.Min(zhuJue.f_mingsheng, 12);
                zhuJue.f_mingsheng -= mingsheng;
                // showads is true only if fame was actually lost and Ads.OK holds; with zero loss
                // no result line is added.
                info.variables["showads"] = Ads.OK && mingsheng > 0;
                if(mingsheng > 0)
                {
                    EventResult.Append("名声 -" + mingsheng, ResultType.BAD);
                }
            }

            // Both outcomes refresh the displayed info and reopen Event_LeiTai with step 1 or 2.
            ZhuJue.UpdateInfo();
            GameDialogue.StartConversation(_Npc, info);
        }
        else if (msg.message.Equals("结束"))
        {
            _Npc.Delete(true);
            this.isFinish = true;
        }

        return info;
    }
}
