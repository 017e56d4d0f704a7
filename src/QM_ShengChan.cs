/*
 * Runs a sect production quest. getRenWu picks a random craft type and a matching basic recipe
 * within the player's skill and rank limits, stores it in the static _peiFang and returns a menu
 * label. Create then turns that same _peiFang into a saved M_RenWu and hands out the blueprint and
 * materials. Check, ReceiveMsg and NextYear each reload the quest entity by f_name before working,
 * so Init or Create must have set _renwu first. ReceiveMsg moves f_step from 1 to 2 once the
 * unequipped target stack reaches f_intparam1, goes to step 10 through the selection window, then
 * pays contribution and a gift and deletes the quest. NextYear deletes an unfinished quest with a
 * contribution penalty.
 */
using System;
using System.Collections.Generic;
using BansheeGz.BGDatabase;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 门派活动-生产
/// </summary>
public class QM_ShengChan : Quest {
    /// <summary>
    /// Quest record this instance tracks; between calls only its f_name is relied on, since most
    /// methods re-fetch the live entity by that name.
    /// </summary>
    M_RenWu _renwu;
    /// <summary>
    /// Static, so it carries the recipe chosen by getRenWu over to the Create call on whichever
    /// instance handles it; Create must follow a getRenWu call that found at least one recipe.
    /// </summary>
    static M_PeiFang _peiFang;
    /// <summary>
    /// Set once the quest entity is gone, either by a deleting branch here or when isValid finds it
    /// missing or deleted.
    /// </summary>
    bool _isDelete;

    /// <summary>
    /// Which dialogue slot, 1 to 6, Check filled, so the reward branch of ReceiveMsg can clear the
    /// same mission, questentrance, mission_step and mission_param variables.
    /// </summary>
    int _missionId;

    /// <summary>
    /// False when no entity is held or it has been deleted, and reading it then also marks the
    /// quest deleted; otherwise it mirrors the entity's f_valid flag.
    /// </summary>
    public bool isValid {
        get {
            if(_renwu == null || _renwu.IsDeleted){
                _isDelete = true;
                return false;
            }
            return _renwu.f_valid;
        }
    }

    public bool isDelete {
        get {
            return _isDelete;
        }
    }

    public void Check(M_Npc npc, QuestDialogueInfo info){
        // Reloads by name so the current stored entity is used; this needs _renwu to have been set
        // by Init or Create.
        _renwu = M_RenWu.FindEntity(entity=>entity.f_name.Equals(_renwu.f_name));
        // Only the NPC who issued the quest offers the hand-in entry.
        if(npc.f_name.Equals(_renwu.f_faqijuese)){
            //进度判断
            List<M_XingNang> _xinangs = M_XingNang.FindEntities(entity=>entity.f_daojuname.Equals(_renwu.f_missiontarget) && entity.f_juesename.Equals("ZhuJue") && entity.f_iseuipped==false);
            M_GItem item = M_GItem.FindEntity(entity=>entity.f_name.Equals(_renwu.f_missiontarget));
            // Only the first matching unequipped stack is counted; e.g. with f_intparam1 = 3, a
            // stack of 3 or more opens the hand-in and a stack of 2 does not.
            if(_xinangs.Count >= 1 && _xinangs[0].f_qty >= _renwu.f_intparam1){
                // Takes the first of slots mission1 to mission6 not yet present in the dialogue
                // variables; if all six exist nothing is added and _missionId keeps its old value.
                for(int i=1; i<=6; i++){
                    if(!info.variables.ContainsKey("mission"+i)){
                        _missionId = i;
                        info.variables["mission"+i] = "门派任务";
                        info.variables["questentrance"+i] = "MenPai_ShengChan";
                        info.variables["wupin"] = item.f_chnname;
                        info.variables["mission_param"+i] = "";
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Binds an existing quest record so the other methods have a name to reload by.
    /// </summary>
    public void Init(M_RenWu renwu){
        _renwu = renwu;
    }
    
    /// <summary>
    /// 进入新年时 删除未完成任务
    /// </summary>
    public bool NextYear(){
        // The penalty is the quest's reward value capped at current contribution, so e.g. reward
        // 100 with 60 contribution costs 60 and leaves 0; with zero contribution nothing is
        // reported.
        _renwu = M_RenWu.FindEntity(entity=>entity.f_name.Equals(_renwu.f_name));
        // 减门派贡献
        M_ZhuJue zj = M_ZhuJue.GetEntity(0);
        int n = _renwu.f_rewardvalue;
        n = Mathf.Min(zj.f_gongxian , n);
        if(n > 0){
            GameResult.Begin();
            zj.f_gongxian -= n;
            if(zj.f_gongxian < 0){
                zj.f_gongxian = 0;
            }
            GameResult.Append("门派贡献 -" + n , ResultType.BAD);
        }

        // The quest is removed whether or not a penalty applied.
        _renwu.Delete();
        Top.UpdateTop();
        GameMiddle.JiYaoAlert();
        _isDelete = true;
        return true;
    }

    /// <summary>
    /// 获取任务，获取随机查看身上物品数量
    /// </summary>
    /// <returns></returns>
    public static string getRenWu(){
        // 随机选择配方
        M_ZhuJue zj = M_ZhuJue.GetEntity(0);
        // Each of the three craft types is equally likely.
        ShengChanType[] sct = {ShengChanType.锻造, ShengChanType.裁缝, ShengChanType.炼丹};
        ShengChanType type = sct[UnityEngine.Random.Range(0,sct.Length)];
        // 计算能力
        int lv = getCurrentlv(type);
        // 根据地位确定稀有度上限
        ItemRare maxRare = ItemRare.一阶;
        switch(zj.f_diwei){
            case DiWei.入室弟子: maxRare = ItemRare.二阶; break;
            case DiWei.嫡传弟子: maxRare = ItemRare.三阶; break;
            case DiWei.长老: maxRare = ItemRare.四阶; break;
            case DiWei.护法: maxRare = ItemRare.五阶; break;
        }

        // Each branch keeps basic recipes the computed level can make, within the rarity cap,
        // whose product type fits the chosen craft: six weapon types for forging, armour for
        // tailoring, pills for alchemy.
        List<M_PeiFang>  peiFangs = null;
        switch(type){
            case ShengChanType.锻造: 
                peiFangs = M_PeiFang.FindEntities(entity=>{
                    if(entity.f_needlv <= lv){
                        // CompareTo on the enum compares underlying values, so tiers at or below
                        // maxRare pass.
                        if(entity.f_chanwurare.CompareTo(maxRare) <= 0){
                            if(entity.f_isbasic && (entity.f_chanwutype.Equals(ItemType.拳套) || entity.f_chanwutype.Equals(ItemType.刀) || entity.f_chanwutype.Equals(ItemType.剑) || entity.f_chanwutype.Equals(ItemType.枪) || entity.f_chanwutype.Equals(ItemType.棍) || entity.f_chanwutype.Equals(ItemType.暗器))){
                                return true;
                            }
                        }
                    }
                    return false;
                });
                break;
            case ShengChanType.裁缝: 
                peiFangs = M_PeiFang.FindEntities(entity=>{
                    if(entity.f_needlv <= lv){
                        if(entity.f_chanwurare.CompareTo(maxRare) <= 0){
                            if(entity.f_isbasic && entity.f_chanwutype.Equals(ItemType.防具)){
                                return true;
                            }
                        }
                    }
                    return false;
                });
                break;
            case ShengChanType.炼丹: 
                peiFangs = M_PeiFang.FindEntities(entity=>{
                    if(entity.f_needlv <= lv){
                        if(entity.f_chanwurare.CompareTo(maxRare) <= 0){
                            if(entity.f_isbasic && entity.f_chanwutype.Equals(ItemType.丹药)){
                                return true;
                            }
                        }
                    }
                    return false;
                });
                break;
        }
        
        // 随机数量 随机难度配方
        string str = "生产（无）";
        if(peiFangs.Count > 0){
            // The random recipe becomes the static pending choice that Create consumes.
            _peiFang = peiFangs[UnityEngine.Random.Range(0, peiFangs.Count)];
            M_GItem item = M_GItem.FindEntity(entity=>entity.f_name.Equals(_peiFang.f_chanwuname));
            str = "生产「" + item.f_chnname + "」";
            // Shows the contribution reward for the product's rarity, e.g. a third-tier item shows
            // 100.
            str += "<size=30>" + "  " + "[em7]" + getReward(item.f_rare) + "贡献" + "[/em7]" + "</size>";
        }
        
        return str;
    }

    public void Create(QuestInfo questInfo , QuestDialogueInfo info){
        M_ZhuJue zj = M_ZhuJue.GetEntity(0);
        // 生成任务
        int reward = getReward(_peiFang.f_chanwurare);
        M_GItem item = M_GItem.FindEntity(entity=>entity.f_name.Equals(_peiFang.f_chanwuname));
        List<M_XingNang> _xinangs = M_XingNang.FindEntities(entity=>entity.f_daojuname.Equals(_peiFang.f_chanwuname) && entity.f_juesename.Equals("ZhuJue") && entity.f_iseuipped==false);
        // Current unequipped stock of the product, shown as progress r/quantity in the quest
        // detail.
        int r = 0;
        if(_xinangs.Count> 0){
            r = _xinangs[0].f_qty;
        }
        string missionName = "";
        string wupinType = "";
        // Chooses the counting word and category text for the product type; any other type leaves
        // both empty.
        switch(item.f_type){
            case ItemType.丹药: missionName="份"; wupinType="丹药"; break;
            case ItemType.防具: missionName="件"; wupinType="防具"; break;
            case ItemType.拳套: missionName="个"; wupinType="武器"; break;
            case ItemType.刀: missionName="把"; wupinType="武器"; break;
            case ItemType.剑: missionName="把"; wupinType="武器"; break;
            case ItemType.枪: missionName="把"; wupinType="武器"; break;
            case ItemType.棍: missionName="根"; wupinType="武器"; break;
            case ItemType.暗器: missionName="把"; wupinType="武器"; break;
        }
        // Opens one result batch for the blueprint and material grants that follow.
        GameResult.Begin();
        //发配方图纸
        if(!_peiFang.f_islearned){
            M_GItem tuzhi = M_GItem.FindEntity(entity=>_peiFang.f_chanwuname.Equals(entity.f_usestring) && entity.f_type.Equals(ItemType.图纸));
            M_XingNang _xinang = M_XingNang.FindEntity(entity=>entity.f_daojuname.Equals(tuzhi.f_name) && entity.f_juesename.Equals("ZhuJue"));
            if(_xinang == null){
                //如果没有这个图纸
                tuzhi.CreateXingNang("ZhuJue",1);
                GameResult.Append("获得了" +tuzhi.f_chnname , ResultType.GOOD); 
            }
        }
        //发材料
        if(!string.IsNullOrEmpty(_peiFang.f_cailiao1)){
            M_GItem cl1 = M_GItem.FindEntity(entity=>entity.f_name.Equals(_peiFang.f_cailiao1));
            M_XingNang cl1_xn = M_XingNang.FindEntity(entity=>entity.f_daojuname.Equals(_peiFang.f_cailiao1) && entity.f_juesename.Equals("ZhuJue"));
            if(cl1_xn == null){
                cl1_xn = cl1.CreateXingNang("ZhuJue",_peiFang.f_cailiao1qty);
            }
            else{
                cl1_xn.f_qty += _peiFang.f_cailiao1qty;
            }
            GameResult.Append("获得了 「" + cl1.f_chnname + "」×" + _peiFang.f_cailiao1qty , ResultType.GOOD);
        }
        if(!string.IsNullOrEmpty(_peiFang.f_cailiao2)){
            M_GItem cl2 = M_GItem.FindEntity(entity=>entity.f_name.Equals(_peiFang.f_cailiao2));
            M_XingNang cl2_xn = M_XingNang.FindEntity(entity=>entity.f_daojuname.Equals(_peiFang.f_cailiao2) && entity.f_juesename.Equals("ZhuJue"));
            if(cl2_xn == null){
                cl2_xn = cl2.CreateXingNang("ZhuJue",_peiFang.f_cailiao2qty);
            }
            else{
                cl2_xn.f_qty += _peiFang.f_cailiao2qty;
            }
            GameResult.Append("获得了 「" + cl2.f_chnname + "」×" + _peiFang.f_cailiao2qty , ResultType.GOOD);
        }

        string detail = "";
        string wupinSimpleDesc = "";
        // The short text goes to the dialogue; the longer detail with colour tags and r/quantity
        // progress is stored on the quest.
        wupinSimpleDesc = "门派内的" + wupinType + "储备不足，你领了这些材料，去生产一" + missionName + item.f_chnname + "回来交给我。";
        detail = "门派内的" + wupinType + "储备不足，你去生产" + _peiFang.f_chanwuqty + missionName + "<color=#A0373A>" + item.f_chnname + "</color>回来。" + "\n" + item.f_chnname + ":" + "<color=#A0373A>（" + r + "/" + _peiFang.f_chanwuqty + "）</color>";
        //生成任务
        M_RenWu renwu = M_RenWu.NewEntity();
        renwu.f_name = ID.create().ToString();
        renwu.f_missiontype = MissionType.门派任务;
        renwu.f_questtype = QuestType.门派_生产 ; 
        renwu.f_renwuname = "门派任务";
        renwu.f_qixian = 1;
        renwu.f_detail = detail;
        renwu.f_reward = reward + "门派贡献";
        renwu.f_missiontarget = item.f_name;
        renwu.f_faqijuese = questInfo.npc.f_name;
        renwu.f_isfinish = false;
        renwu.f_valid = true;
        renwu.f_rewardtype = RewardType.贡献值;
        renwu.f_rewardvalue = reward;
        renwu.f_step = 1;
        
        renwu.f_intparam1 = _peiFang.f_chanwuqty;

        // The dialogue reads the description and step 1 from these variables.
        info.variables["menpaimissiondesc"] = wupinSimpleDesc;
        info.variables["mission_step"] = 1;
        _renwu = renwu;

        //小红点提示
        _renwu.f_isnew = true;
        GameMiddle.JiYaoAlert();
    }

    public void ReceiveMsg(QuestMsg msg , QuestDialogueInfo info){
        // The message text selects the branch; every branch works on a freshly loaded quest and
        // its target item.
        _renwu = M_RenWu.FindEntity(entity=>entity.f_name.Equals(_renwu.f_name));
        M_ZhuJue zj = M_ZhuJue.GetEntity(0);
        M_GItem item = M_GItem.FindEntity(entity=>entity.f_name.Equals(_renwu.f_missiontarget));
        // Any of these inventory-changing events re-counts the unequipped target stack and
        // rebuilds the detail text.
        if(msg.message.Equals("采集") || msg.message.Equals("生产") || msg.message.Equals("购买") || msg.message.Equals("出售")){
            // 更新最新进度
            List<M_XingNang> _xinangs = M_XingNang.FindEntities(entity=>entity.f_daojuname.Equals(_renwu.f_missiontarget) && entity.f_juesename.Equals("ZhuJue") && entity.f_iseuipped == false);
            // Recipe found by product name; its f_chanwuqty is shown as the target count.
            M_PeiFang peifang = M_PeiFang.FindEntity(entity=>entity.f_chanwuname.Equals(item.f_name));
            int r = 0;
            if(_xinangs.Count> 0){
                r = _xinangs[0].f_qty;
            }
            string wupinType = "";
            string missionName = "";
            switch(item.f_type){
                case ItemType.丹药: missionName="份"; wupinType="丹药"; break;
                case ItemType.防具: missionName="件"; wupinType="防具"; break;
                case ItemType.拳套: missionName="个"; wupinType="武器"; break;
                case ItemType.刀: missionName="把"; wupinType="武器"; break;
                case ItemType.剑: missionName="把"; wupinType="武器"; break;
                case ItemType.枪: missionName="把"; wupinType="武器"; break;
                case ItemType.棍: missionName="根"; wupinType="武器"; break;
                case ItemType.暗器: missionName="把"; wupinType="武器"; break;
            }
            _renwu.f_detail = "门派内的" + wupinType + "储备不足，你去生产" + peifang.f_chanwuqty + missionName + "<color=#A0373A>" + item.f_chnname + "</color>回来。" + "\n" + item.f_chnname + ":" + "<color=#A0373A>（" + r + "/" + peifang.f_chanwuqty + "）</color>";
            // Step 2 once enough is held, back to 1 if the count drops, e.g. after selling; saved
            // right away.
            if(r >= _renwu.f_intparam1){
                _renwu.f_step = 2;
            }
            else{
                _renwu.f_step = 1;
            }
            //小红点提示
            _renwu.f_isnew = true;
            GameMiddle.JiYaoAlert();
            DB.Save();
        }
        else if(msg.message.Equals("门派生产选择")){
            // 显示送礼界面
            SongLiWindow slWindow = GameWindow.ShowSongLiWindow();
            M_PeiFang _peiFang = M_PeiFang.FindEntity(entity=>entity.f_chanwuname.Equals(item.f_name));
            slWindow.init(_peiFang);
        }
        else if(msg.message.Equals("门派生产选择确认")){
            // 回到任务对话
            _renwu.f_step = 10;
            M_Npc guanShiRen = M_Npc.FindEntity(entity=>entity.f_menpai.Equals(zj.f_menpai) && entity.f_isguanshiren);
            info.conversation = "MenPaiRenWu";
            info.variables["mission_step"] = 10;
            GameDialogue.StartConversation(guanShiRen , info);
        }
        else if(msg.message.Equals("门派奖励")){
            // Reports the loss of the recipe's product quantity, then credits f_rewardvalue as
            // contribution.
            M_PeiFang _peiFang = M_PeiFang.FindEntity(entity=>entity.f_chanwuname.Equals(item.f_name));
            GameResult.Begin();
            GameResult.Append("失去了 「" + item.f_chnname + "」×" + _peiFang.f_chanwuqty , ResultType.BAD);
            // 门派贡献
            zj.f_gongxian += _renwu.f_rewardvalue;
            GameResult.Append("获得了 " + _renwu.f_rewardvalue + " 点门派贡献" , ResultType.GOOD);
            if(UnityEngine.Random.Range(0,100) < 100){
                // Gift rarity: below 50 matches the target's rarity, otherwise one tier lower by
                // enum value, clamped at 0; e.g. a tier with value 2 becomes value 1.
                int gailv = UnityEngine.Random.Range(0,100);
                ItemRare rare = ItemRare.一阶;
                if(gailv < 50){
                    rare = item.f_rare;
                }
                else{
                    int haoGan = Mathf.Max(0 , (int)item.f_rare - 1);
                    rare = (ItemRare)haoGan;
                }
                // Candidates are shop entries of that rarity in the six leisure item types with
                // f_chuxianjilv of at least 1.
                List<M_Shop> shopitems = M_Shop.FindEntities(entity=>{
                    if(entity.f_rare.Equals(rare) 
                    && (entity.f_type.Equals(ItemType.琴谱) 
                    || entity.f_type.Equals(ItemType.棋谱) 
                    || entity.f_type.Equals(ItemType.书法) 
                    || entity.f_type.Equals(ItemType.绘画) 
                    || entity.f_type.Equals(ItemType.茶类) 
                    || entity.f_type.Equals(ItemType.酒类))){
                        return entity.f_chuxianjilv >= 1;
                    }
                    return false;
                });
                M_Shop shopitem = shopitems[UnityEngine.Random.Range(0,shopitems.Count)];
                M_GItem goods = M_GItem.FindEntity(entity=>entity.f_name.Equals(shopitem.f_daojuname));
                // The upper bound of the int Range is exclusive, so 1 or 2 copies are given.
                int n = UnityEngine.Random.Range(1, 3);
                goods.AddToXingNang("ZhuJue" , n);
                GameResult.Append("获得了「" + goods.f_chnname + "」×" + n , ResultType.GOOD);
            }
            //删除任务
            _renwu.Delete();
            DB.Save();
            Top.UpdateTop();
            GameMiddle.JiYaoAlert();
            _isDelete = true;
            info.variables["mission_step"+_missionId] = 0;
            info.variables["mission"+_missionId] = "";
            info.variables["questentrance"+_missionId] = "";
            info.variables["mission_param"+_missionId] = "";
        }
        else if(msg.message.Equals("结束门派任务")){
            //删除任务
            _renwu.Delete();
            DB.Save();
            Top.UpdateTop();
            GameMiddle.JiYaoAlert();
            _isDelete = true;
        }
    }

    /// <summary>
    /// 获取当前门派弟子最高等级
    /// </summary>
    /// <param name="type">S:生产配方类型</param>
    /// <returns></returns>
    static int getCurrentlv(ShengChanType type){
        // The level is the player's skill plus every teammate's same skill, capped by lvs indexed
        // by the player's own skill; e.g. player forging 2 with teammates at 3 and 4 gives 9,
        // capped at lvs[2] = 8.
        M_ZhuJue zj = M_ZhuJue.GetEntity(0);
        int[] lvs = {2,5,8,12,16,20};
        // Teammates are every NPC flagged f_isteammate.
        List<M_Npc> teammates = M_Npc.FindEntities(entity=>entity.f_isteammate);
        int lv = 0;
        int peopleNum = 0;
        switch(type){
            case ShengChanType.锻造: 
                lv = zj.f_duanzao;
                peopleNum = lvs[zj.f_duanzao];
                for(int i=0; i<teammates.Count; i++){
                    lv += teammates[i].f_duanzao;
                }
                if(lv>peopleNum){
                    lv = peopleNum;
                }
                break;
            case ShengChanType.裁缝: 
                lv = zj.f_caifeng;
                peopleNum = lvs[zj.f_caifeng];
                for(int i=0; i<teammates.Count; i++){
                    lv += teammates[i].f_caifeng;
                }
                if(lv>peopleNum){
                    lv = peopleNum;
                }
                break;
            case ShengChanType.炼丹: 
                lv = zj.f_liandan;
                peopleNum = lvs[zj.f_liandan];
                for(int i=0; i<teammates.Count; i++){
                    lv += teammates[i].f_liandan;
                }
                if(lv>peopleNum){
                    lv = peopleNum;
                }
                break;
        }
        return lv;
    }

    /// <summary>
    /// Maps product rarity to contribution points, 50 up to 250; any other rarity gives 0.
    /// </summary>
    static int getReward(ItemRare rare){
        int reward = 0;
        switch(rare){
            case ItemRare.一阶: reward = 50; break;
            case ItemRare.二阶: reward = 70; break;
            case ItemRare.三阶: reward = 100; break;
            case ItemRare.四阶: reward = 150; break;
            case ItemRare.五阶: reward = 250; break;
        }
        return reward;
    }

}
