/*
 * Runs a sect birthday-gift quest. Create picks a random fourth-tier leisure item from shop
 * inventories and binds a new M_RenWu that asks for one of it for 120 contribution. Check,
 * ReceiveMsg and NextYear reload the quest by f_name, so Init or Create must run first. Progress
 * counts the first stack of the item owned by the player, with no equipped filter, and reaching
 * the count jumps straight to step 10. The reward branch removes the items and pays contribution
 * plus a random third-tier leisure gift other than the target, then deletes the quest; NextYear
 * deletes it for a third of the reward.
 */
using System;
using System.Collections.Generic;
using BansheeGz.BGDatabase;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 门派活动-收礼
/// </summary>
public class QM_ShouLi : Quest {

    /// <summary>
    /// Quest record; the methods re-fetch the live entity by its f_name.
    /// </summary>
    M_RenWu _renwu;
    bool _isDelete;

    /// <summary>
    /// Dialogue slot filled by Check and cleared again by the reward branch.
    /// </summary>
    int _missionId;

    /// <summary>
    /// False when no entity is held or it was deleted, and reading it then also marks the quest
    /// deleted; otherwise it mirrors f_valid.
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
        // Only the issuing NPC is checked; the held count comes from the first stack owned by the
        // player, equipped or not.
        _renwu = M_RenWu.FindEntity(entity=>entity.f_name.Equals(_renwu.f_name));
        if(npc.f_name.Equals(_renwu.f_faqijuese)){
            //进度判断
            int r = 0;
            List<M_XingNang> _xinangs = M_XingNang.FindEntities(entity=>entity.f_daojuname.Equals(_renwu.f_missiontarget) && entity.f_juesename.Equals("ZhuJue"));
            if(_xinangs.Count> 0){
                r = _xinangs[0].f_qty;
            }
            // On reaching the count, a free slot among mission1 to mission6 gets the quest
            // entrance at step 10, and the record moves to step 10, saving only when it changes.
            if(r >= _renwu.f_intparam1){
                for(int i=1; i<=6; i++){
                    if(!info.variables.ContainsKey("mission"+i)){
                        _missionId = i;
                        info.variables["mission"+i] = "门派任务";
                        info.variables["questentrance"+i] = "MenPaiRenWu";
                        info.variables["mission_step"+i] = 10;
                        info.variables["mission_param"+i] =  "";
                        break;
                    }
                }
                if(_renwu.f_step != 10){
                    _renwu.f_step = 10;
                    DB.Save();
                }
            }
        }
    }

    public void Create(QuestInfo questInfo , QuestDialogueInfo info){
        M_ZhuJue zj = M_ZhuJue.GetEntity(0);
        // 备选难度稀有光环
        List<M_XingNang> xns = M_XingNang.FindEntities(entity=>{
            if(entity.f_rare.Equals(ItemRare.四阶) && entity.f_juesename.EndsWith("_shop")){
                if(entity.f_type.Equals(ItemType.琴谱)
               || entity.f_type.Equals(ItemType.棋谱)
               || entity.f_type.Equals(ItemType.书法)
               || entity.f_type.Equals(ItemType.绘画)
               || entity.f_type.Equals(ItemType.茶类)
               || entity.f_type.Equals(ItemType.酒类)){
                   return true;
               }
            }
            return false;
        });
       
        // 随机数量 随机难度配方
        int i = 0;
        // Fixed quantity 1 and reward 120 for every such quest.
        int qty= 1;
        int reward = 120;
        i = UnityEngine.Random.Range(0, xns.Count);
        string shopItemName = xns[i].f_daojuname;
        M_GItem item = M_GItem.FindEntity(entity=>entity.f_name.Equals(shopItemName));
        // 计算 进度 以及背包中剩余数量
        int r = 0;
        List<M_XingNang> _xinangs = M_XingNang.FindEntities(entity=>entity.f_daojuname.Equals(shopItemName) && entity.f_juesename.Equals("ZhuJue"));
        if(_xinangs.Count> 0){
            r = _xinangs[0].f_qty;
        }
        string detail = "";
        string wupinSimpleDesc = "";
        
        wupinSimpleDesc = "今年为师祖张三丰祝寿的寿礼就由你来负责，去筹备[em6]" + qty + "份" + item.f_chnname + "[/em6]回来。";
        detail = "今年为师祖张三丰祝寿的寿礼就由你来负责，去筹备一份<color=#A0373A>" + item.f_chnname + "</color>。" + "\n" + item.f_chnname + ":" + "<color=#A0373A>（" + r + "/" + qty + "）</color>";

        
        //生成任务
        M_RenWu renwu = M_RenWu.NewEntity();
        renwu.f_name = ID.create().ToString();
        renwu.f_missiontype = MissionType.门派任务;
        renwu.f_questtype = QuestType.门派_武当_寿礼 ;
        renwu.f_renwuname = "门派任务";
        renwu.f_qixian = 1;
        renwu.f_detail = detail;
        renwu.f_reward = reward + "门派贡献";
        renwu.f_missiontarget = shopItemName;
        renwu.f_faqijuese = questInfo.npc.f_name;
        renwu.f_isfinish = false;
        renwu.f_valid = true;
        renwu.f_rewardtype = RewardType.贡献值;
        renwu.f_rewardvalue = reward;
        renwu.f_step = 1;

        renwu.f_intparam1 = qty;

        info.variables["menpaimissiondesc"] = wupinSimpleDesc;
        info.variables["mission_step"] = 1;
        _renwu = renwu;

        //小红点提示
        _renwu.f_isnew = true;
        GameMiddle.JiYaoAlert();
    }

    public void Init(M_RenWu renwu){
        _renwu = renwu;
    }

     /// <summary>
    /// 进入新年时 删除未完成任务
    /// </summary>
    public bool NextYear(){
        _renwu = M_RenWu.FindEntity(entity=>entity.f_name.Equals(_renwu.f_name));
        // 减门派贡献
        M_ZhuJue zj = M_ZhuJue.GetEntity(0);
        // The penalty is a third of the reward, truncated by integer division before rounding: 120
        // gives 40. It is capped at current contribution so the total never goes below 0.
        int n = Mathf.RoundToInt(_renwu.f_rewardvalue / 3);
        n = Mathf.Min(zj.f_gongxian , n);
        if(n > 0){
            GameResult.Begin();
            zj.f_gongxian -= n;
            if(zj.f_gongxian < 0){
                zj.f_gongxian = 0;
            }
            GameResult.Append("门派贡献 -" + n , ResultType.BAD);
        }

        // The quest is deleted regardless of the penalty.
        _renwu.Delete();
        Top.UpdateTop();
        GameMiddle.JiYaoAlert();
        _isDelete = true;
        return true;
    }

    public void ReceiveMsg(QuestMsg msg , QuestDialogueInfo info){
        _renwu = M_RenWu.FindEntity(entity=>entity.f_name.Equals(_renwu.f_name));
        M_ZhuJue zj = M_ZhuJue.GetEntity(0);
        M_GItem item = M_GItem.FindEntity(entity=>entity.f_name.Equals(_renwu.f_missiontarget));
        // Buying, selling or raids can change the held count, so progress and detail are rebuilt;
        // enough items sets step 10 directly, otherwise step 1.
        if(msg.message.Equals("购买") || msg.message.Equals("出售") || msg.message.Equals("袭击")){
            // 更新最新进度
            int r = 0;
            List<M_XingNang> _xinangs = M_XingNang.FindEntities(entity=>entity.f_daojuname.Equals(_renwu.f_missiontarget) && entity.f_juesename.Equals("ZhuJue"));
            if(_xinangs.Count> 0){
                r = _xinangs[0].f_qty;
            }
            _renwu.f_detail = "今年为师祖张三丰祝寿的寿礼就由你来负责，去筹备<color=#A0373A>" + _renwu.f_intparam1 + "份" + item.f_chnname + "</color>。" + "\n" + item.f_chnname + ":" + "<color=#A0373A>（" + r + "/" + _renwu.f_intparam1 + "）</color>";
            if(r >= _renwu.f_intparam1){
                _renwu.f_step = 10;
            }
            else{
                _renwu.f_step = 1;
            }
            //小红点提示
            _renwu.f_isnew = true;
            GameMiddle.JiYaoAlert();
            DB.Save();
        }
        else if(msg.message.Equals("门派奖励")){
            // 减材料
            List<M_XingNang> xinangs = M_XingNang.FindEntities(entity=>entity.f_daojuname.Equals(_renwu.f_missiontarget) && entity.f_juesename.Equals("ZhuJue"));
            // Takes the required count from the first stack and deletes the stack when it reaches
            // 0 or less.
            xinangs[0].f_qty -= _renwu.f_intparam1;
            if(xinangs[0].f_qty <= 0){
                xinangs[0].Delete();
            }
            GameResult.Begin();
            GameResult.Append("失去了 「" + item.f_chnname + "」×" + _renwu.f_intparam1 , ResultType.BAD);
            // 门派贡献
            zj.f_gongxian += _renwu.f_rewardvalue;
            GameResult.Append("获得了 " + _renwu.f_rewardvalue + " 点门派贡献" , ResultType.GOOD);
            if(UnityEngine.Random.Range(0,100) < 100){
                int gailv = UnityEngine.Random.Range(0,100);
                // Gift rarity is fixed at third tier here.
                ItemRare rare = ItemRare.一阶;
                rare = ItemRare.三阶;
                // Same leisure-type filter as the production quest, but it leaves out the item
                // just handed in.
                List<M_Shop> shopitems = M_Shop.FindEntities(entity=>{
                    if(entity.f_rare.Equals(rare) 
                    && (entity.f_type.Equals(ItemType.琴谱) 
                    || entity.f_type.Equals(ItemType.棋谱) 
                    || entity.f_type.Equals(ItemType.书法) 
                    || entity.f_type.Equals(ItemType.绘画) 
                    || entity.f_type.Equals(ItemType.茶类) 
                    || entity.f_type.Equals(ItemType.酒类))){
                        if(entity.f_chuxianjilv >= 1){
                            return !entity.f_daojuname.Equals(item.f_name);
                        }
                    }
                    return false;
                });
                M_Shop shopitem = shopitems[UnityEngine.Random.Range(0,shopitems.Count)];
                M_GItem goods = M_GItem.FindEntity(entity=>entity.f_name.Equals(shopitem.f_daojuname));
                // 1 or 2 copies, as the int Range upper bound is exclusive.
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

}
