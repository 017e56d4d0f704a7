/*
 * Runs a challenge event in which a copy of a comparably strong NPC from another sect duels the
 * player for a title. GetPercent sets the chance from fame when enough rivals exist. Init repeats
 * the rival search, makes the copy under a new ID with a random name, and picks an unowned title
 * for the player's rank, or ends at once when none is left. ReceiveMsg starts the 1v1 battle and
 * then handles its result, a refusal or the end, all using the _Npc and _ChengHao fields set in
 * Init.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class E_TiaoZhan : EventClass
{
    private M_Npc _Npc;
    private M_ChengHao _ChengHao;

    /**
        判断江湖是否有合适的人物材料,并给予影响
       **/
    public static int GetPercent()
    {
        //玩家名望大于0，且存在相近战力的非本门江湖NPC
        int percent = 0;
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);

        List<M_Npc> npcDate = M_Npc.FindEntities(delegate (M_Npc entity)
        {
            // Rival power must lie strictly between the floors of 75% and 125% of the player's;
            // with power 1000 that is 751 to 1249.
            if (!entity.f_isteammate && !entity.f_menpai.Equals(zhuJue.f_menpai) && entity.f_type.Equals(JueSeType.普通) && !string.IsNullOrEmpty(entity.f_area)
                    && entity.f_gongli > Mathf.FloorToInt(zhuJue.f_gongli * 0.75f) && entity.f_gongli < Mathf.FloorToInt(zhuJue.f_gongli * 1.25f))
            {
                return true;
            }
            return false;
        });
        // Needs at least four rivals and positive fame; the chance is 10 plus fame × 0.4 rounded,
        // so fame 50 gives 30.
        if (npcDate.Count > 3 && zhuJue.f_mingsheng > 0)
        {
            percent = 10 + Mathf.RoundToInt(zhuJue.f_mingsheng * 0.4f);
        }
        return percent;
    }

    /**
        事件开始前,做判断
       **/
    public override void Init()
    {
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);

        List<M_Npc> npcDate = M_Npc.FindEntities(delegate (M_Npc entity)
        {
            if (!entity.f_isteammate && !entity.f_menpai.Equals(zhuJue.f_menpai) && entity.f_type.Equals(JueSeType.普通) && !string.IsNullOrEmpty(entity.f_area)
                    && entity.f_gongli > Mathf.FloorToInt(zhuJue.f_gongli * 0.75f) && entity.f_gongli < Mathf.FloorToInt(zhuJue.f_gongli * 1.25f))
            {
                return true;
            }
            return false;
        });
        int index = UnityEngine.Random.Range(0, npcDate.Count);
        // Each run copies the chosen rival under a new ID string from ID.create, and RandomName
        // below renames the copy.
        _Npc = npcDate[index].Duplicate(ID.create().ToString());
        _Npc.f_isteammate = false;
        _Npc.f_isescape = false;
        _Npc.f_isjiaotou = false;
        _Npc.f_area = "";
        _Npc.f_type = JueSeType.任务NPC橙;
        _Npc.RandomName();
        //随机称号
        ChengHaoRare rare = ChengHaoRare.中级;
        if (zhuJue.f_dengji.CompareTo(Dengji.江湖少侠) <= 0)
        {
            rare = ChengHaoRare.初级;
        }
        else if (zhuJue.f_dengji.CompareTo(Dengji.绝世高人) == 0)
        {
            rare = ChengHaoRare.高级;
        }
        List<M_ChengHao> chlist = M_ChengHao.FindEntities(delegate (M_ChengHao Entity)
        {
            // Candidate titles match the tier, are not yet owned and carry a positive value.
            if (Entity.f_rare.Equals(rare) && !Entity.f_isget && Entity.f_value.CompareTo(0) > 0)
            {
                return true;
            }
            return false;
        });

        // With no title left, the copy is deleted and the event marks itself finished without
        // starting a dialogue.
        if (chlist.Count == 0)
        {
            _Npc.Delete(true);
            isFinish = true;
            return;
        }
        _ChengHao = chlist[UnityEngine.Random.Range(0, chlist.Count)];

        /**
        事件开始
        **/
        QuestDialogueInfo qdi = new QuestDialogueInfo();
        qdi.conversation = "Event_TiaoZhan";
        qdi.variables.Add("step", 0);
        qdi.variables.Add("chenghao", _ChengHao.f_name);
        qdi.variables.Add("duishou", _Npc.f_xing + _Npc.f_ming);

        GameDialogue.StartConversation(_Npc, qdi);

    }

    /**
        事件中做出的反映
       **/
    public override QuestDialogueInfo ReceiveMsg(EventMsg msg)
    {
        QuestDialogueInfo qdi = new QuestDialogueInfo();

        if (msg.message.Equals("挑战"))
        {
            // The message name 挑战战斗 passed here is the one handled by the next branch, with
            // boolParam carrying the outcome.
            GameBattle.Event_1v1(_Npc, "挑战战斗");
        }
        else if (msg.message.Equals("挑战战斗"))
        {
            M_ZhuJue _Zhujue = M_ZhuJue.GetEntity(0);
            EventResult.Begin();
            qdi.conversation = "Event_TiaoZhan";
            if (msg.boolParam) //胜利
            {
                GameResult.Append("击败了" + _Npc.f_xing + _Npc.f_ming, ResultType.GOOD);
                qdi.variables.Add("step", 1);
                //增加称号
                _ChengHao.f_isget = true;
                // The title's value is added to the matching attribute bonus; a type outside these
                // four cases adds nothing.
                switch (_ChengHao.f_shuxingtype)
                {
                    case ShuXingType.膂力:
                        _Zhujue.f_lvli_plus += _ChengHao.f_value;
                        break;
                    case ShuXingType.根骨:
                        _Zhujue.f_genfu_plus += _ChengHao.f_value;
                        break;
                    case ShuXingType.体魄:
                        _Zhujue.f_tipo_plus += _ChengHao.f_value;
                        break;
                    case ShuXingType.身法:
                        _Zhujue.f_shenfa_plus += _ChengHao.f_value;
                        break;
                }
                // The new title becomes the shown one only when the player has none set.
                if (string.IsNullOrEmpty(_Zhujue.f_chenghao))
                {
                    _Zhujue.f_chenghao = _ChengHao.f_name;
                }

                GameResult.Append("获得称号「" + _ChengHao.f_name + "」", ResultType.GOOD);
            }
            else
            {
                DB.BackUp();
                GameResult.Append("败给了" + _Npc.f_xing + _Npc.f_ming, ResultType.BAD);
                qdi.variables.Add("step", 2);
                //减名望
                int value = Mathf.Min(_Zhujue.f_mingsheng, Mathf.Max(18, Mathf.RoundToInt(_Zhujue.f_mingsheng * 0.32f)));
                _Zhujue.f_mingsheng -= value;
                if (value > 0)
                {
                    EventResult.Append("名声 -" + value, ResultType.BAD);
                }
                //商战
                bool hasShangbing = ShangBing.GetShangBing(false);
                // Ads are offered only when fame was lost or ShangBing.GetShangBing returned true.
                qdi.variables.Add("showads", Ads.OK && (value > 0 || hasShangbing));
            }
            //刷新自己信息
            Top.UpdateTop();
            ZhuJue.UpdateInfo();
            // Restarts the same conversation with step 1 or 2 so the dialogue can show the
            // outcome.
            GameDialogue.StartConversation(_Npc, qdi);
        }
        else if (msg.message.Equals("拒绝挑战"))
        {
            M_ZhuJue _Zhujue = M_ZhuJue.GetEntity(0);
            EventResult.Begin();
            DB.BackUp();
            // Refusing costs 18% of fame rounded, at least 10 but capped at current fame: fame 100
            // loses 18, fame 40 loses 10, fame 6 loses 6.
            int value = Mathf.Min(_Zhujue.f_mingsheng, Mathf.Max(10, Mathf.RoundToInt(_Zhujue.f_mingsheng * 0.18f)));
            _Zhujue.f_mingsheng -= value;
            if (value > 0)
            {
                EventResult.Append("名声 -" + value, ResultType.BAD);
            }
            qdi.variables.Add("showads", Ads.OK && value > 0);
        }
        else if (msg.message.Equals("结束"))
        {
            // The copy made in Init is deleted when the event ends.
            _Npc.Delete(true);
            isFinish = true;
        }

        return qdi;
    }
}
