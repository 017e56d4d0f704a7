/*
 * Runs a teammate level-up event: GetPercent scores its chance from eligible teammates, Init picks
 * one of them into _Npc and opens the Event_DuiYouShengJi dialogue, and ReceiveMsg reacts to the
 * dialogue's messages. Asking for instruction starts a one-on-one fight whose outcome comes back
 * as another message. Winning raises the teammate's level, rebuilds its stats, skills and martial
 * arts, and may raise closeness; losing may only raise closeness. Refusing lowers closeness, and
 * 结束 finishes the event. Init must run before ReceiveMsg, since every branch except 结束 reads _Npc.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class E_DuiYouShengJi : EventClass
{
    // 对友
    private M_Npc _Npc;

	/// <summary>
	/// 是否触发对友剧情的概率
	/// </summary>
	/// <returns></returns>
	public static int GetPercent()
    {
        // Each eligible teammate adds 25, so four or more reach the 100 cap; Init repeats the same
        // three tests to build its pick list.
        int percent = 0;
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        List<M_Npc> npcs = M_Npc.FindEntities(entity =>
        {
            return entity.f_isteammate;
        });
        foreach (M_Npc npc in npcs)
        {
            // 等级
            if (npc.f_dengji.CompareTo(zhujue.f_dengji) <= 0)
            {
                // npc未达到等级上限
                if (npc.f_lv < 10)
                {
                    // qinmi is closeness in steps of 30, floored: 95 gives 3, so a level 3
                    // teammate qualifies and a level 4 one does not. Only teammates whose f_dengji
                    // is not above the player's and whose f_lv is below 10 reach this test.
                    int qinmi = Mathf.FloorToInt(npc.f_qinmidu / 30f);
                    // 亲密为某等
                    if (qinmi >= npc.f_lv)
                    {
                        percent += 25;
                    }
                }
            }
        }
        if (percent > 100)
        {
            percent = 100;
        }
        return percent;
    }
    /// <summary>
    /// 初始化
    /// </summary>
    public override void Init()
    {
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        List<M_Npc> npcs = M_Npc.FindEntities(entity =>
        {
            return entity.f_isteammate;
        });
        List<M_Npc> npcs2 = new List<M_Npc>();
        foreach (M_Npc npc in npcs)
        {
            // 等级
            if (npc.f_dengji.CompareTo(zhujue.f_dengji) <= 0)
            {
                // npc未达到等级上限
                if (npc.f_lv < 10)
                {
                    int qinmi = Mathf.FloorToInt(npc.f_qinmidu / 30f);
                    // 亲密为某等
                    if (qinmi >= npc.f_lv)
                    {
                        npcs2.Add(npc);
                    }
                }
            }
        }
        // Random.Range with int arguments excludes the upper bound, so the index stays in range.
        // npcs2 uses the same filter as GetPercent, so it holds at least one teammate whenever
        // that returned more than zero.
        _Npc = npcs2[Random.Range(0, npcs2.Count)];
        QuestDialogueInfo info = new QuestDialogueInfo();
        info.conversation = "Event_DuiYouShengJi";
        // step 0 marks the opening stage; ReceiveMsg sets 1 after a win and 2 after a loss.
        info.variables["step"] = 0;
        GameDialogue.StartConversation(_Npc, info);
    }
    /// <summary>
    /// 收消息
    /// </summary>
    /// <param name="msg"></param>
    public override QuestDialogueInfo ReceiveMsg(EventMsg msg)
    {
        QuestDialogueInfo resInfo = new QuestDialogueInfo();
        // The message string picks the branch. Only the 请教战斗 branch restarts the dialogue itself;
        // the other branches return resInfo with no conversation set.
        if (msg.message.Equals("请教"))
        {
            // The second argument is the message name handled by the next branch, which reads the
            // fight outcome from boolParam.
            GameBattle.Event_1v1(_Npc, "请教战斗");
        }
        else if (msg.message.Equals("请教战斗"))
        {
            M_ZhuJue zhujue=M_ZhuJue.GetEntity(0);
            GameResult.Begin();
            resInfo.conversation = "Event_DuiYouShengJi";
            // Closeness only grows while the teammate has no 情缘任务 mission it initiated and no
            // unfinished 情缘 record whose f_youhaodu threshold its closeness has already reached.
            List<M_RenWu> renwus = M_RenWu.FindEntities(entity =>
            {
                return _Npc.f_name.Equals(entity.f_faqijuese) &&
                    entity.f_missiontype.Equals(MissionType.情缘任务);
            });
            List<M_QingYuan> qingyuans = M_QingYuan.FindEntities(entity =>
            {
                return entity.f_juesename.Equals(_Npc.f_name) &&
                    entity.f_youhaodu <= _Npc.f_qinmidu &&
                    !entity.f_isfinish;
            });
            if (msg.boolParam)
            {
                GameResult.Append("击败了" + _Npc.f_xing + _Npc.f_ming, ResultType.GOOD);
                resInfo.variables["step"] = 1;

                if (renwus.Count == 0 && qingyuans.Count == 0)
                {
                    // Closeness rises by up to 50 and stops at 300: at 280, diff is 20 and the
                    // result is 300.
                    int diff = Mathf.Min(50, 300 - _Npc.f_qinmidu);
                    _Npc.f_qinmidu += diff;
                    GameResult.Append("你与" + _Npc.f_xing + _Npc.f_ming + "的关系变得更为亲密了", ResultType.GOOD);
                }

                {
                    // Exp is first raised to at least the minimum for the current level, before
                    // f_lv goes up by one. The four core stats are then rebuilt as base + round(lv
                    // × per-level gain). Gathering and crafting skills count only the levels
                    // gained since f_lv_0. Because each value is rebuilt from its base, nothing
                    // compounds. Example: base 50, gain 4.2, new lv 3 gives 50 + 13 = 63.
                    GameResult.Append(_Npc.f_xing + _Npc.f_ming + "接受了你的指点后，功力大增", ResultType.GOOD);

                    // 经验设为最小
                    if (_Npc.f_exp < _Npc.f_lv.GetDuiYouExp())
                    {
                        _Npc.f_exp = _Npc.f_lv.GetDuiYouExp();
                    }
                    // 等级
                    _Npc.f_lv++;

                    // 力量
                    _Npc.f_lvli = _Npc.f_lvli_0 + Mathf.RoundToInt(_Npc.f_lv * _Npc.f_lvli_up);
                    // 根骨
                    _Npc.f_gengu = _Npc.f_gengu_0 + Mathf.RoundToInt(_Npc.f_lv * _Npc.f_gengu_up);
                    // 体魄
                    _Npc.f_tipo = _Npc.f_tipo_0 + Mathf.RoundToInt(_Npc.f_lv * _Npc.f_tipo_up);
                    // 身法
                    _Npc.f_shenfa = _Npc.f_shenfa_0 + Mathf.RoundToInt(_Npc.f_lv * _Npc.f_shenfa_up);

                    // 挖矿
                    _Npc.f_wakuang = _Npc.f_wakuang_0 + Mathf.RoundToInt(_Npc.f_wakuang_up * (_Npc.f_lv - _Npc.f_lv_0));
                    // 采药
                    _Npc.f_caiyao = _Npc.f_caiyao_0 + Mathf.RoundToInt(_Npc.f_caiyao_up * (_Npc.f_lv - _Npc.f_lv_0));
                    // 打猎
                    _Npc.f_dalie = _Npc.f_dalie_0 + Mathf.RoundToInt(_Npc.f_dalie_up * (_Npc.f_lv - _Npc.f_lv_0));
                    // 锻造
                    _Npc.f_duanzao = _Npc.f_duanzao_0 + Mathf.RoundToInt(_Npc.f_duanzao_up * (_Npc.f_lv - _Npc.f_lv_0));
                    // 炼丹
                    _Npc.f_liandan = _Npc.f_liandan_0 + Mathf.RoundToInt(_Npc.f_liandan_up * (_Npc.f_lv - _Npc.f_lv_0));
                    // 裁缝
                    _Npc.f_caifeng = _Npc.f_caifeng_0 + Mathf.RoundToInt(_Npc.f_caifeng_up * (_Npc.f_lv - _Npc.f_lv_0));

                    
                    // Every martial-art record this teammate holds is deleted here and rebuilt
                    // below from its 武功 type and its new stats.
                    List<M_JSWugong> wugongLvs = M_JSWugong.FindEntities(e =>
                    {
                        return e.f_juesename.Equals(_Npc.f_name);
                    });
                    for (int i = wugongLvs.Count - 1; i >= 0; i--)
                    {
                        wugongLvs[i].Delete();
                    }
                    // 可领悟武功
                    List<M_GNPCWuGongType> gWugongs = M_GNPCWuGongType.FindEntities(e =>
                    {
                        return e.f_type == _Npc.f_wugongtype;
                    });
                    List<string> wugongnames = new List<string>();
                    // 兵器对应武功
                    M_GWuGong maxmaster = null;
                    // 内功对应武功
                    M_GWuGong maxinternal = null;
                    // Among learnable arts, this picks one matching the weapon type and one 内功. A
                    // pick is replaced only when the new art's f_rare compares lower, so each
                    // keeps the lowest f_rare, and the first one found wins ties.
                    foreach (M_GNPCWuGongType gWugong in gWugongs)
                    {
                        M_GWuGong wuGong = M_GWuGong.FindEntity(e =>
                        {
                            return e.f_name.Equals(gWugong.f_wugongname);
                        });
                        if (wuGong.f_type == _Npc.f_bingqitype)
                        {
                            if (maxmaster == null)
                            {
                                maxmaster = wuGong;
                            }
                            else
                            {
                                if (maxmaster.f_rare.CompareTo(wuGong.f_rare) > 0)
                                {
                                    maxmaster = wuGong;
                                }
                            }
                        }
                        if (wuGong.f_type == BingQiType.内功)
                        {
                            if (maxinternal == null)
                            {
                                maxinternal = wuGong;
                            }
                            else
                            {
                                if (maxinternal.f_rare.CompareTo(wuGong.f_rare) > 0)
                                {
                                    maxinternal = wuGong;
                                }
                            }
                        }
                    }
                    if (maxmaster != null)
                    {
                        wugongnames.Add(maxmaster.f_name);
                    }
                    if (maxinternal != null)
                    {
                        wugongnames.Add(maxinternal.f_name);
                    }
                    // 武功
                    gWugongs = M_GNPCWuGongType.FindEntities(e =>
                    {
                        // The remaining learnable arts, without the two picks, are ordered by
                        // f_rare ascending through the comparison lambda.
                        return e.f_type == _Npc.f_wugongtype && 
                        !wugongnames.Contains(e.f_wugongname);
                    },
                    null, (x,y)=>
                    {
                        M_GWuGong xwugong = M_GWuGong.FindEntity(e =>
                        {
                            return e.f_name.Equals(x.f_wugongname);
                        });
                        M_GWuGong ywugong = M_GWuGong.FindEntity(e =>
                        {
                            return e.f_name.Equals(y.f_wugongname);
                        });
                        return ((int)xwugong.f_rare) - ((int)ywugong.f_rare);
                    });
                    // avg is the rounded mean of the four core stats just rebuilt; it sets both
                    // the number of arts and their power rows.
                    int avg = Mathf.RoundToInt((_Npc.f_lvli + _Npc.f_gengu + _Npc.f_tipo + _Npc.f_shenfa) / 4f);
                    // 可领悟武功种类
                    int canlingwu = Mathf.Min(Mathf.Min(10, 2 + Mathf.FloorToInt((avg - 300) / 50f)) - wugongnames.Count, gWugongs.Count);
                    for (int i = 0; i < canlingwu; i++)
                    {
                        wugongnames.Add(gWugongs[i].f_wugongname);
                    }
                    // Reloads the chosen arts so each can be matched with its power rows.
                    gWugongs = M_GNPCWuGongType.FindEntities(e =>
                    {
                        return e.f_type == _Npc.f_wugongtype &&
                        wugongnames.Contains(e.f_wugongname);
                    });
                    int xiuwei = 0;
                    foreach (M_GNPCWuGongType gWugong in gWugongs)
                    {
                        M_GWuGong wuGong = M_GWuGong.FindEntity(e =>
                        {
                            return e.f_name.Equals(gWugong.f_wugongname);
                        });
                        // Power rows of the art's rarity that avg meets are sorted highest f_lv
                        // first, so weilis[0] is the best level the teammate qualifies for. An art
                        // with no such row gets no record.
                        List<M_GWeiLi> weilis = M_GWeiLi.FindEntities(e =>
                        {
                            return e.f_rare.Equals(wuGong.f_rare) && e.f_npcshuxing.CompareTo(avg) <= 0;
                        },
                        null, (x,y)=>
                        {
                            return y.f_lv - x.f_lv;
                        });
                        if (weilis.Count > 0)
                        {
                            M_JSWugong wugongLv = M_JSWugong.NewEntity();
                            wugongLv.f_name = ID.create().ToString();
                            wugongLv.f_juesename = _Npc.f_name;
                            wugongLv.f_currentexp = 0;
                            wugongLv.f_currentlv = weilis[0].f_lv;
                            wugongLv.f_wugongname = gWugong.f_wugongname;
                            wugongLv.f_maxexp = 100;
                            wugongLv.f_maxlv = 9;
                            wugongLv.f_wugongtype = wuGong.f_type;
                            wugongLv.f_liansuo_mp = wuGong.f_liansuo_mp;
                            wugongLv.f_liansuo_fg1 = wuGong.f_liansuo_fg1;
                            wugongLv.f_liansuo_fg2 = wuGong.f_liansuo_fg2;
                            // xiuwei sums f_npcxiuwei over every qualifying row, not only the top
                            // one, across all chosen arts.
                            foreach (M_GWeiLi W in weilis)
                            {
                                xiuwei += W.f_npcxiuwei;
                            }
                        }
                    }
                    // 修为
                    _Npc.f_xiuwei = Mathf.Min(100, xiuwei);
                    // 内功
                    _Npc.f_neigong = Mathf.Min(100, xiuwei);
                    // 和武功对应的修为之和需要除以三
                    // 拳掌
                    _Npc.f_quanzhang = Mathf.RoundToInt(xiuwei / 3);
                    // 刀剑
                    _Npc.f_daojian = Mathf.RoundToInt(xiuwei / 3);
                    // 枪棒
                    _Npc.f_qiangbang = Mathf.RoundToInt(xiuwei / 3);
                    // 暗器
                    _Npc.f_anqi = Mathf.RoundToInt(xiuwei / 3);
                    // The four weapon skills start at a third of xiuwei, with integer division
                    // before rounding (100 gives 33); here the one matching the weapon type is
                    // lifted to xiuwei capped at 100. 刀 and 剑 share f_daojian, 枪 and 棍 share
                    // f_qiangbang, and other types keep all four at a third.
                    switch(_Npc.f_bingqitype)
                    {
                        case BingQiType.拳:
                            _Npc.f_quanzhang = Mathf.Min(100, xiuwei);
                            break;
                        case BingQiType.刀:
                            _Npc.f_daojian = Mathf.Min(100, xiuwei);
                            break;
                        case BingQiType.剑:
                            _Npc.f_daojian = Mathf.Min(100, xiuwei);
                            break;
                        case BingQiType.枪:
                            _Npc.f_qiangbang = Mathf.Min(100, xiuwei);
                            break;
                        case BingQiType.棍:
                            _Npc.f_qiangbang = Mathf.Min(100, xiuwei);
                            break;
                        case BingQiType.暗器:
                            _Npc.f_anqi = Mathf.Min(100, xiuwei);
                            break;
                    }
                    // GongLi.Count receives the teammate only after all stats and arts have been
                    // rebuilt.
                    GongLi.Count(_Npc);

                    // The int Random.Range excludes its top, so f_dengji 2 adds 4 to 8 fame; the
                    // total is then capped at 100.
                    _Npc.f_mingsheng += Random.Range((int)_Npc.f_dengji * 2, (int)_Npc.f_dengji * 3 + 3);
                    if (_Npc.f_mingsheng > 100)
                    {
                        _Npc.f_mingsheng = 100;
                    }
                }
            }
            else
            {
                GameResult.Append("败给了" + _Npc.f_xing + _Npc.f_ming, ResultType.BAD);
                resInfo.variables["step"] = 2;
                if (renwus.Count == 0 && qingyuans.Count == 0)
                {
                    // A loss still grants up to 25 closeness under the same 情缘 conditions, also
                    // stopping at 300.
                    int diff = Mathf.Min(25, 300 - _Npc.f_qinmidu);
                    _Npc.f_qinmidu += diff;
                    GameResult.Append("你与" + _Npc.f_xing + _Npc.f_ming + "的关系变得更为亲密了", ResultType.GOOD);
                }
            }
            GameDialogue.StartConversation(_Npc, resInfo);
        }
        else if (msg.message.Equals("不便透露"))
        {
            // Declining to share backs up the DB and sets showads to Ads.OK, then reports through
            // EventResult rather than GameResult.
            DB.BackUp();
            resInfo.variables["showads"] = Ads.OK;
            EventResult.Begin();
            // Closeness drops by up to 50 but not below 0: at 30, diff is 30 and it ends at 0.
            int diff = Mathf.Min(50, _Npc.f_qinmidu);
            _Npc.f_qinmidu -= diff;
            EventResult.Append("你与" + _Npc.f_xing + _Npc.f_ming + "的关系变得疏远了", ResultType.BAD);
        }
        else if (msg.message.Equals("结束"))
        {
            // Only this message finishes the event.
            isFinish = true;
        }
        return resInfo;
    }
}
