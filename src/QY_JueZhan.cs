/*
 * Runs a love quest of the 决战 kind, in which the player witnesses the asking NPC fight a 1v1 duel
 * against a generated copy of the M_QingYuan row's target NPC. Create builds that opponent with
 * createTarget, which duplicates the target at its base level, recomputes its stats, and gives it
 * martial arts and skill values from the game tables. Create then stores the quest as an M_RenWu
 * record at step 2. Check and ReceiveMsg reload the record by name: talking to the asker registers
 * a dialogue slot, the duel result sets the step, and the reward message raises the asker's
 * attributes, gives an item, and deletes both the opponent and the record.
 */
using System.Collections.Generic;
using BansheeGz.BGDatabase;
using UnityEngine;

public class QY_JueZhan:Quest
{
    // 任务叙事者
    M_RenWu _renwu = null;
    // 是否要删除
    bool _isDelete = false;
    
    
    /// <summary>
    /// As in QY_JiaoXun, reading this also sets _isDelete once the record is missing or deleted.
    /// </summary>
    public bool isValid
    {
        get
        {
            if (this._renwu == null || this._renwu.IsDeleted)
            {
                this._isDelete = true;
                return false;
            }
            return true;
        }
    }

    public bool isDelete
    {
        get
        {
            return _isDelete;
        }
    }
    
    
    public void Create(QuestInfo questInfo, QuestDialogueInfo info)
    {
        M_ZhuJue.GetEntity(0);
        
        M_QingYuan qingYuan = M_QingYuan.FindEntity((M_QingYuan entity)=>entity.f_name.Equals(questInfo.stringParam));
        
        M_Npc target = M_Npc.FindEntity((M_Npc entity) => entity.f_name.Equals(qingYuan.f_missiontarget));

        M_GItem item = M_GItem.FindEntity((M_GItem entity) => entity.f_name.Equals(qingYuan.f_reward));

        // The duel is fought against a fresh copy made by createTarget, and the copy's generated
        // name becomes the mission target, so the reward branch deletes the copy and leaves the
        // template NPC in place.
        M_Npc npc = createTarget(target);
        
        string detail = "与<color=#A0373A>"+questInfo.npc.f_xing+questInfo.npc.f_ming+"</color>对话，见证"+questInfo.npc.f_sex.GetTA()+"与<color=#A0373A>"+npc.f_xing+npc.f_ming+"</color>的一战。";

        M_RenWu renwu = M_RenWu.NewEntity();
        renwu.f_name = ID.create().ToString();
        renwu.f_missiontype = MissionType.情缘任务;
        renwu.f_questtype = QuestType.情缘_决战;
        renwu.f_renwuname = questInfo.npc.f_xing+questInfo.npc.f_ming+"的心愿";
        renwu.f_qixian = -99;
        renwu.f_detail = detail;
        renwu.f_reward = item.f_chnname;
        renwu.f_missiontarget = npc.f_name;
        renwu.f_faqijuese = questInfo.npc.f_name;
        renwu.f_isfinish = false;
        renwu.f_valid = true;
        renwu.f_rewardtype = RewardType.物品;
        renwu.f_rewarditem = qingYuan.f_reward;
        renwu.f_rewardvalue = 1;
        // Step 2 means the duel is pending; Check and the rejoin branch only register a slot at
        // this step.
        renwu.f_step = 2;
        renwu.f_strparam2 = qingYuan.f_name;
        DB.Save();
        this._renwu = renwu;
        
        info.variables["quest_entrance"] = "QingYuan_JueZhan";
        info.variables["mission_step"] = 1;
        info.variables["target"] = npc.f_xing+npc.f_ming;
        info.variables["ta"] = npc.f_sex.GetTA();

        this._renwu.f_isnew = true;
        GameMiddle.JiYaoAlert();
    }
    
    public void Init(M_RenWu renwu)
    {
        this._renwu = renwu;
    }
    
    
    public void Check(M_Npc npc, QuestDialogueInfo info)
    {
        this._renwu = M_RenWu.FindEntity(entity => entity.f_name.Equals(this._renwu.f_name));
        if (!this._renwu.f_valid)
        {
            return;
        }
        this._renwu = M_RenWu.FindEntity(entity => entity.f_name.Equals(this._renwu.f_name));
        // Unlike QY_JiaoXun, the slot is registered when the initiator is met rather than the
        // target. jztarget and jzfaqiren are written as shared keys outside the slot numbering, so
        // the latest registration overwrites them.
        if (npc.f_name.Equals(this._renwu.f_faqijuese) && this._renwu.f_step == 2)
        {
            M_Npc faqiren = M_Npc.FindEntity((M_Npc entity) => entity.f_name.Equals(this._renwu.f_faqijuese));
            M_Npc jztarget = M_Npc.FindEntity((M_Npc entity) => entity.f_name.Equals(this._renwu.f_missiontarget));

            for (int i = 1; i < 7; i++)
            {
                if (!info.variables.ContainsKey("mission"+i))
                {
                    this._missionId = i;
                    info.variables["mission"+i] = this._renwu.f_renwuname;
                    info.variables["questentrance"+i] = "QingYuan_JueZhan";
                    info.variables["jztarget"] = jztarget.f_xing+jztarget.f_ming;
                    info.variables["jzfaqiren"] = faqiren.f_xing+faqiren.f_ming;
                    info.variables["mission_step"+i] = 2;
                    info.variables["mission_param"+i] = "";

                    break;
                }
            }
        }
    }
    
    private int _missionId;

    // 收到消息
    public void ReceiveMsg(QuestMsg msg, QuestDialogueInfo info)
    {
        this._renwu = M_RenWu.FindEntity(entity => entity.f_name.Equals(this._renwu.f_name));
        
        M_ZhuJue mZhuJue = M_ZhuJue.GetEntity(0);

        M_Npc faqiren = M_Npc.FindEntity((M_Npc entity) => entity.f_name.Equals(this._renwu.f_faqijuese));
        M_Npc jztarget = M_Npc.FindEntity((M_Npc entity) => entity.f_name.Equals(this._renwu.f_missiontarget));

        if (!this._renwu.f_valid)
        {
            if (msg.message.Equals("入队") && msg.npc.f_name.Equals(this._renwu.f_faqijuese))
            {
                this._renwu.f_valid = true;
                this._renwu.f_isnew = true;
                // Rejoining at step 2 also registers a free slot with the same keys as Check,
                // using the first absent mission key among slots 1 to 6.
                if (this._renwu.f_step == 2)
                {
                    M_Npc jzfaqiren = M_Npc.FindEntity((M_Npc entity) => entity.f_name.Equals(this._renwu.f_faqijuese));

                    for (int i = 1; i < 7; i++)
                    {
                        if (!info.variables.ContainsKey("mission"+i))
                        {
                            this._missionId = i;
                            info.variables["mission"+i] = this._renwu.f_renwuname;
                            info.variables["questentrance"+i] = "QingYuan_JueZhan";
                            info.variables["jztarget"] = jztarget.f_xing+jztarget.f_ming;
                            info.variables["jzfaqiren"] = jzfaqiren.f_xing+jzfaqiren.f_ming;
                            info.variables["mission_step"+i] = 2;
                            info.variables["mission_param"+i] = "";

                            break;
                        }
                    }
                }
                    
                DB.Save();
                GameMiddle.JiYaoAlert();
            }
            return;
        }
        
        // 开始情缘战斗
        if (msg.message.Equals("情缘决战战斗开始") && msg.npc.f_name.Equals(this._renwu.f_faqijuese))
        {
            // A 1v1 between the initiator and the generated opponent; its result arrives as the
            // 情缘决战战斗 message handled by the next branch.
            GameBattle.Quest_1v1(faqiren, jztarget, "情缘决战战斗");
        }else if (msg.message.Equals("情缘决战战斗") && msg.npc.f_name.Equals(this._renwu.f_faqijuese))
        {
            // 体力消耗
            mZhuJue.f_xingdongli--;
            info.conversation = "QingYuan_JueZhan";
            // On a win, the step becomes 4, the reward name is exposed, and the initiator's
            // conversation opens. On a loss, the record stays at step 2 so the duel can be started
            // again, but the dialogue receives step 3 and opens with the opponent instead.
            if (msg.boolParam)
            {
                this._renwu.f_step = 4;
                info.variables["mission_step"] = this._renwu.f_step;
                M_GItem mGItem = M_GItem.FindEntity(entity => entity.f_name.Equals(this._renwu.f_rewarditem));
                info.variables["rewarditem"] = mGItem.f_chnname;
                GameDialogue.StartConversation(faqiren, info);
            }
            else
            {
                this._renwu.f_step = 2;
                info.variables["mission_step"] = 3;
                GameDialogue.StartConversation(jztarget, info);
            }
            DB.Save();
            Top.UpdateTop();            
        }
        else if (msg.message.Equals("情缘决战奖励")&& msg.npc.f_name.Equals(this._renwu.f_faqijuese) )
        {
            GameResult.Begin();
            // Attribute bonus by the initiator's rarity, defaulting to 5 when f_rare matches no
            // listed case; for example, 出众 gives +20 to each of the four attributes.
            int up = 5;
            switch (faqiren.f_rare)
            {
                case NPC_Rare.平庸:
                    up = 10;
                    break;
                case NPC_Rare.良好:
                    up = 15;
                    break;
                case NPC_Rare.出众:
                    up = 20;
                    break;
                case NPC_Rare.卓越:
                    up = 25;
                    break;
                case NPC_Rare.特殊:
                    up = 25;
                    break;
                case NPC_Rare.超凡:
                    up = 30;
                    break;
            }

            faqiren.f_lvli_plus += up;
            faqiren.f_gengu_plus += up;
            faqiren.f_tipo_plus += up;
            faqiren.f_shenfa_plus += up;
            GameResult.Append(faqiren.f_xing+faqiren.f_ming+"的膂力 +"+up, ResultType.GOOD);
            GameResult.Append(faqiren.f_xing+faqiren.f_ming+"的根骨 +"+up, ResultType.GOOD);
            GameResult.Append(faqiren.f_xing+faqiren.f_ming+"的体魄 +"+up, ResultType.GOOD);
            GameResult.Append(faqiren.f_xing+faqiren.f_ming+"的身法 +"+up, ResultType.GOOD);
            
            M_GItem item = M_GItem.FindEntity(entity => entity.f_name.Equals(this._renwu.f_rewarditem));

            item.AddToXingNang("ZhuJue", 1);
            GameResult.Append("获得了 「"+item.f_chnname+"」",ResultType.GOOD);

            //把情缘置为已完成
            M_QingYuan mQingYuan = M_QingYuan.FindEntity(entity => entity.f_name.Equals(this._renwu.f_strparam2));
            // Requires the love-quest row named by f_strparam2 to exist. After marking it
            // finished, the generated opponent and then the quest record are deleted, and one
            // DB.Save persists all of it.
            mQingYuan.f_isfinish = true;
            
            //删除对手
            ExtensionMethods.Delete(jztarget, true);
            
            this._renwu.Delete();
 
            DB.Save();
            
            // 刷新
            Top.UpdateTop();
            
            GameMiddle.JiYaoAlert();
            
            // Through isDelete, this exposes that the record is gone, and the slot keys under
            // _missionId are blanked.
            this._isDelete = true;
            info.variables["mission_step"+this._missionId] = 0;
            info.variables["mission"+this._missionId] = "";
            info.variables["questentrance" + this._missionId] = "";
            info.variables["mission_param" + this._missionId] =  "";
        }else if (msg.message.Equals("离队") && msg.npc.f_name.Equals(this._renwu.f_faqijuese))
        {
            this._renwu.f_valid = false;
            DB.Save();
            GameMiddle.JiYaoAlert();
        }
    }
    
    // 进入新的年份
    public bool NextYear()
    {
        
        // A year change never affects this quest.
        return false;
    }

    /// <summary>
    /// Builds an escaped, non-team copy of npc with a new generated name and an empty area at the
    /// source's base level f_lv_0. It then recomputes the copy's attributes and life skills, gives
    /// it martial arts, and sets its skill values from the cultivation those arts yield.
    /// </summary>
    static M_Npc createTarget(M_Npc npc)
    {
        var entity = (M_Npc) npc.Duplicate();
        entity.f_isescape = true;
        entity.f_isteammate = false;
        entity.f_isjiaotou = false;
        entity.f_name = ID.create().ToString();
        entity.f_lv = npc.f_lv_0;
        entity.f_area = "";
        // Each attribute is base plus level times growth, rounded; for example, f_lvli_0 100, f_lv
        // 10 and f_lvli_up 2.5 give 100 + 25 = 125.
        entity.f_lvli = entity.f_lvli_0 + Mathf.RoundToInt(entity.f_lv * entity.f_lvli_up);
        entity.f_gengu = entity.f_gengu_0 + Mathf.RoundToInt(entity.f_lv * entity.f_gengu_up);
        entity.f_tipo = entity.f_tipo_0 + Mathf.RoundToInt(entity.f_lv * entity.f_tipo_up);
        entity.f_shenfa = entity.f_shenfa_0 +  Mathf.RoundToInt(entity.f_lv * entity.f_shenfa_up);
        // Life skills scale with (f_lv - f_lv_0) rather than f_lv, so when the copy's f_lv_0
        // equals the level just set, these stay at their base values.
        entity.f_wakuang = entity.f_wakuang_0 + Mathf.RoundToInt(entity.f_wakuang_up * (entity.f_lv - entity.f_lv_0));
        entity.f_caiyao = entity.f_caiyao_0 + Mathf.RoundToInt(entity.f_caiyao_up * (entity.f_lv - entity.f_lv_0));
        entity.f_dalie = entity.f_dalie_0 + Mathf.RoundToInt(entity.f_dalie_up * (entity.f_lv - entity.f_lv_0));
        entity.f_duanzao = entity.f_duanzao_0 + Mathf.RoundToInt(entity.f_duanzao_up * (entity.f_lv - entity.f_lv_0));
        entity.f_liandan = entity.f_liandan_0 + Mathf.RoundToInt(entity.f_liandan_up * (entity.f_lv - entity.f_lv_0));
        entity.f_caifeng = entity.f_caifeng_0 + Mathf.RoundToInt(entity.f_caifeng_up * (entity.f_lv - entity.f_lv_0));

        //开始建立武功
        List<M_JSWugong> jsWugongs = M_JSWugong.FindEntities(e=>e.f_juesename.Equals(entity.f_name));
        // Removes any learned-art rows already keyed to the new name, walking the list from the
        // end.
        for (int i = jsWugongs.Count-1; i >= 0; i--)
        {
            jsWugongs[i].Delete();
        }
        
        List<M_GNPCWuGongType> gWugongs = M_GNPCWuGongType.FindEntities(e=>e.f_type.Equals(entity.f_wugongtype));
        List<string> wugongnames = new List<string>();
        M_GWuGong wugongListMax = null;
        M_GWuGong wugongNeiGongMax = null;
        
        // Among arts allowed for the NPC's f_wugongtype, this keeps one matching its weapon type
        // and one 内功 art. A candidate replaces the kept art only when the kept art's f_rare
        // compares greater, so each keeps the lowest-comparing f_rare, and on ties the earliest.
        foreach (var gWugong in gWugongs)
        {
            var wuGong = M_GWuGong.FindEntity(e => e.f_name.Equals(gWugong.f_wugongname));
            var wugongType = wuGong.f_type;
            if (wugongType.Equals(entity.f_bingqitype))
            {
                if (wugongListMax == null || wugongListMax.f_rare.CompareTo(wuGong.f_rare) > 0)
                {
                    wugongListMax = wuGong;
                }
            }
            wugongType = wuGong.f_type;
            if (wugongType.Equals(BingQiType.内功))
            {
                if (wugongNeiGongMax == null || wugongNeiGongMax.f_rare.CompareTo(wuGong.f_rare) > 0)
                {
                    wugongNeiGongMax = wuGong;
                }
            }
        }

        if (wugongListMax != null)
        {
            wugongnames.Add(wugongListMax.f_name);
        }
        if (wugongNeiGongMax != null)
        {
            wugongnames.Add(wugongNeiGongMax.f_name);
        }
        
        // Remaining allowed arts, excluding the two kept above, sorted by ascending f_rare.
        gWugongs = M_GNPCWuGongType.FindEntities(e=>e.f_type.Equals(entity.f_wugongtype) && !wugongnames.Contains(e.f_wugongname));
        gWugongs.Sort((M_GNPCWuGongType x, M_GNPCWuGongType y) =>
        {
            M_GWuGong xgwugong = M_GWuGong.FindEntity(e => e.f_name.Equals(x.f_wugongname));
            M_GWuGong ygwugong = M_GWuGong.FindEntity(e => e.f_name.Equals(y.f_wugongname));
            return xgwugong.f_rare - ygwugong.f_rare;
        });

        var avg = Mathf.RoundToInt((entity.f_lvli + entity.f_gengu + entity.f_tipo + entity.f_shenfa) / 4f);

        // Extra arts: 2 plus one per 50 points of avg above 300, capped at 10 in total, minus
        // those already chosen, and no more than are available. For example, avg 400 gives min(10,
        // 4) - 2 = 2, while avg 200 gives 0 - 2 = -2, so the loop adds none.
        var maxlearnwugongcount = Mathf.Min(Mathf.Min(10, 2 + Mathf.FloorToInt((avg - 300) / 50f)) - wugongnames.Count,
            gWugongs.Count);

        for (int i = 0; i < maxlearnwugongcount; i++)
        {
            wugongnames.Add(gWugongs[i].f_wugongname);
        }
        
        // Reloads the allowed rows limited to the chosen names; each matching row is processed
        // once below.
        gWugongs = M_GNPCWuGongType.FindEntities(e=>e.f_type.Equals(entity.f_wugongtype) && wugongnames.Contains(e.f_wugongname));

        int xiuweicount = 0;
        foreach (var gWugong in gWugongs)
        {
            M_GWuGong wuGong = M_GWuGong.FindEntity(e => e.f_name.Equals(gWugong.f_wugongname));
            // Power tiers of the same rarity whose f_npcshuxing does not exceed avg, sorted by
            // f_lv descending, so weilis[0] is the highest reachable level. The f_npcxiuwei of
            // every matching tier is added to xiuweicount, not only the first.
            var weilis = M_GWeiLi.FindEntities(e=>e.f_rare.Equals(wuGong.f_rare) && e.f_npcshuxing.CompareTo(avg) <= 0, null, (x,y)=>y.f_lv - x.f_lv);
            if (weilis.Count > 0)
            {
                M_JSWugong jsWugong = M_JSWugong.NewEntity();
                jsWugong.f_name = ID.create().ToString();
                jsWugong.f_juesename = entity.f_name;
                jsWugong.f_currentexp = 0;
                jsWugong.f_currentlv = weilis[0].f_lv;
                jsWugong.f_wugongname = gWugong.f_wugongname;
                jsWugong.f_maxexp = 100;
                jsWugong.f_maxlv = 9;
                jsWugong.f_wugongtype = wuGong.f_type;
                jsWugong.f_liansuo_mp = wuGong.f_liansuo_mp;
                jsWugong.f_liansuo_fg1 = wuGong.f_liansuo_fg1;
                jsWugong.f_liansuo_fg2 = wuGong.f_liansuo_fg2;
                foreach (var weili in weilis)
                {
                    xiuweicount += weili.f_npcxiuwei;
                }
            }else if((wugongListMax != null && wuGong.f_name.Equals(wugongListMax.f_name)) || (wugongNeiGongMax != null && wuGong.f_name.Equals(wugongNeiGongMax.f_name))) {
                M_JSWugong jsWugong = M_JSWugong.NewEntity();
                jsWugong.f_name = ID.create().ToString();
                jsWugong.f_juesename = entity.f_name;
                jsWugong.f_currentexp = 0;
                jsWugong.f_currentlv = 0;
                jsWugong.f_wugongname = gWugong.f_wugongname;
                jsWugong.f_maxexp = 100;
                jsWugong.f_maxlv = 9;
                jsWugong.f_wugongtype = wuGong.f_type;
                jsWugong.f_liansuo_mp = wuGong.f_liansuo_mp;
                jsWugong.f_liansuo_fg1 = wuGong.f_liansuo_fg1;
                jsWugong.f_liansuo_fg2 = wuGong.f_liansuo_fg2;
            }
        }

        // Cultivation and internal skill are capped at 100. The weapon skills start at a third of
        // xiuweicount, divided as integers (50 gives 16), and the one matching f_bingqitype is
        // then raised to min(100, xiuweicount) before GongLi.Count runs on the finished copy.
        entity.f_xiuwei = Mathf.Min(100, xiuweicount);
        
        entity.f_neigong = Mathf.Min(100, xiuweicount);
        entity.f_quanzhang = Mathf.RoundToInt(xiuweicount/3);
        entity.f_daojian = Mathf.RoundToInt(xiuweicount/3);
        entity.f_qiangbang = Mathf.RoundToInt(xiuweicount/3);
        entity.f_anqi = Mathf.RoundToInt(xiuweicount/3);
        switch (entity.f_bingqitype)
        {
            case BingQiType.拳:
                entity.f_quanzhang = Mathf.Min(100, xiuweicount);
                break;
            case BingQiType.刀:
                entity.f_daojian = Mathf.Min(100, xiuweicount);
                break;
            case BingQiType.剑:
                entity.f_daojian = Mathf.Min(100, xiuweicount);
                break;
            case BingQiType.枪:
                entity.f_qiangbang = Mathf.Min(100, xiuweicount);
                break;
            case BingQiType.棍:
                entity.f_qiangbang = Mathf.Min(100, xiuweicount);
                break;
            case BingQiType.暗器:
                entity.f_anqi = Mathf.Min(100, xiuweicount);
                break;
        }

        //计算功力
        GongLi.Count(entity);

        return entity;
    }

}
