/*
 * Runs the player-facing side of battles: static launchers build the rosters and setup for a
 * fight, and instance handlers apply its outcome afterwards. A launcher stores a BattleParams
 * (lead fighter, allies, enemies, background) and a BattleInfo (battle type, reference npc,
 * optional message) in ScenesParam. It then either loads Scene.BattleScene directly or opens the
 * ChuZhan window with that BattleInfo. When a GameBattle component starts and finds BattleInfo
 * still set, it dispatches on the type to one handler. That handler adjusts stats, loot and
 * reputation, reports through GameResult, and hands control to dialogue, quest, event or MiJing
 * code.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The instance methods read the static ScenesParam.battleInfo rather than fields, so one component
/// in a scene is enough to process the pending result.
/// </summary>
public class GameBattle : MonoBehaviour {
    /// <summary>
    /// BattleInfo is cleared only after the handler returns, so every handler can still read it,
    /// and a later Start without a new launch finds null and does nothing.
    /// </summary>
    void Start() {
        // A type with no case here skips every handler, but BattleInfo is still cleared below.
        if (ScenesParam.battleInfo != null) {
            switch (ScenesParam.battleInfo.type) {
                case BattleType.切磋: { qieCuoBack(); } break;
                case BattleType.袭击: { xijiBack(); } break;
                case BattleType.野怪: { yeguaiBack(); } break;
                case BattleType.任务: { questBack(); } break;
                case BattleType.事件: { eventBack(); } break;
                case BattleType.秘境: { mijingBack(); } break;
            }
            ScenesParam.battleInfo = null;
        }
    }

    /// <summary>
    /// Shared growth step run after a battle. It raises one weapon skill chosen by the player's
    /// equipped weapon type, then f_neigong, then bumps teammates' f_exp. None of these fields ever
    /// exceeds f_wuxuexiuwei.
    /// </summary>
    void zhuJueWuyiUp(M_ZhuJue zhuJue) {
        // A negative f_wuqiid means no weapon is equipped, which sends the gain to f_quanzhang in
        // the else branch.
        if (zhuJue.f_wuqiid >= 0) {
            var wuqi = M_XingNang.FindEntity(x => x.f_zhuangbeiid.Equals(zhuJue.f_wuqiid));
            if (wuqi.f_type.Equals(ItemType.拳套)) {
                if (zhuJue.f_quanzhang < zhuJue.f_wuxuexiuwei) {
                    // Unity's integer Random.Range excludes its maximum, so the gain is 1 to
                    // min(3, gap). For example, f_quanzhang 48 with f_wuxuexiuwei 50 gives
                    // Range(1, 3), so 1 or 2, never passing the cap.
                    var up = Random.Range(1, Mathf.Min(4, zhuJue.f_wuxuexiuwei - zhuJue.f_quanzhang + 1));
                    zhuJue.f_quanzhang += up;
                    GameResult.Append("拳掌精通 +" + up, ResultType.GOOD);
                }
            } else if (wuqi.f_type.Equals(ItemType.刀) || wuqi.f_type.Equals(ItemType.剑)) {
                if (zhuJue.f_daojian < zhuJue.f_wuxuexiuwei) {
                    var up = Random.Range(1, Mathf.Min(4, zhuJue.f_wuxuexiuwei - zhuJue.f_daojian + 1));
                    zhuJue.f_daojian += up;
                    GameResult.Append("刀剑精通 +" + up, ResultType.GOOD);
                }
            } else if (wuqi.f_type.Equals(ItemType.枪) || wuqi.f_type.Equals(ItemType.棍)) {
                if (zhuJue.f_qiangbang < zhuJue.f_wuxuexiuwei) {
                    var up = Random.Range(1, Mathf.Min(4, zhuJue.f_wuxuexiuwei - zhuJue.f_qiangbang + 1));
                    zhuJue.f_qiangbang += up;
                    GameResult.Append("枪棒精通 +" + up, ResultType.GOOD);
                }
            } else if (wuqi.f_type.Equals(ItemType.暗器)) {
                if (zhuJue.f_anqi < zhuJue.f_wuxuexiuwei) {
                    var up = Random.Range(1, Mathf.Min(4, zhuJue.f_wuxuexiuwei - zhuJue.f_anqi + 1));
                    zhuJue.f_anqi += up;
                    GameResult.Append("暗器精通 +" + up, ResultType.GOOD);
                }
            }
        } else {
            if (zhuJue.f_quanzhang < zhuJue.f_wuxuexiuwei) {
                var up = Random.Range(1, Mathf.Min(4, zhuJue.f_wuxuexiuwei - zhuJue.f_quanzhang + 1));
                zhuJue.f_quanzhang += up;
                GameResult.Append("拳掌精通 +" + up, ResultType.GOOD);
            }
        }
        // f_neigong grows more slowly: the bound of 3 makes the gain 1 or 2, and a gap of 1 forces
        // exactly 1.
        if (zhuJue.f_neigong < zhuJue.f_wuxuexiuwei) {
            var up = Random.Range(1, Mathf.Min(3, zhuJue.f_wuxuexiuwei - zhuJue.f_neigong + 1));
            zhuJue.f_neigong += up;
            GameResult.Append("内功精通 +" + up, ResultType.GOOD);
        }

        // Each npc flagged f_isteammate gains one f_exp per battle, whether or not it was in the
        // roster.
        var lst = M_Npc.FindEntities(entity => entity.f_isteammate);
        foreach (var item in lst) {
            item.f_exp++;
        }

        // GongLi.Count runs after all the increases above, so it sees the updated values.
        GongLi.Count(zhuJue);
    }

    /// <summary>
    /// Adjusts f_mingsheng, keeping it between 0 and 100 by capping each change against the room
    /// left. Beating a stronger foe, or losing to a weaker one, moves it by one point per started
    /// 3000 f_gongli of difference. The expected result moves it by at most one point.
    /// </summary>
    void zhuJueMingSheng(ScenesParam.BattleInfo info) {
        var zhuJue = M_ZhuJue.GetEntity(0);
        if (info.npc != null) {
            // Equal f_gongli falls into the else branch. A win there gives ceil(0) = 0 and no
            // change, while a loss costs 1.
            if (zhuJue.f_gongli > info.npc.f_gongli) {
                if (info.isWin) {
                    var result = Mathf.Min(1, 100 - zhuJue.f_mingsheng);
                    if (result > 0) {
                        zhuJue.f_mingsheng += result;
                        GameResult.Append("名声 +" + result, ResultType.GOOD);
                    }
                } else {
                    // Example: player f_gongli 10000 and npc f_gongli 4000 give ceil(6000 / 3000f)
                    // = 2, and at f_mingsheng 1 the loss is capped to 1.
                    var result = Mathf.Min(Mathf.CeilToInt((zhuJue.f_gongli - info.npc.f_gongli) / 3000f), zhuJue.f_mingsheng);
                    if (result > 0) {
                        zhuJue.f_mingsheng -= result;
                        GameResult.Append("名声 -" + result, ResultType.BAD);
                    }
                }
            } else {
                if (info.isWin) {
                    // Example: npc 7000 against player 2500 gives ceil(4500 / 3000f) = 2, and at
                    // f_mingsheng 99 only 1 is added.
                    var result = Mathf.Min(Mathf.CeilToInt((info.npc.f_gongli - zhuJue.f_gongli) / 3000f), 100 - zhuJue.f_mingsheng);
                    if (result > 0) {
                        zhuJue.f_mingsheng += result;
                        GameResult.Append("名声 +" + result, ResultType.GOOD);
                    }
                } else {
                    var result = Mathf.Min(1, zhuJue.f_mingsheng);
                    if (result > 0) {
                        zhuJue.f_mingsheng -= result;
                        GameResult.Append("名声 -" + result, ResultType.BAD);
                    }
                }
            }
        }
    }

    //---------------切磋---------------
    public static void QieCuo(M_Npc npc) {
        // Launches a 切磋 fight: the player leads alone against one copy of the npc, with no allies.
        JueSe duijue = new JueSe(M_ZhuJue.GetEntity(0));
        JueSe[] friends = new JueSe[] { };
        JueSe[] enemys = new JueSe[] { new JueSe(npc) };
        var backGround = BattleBackGround.野外;
        // The background defaults to 野外. It is replaced by the f_groundtype of the M_Area whose
        // f_name equals the npc's f_area, if one exists. Each launcher below repeats this lookup.
        if (!string.IsNullOrEmpty(npc.f_area)) {
            var area = M_Area.FindEntity(entity => entity.f_name.Equals(npc.f_area));
            if (area != null) {
                backGround = area.f_groundtype;
            }
        }
        ScenesParam.battleParams = new ScenesParam.BattleParams(duijue, friends, enemys, backGround);
        ScenesParam.battleInfo = new ScenesParam.BattleInfo(BattleType.切磋, npc);
        // 切磋 skips the ChuZhan window and goes straight to the battle scene.
        LoadScene.Load(Scene.BattleScene);
    }

    /// <summary>
    /// Processes a 切磋 result. The npc gets closer either way, and the player gains the weapon skill
    /// matching the npc's weapon and then runs the normal growth step.
    /// </summary>
    void qieCuoBack() {
        var info = ScenesParam.battleInfo;
        GameResult.Begin();
        GameResult.Append("你与" + info.npc.f_xing + info.npc.f_ming + "的关系变得更为亲密了", ResultType.GOOD);
        var changeAmt = 0;
        if (info.isWin) {
            changeAmt = 50;
        } else {
            changeAmt = 25;
        }
        // A win adds 50 f_qinmidu and a loss adds 25, with no upper bound applied here.
        info.npc.f_qinmidu += changeAmt;
        info.npc.f_hasqiecuo = true;
        //减体力
        var zhuJue = M_ZhuJue.GetEntity(0);
        // f_xingdongli drops by one per battle with no floor check, the same as in the other
        // handlers.
        zhuJue.f_xingdongli--;
        //增加武学修为
        if (info.npc.f_wuqingid >= 0) {
            var wuqing = M_XingNang.FindEntity(entity => entity.f_zhuangbeiid.Equals(info.npc.f_wuqingid));
            if (wuqing.f_type.Equals(ItemType.拳套)) {
                if (zhuJue.f_quanzhang < zhuJue.f_wuxuexiuwei) {
                    var up = getJingTongUp(zhuJue.f_quanzhang, zhuJue.f_wuxuexiuwei);
                    zhuJue.f_quanzhang += up;
                    GameResult.Append("拳掌精通 +" + up, ResultType.GOOD);
                }
            } else if (wuqing.f_type.Equals(ItemType.刀) || wuqing.f_type.Equals(ItemType.剑)) {
                if (zhuJue.f_daojian < zhuJue.f_wuxuexiuwei) {
                    var up = getJingTongUp(zhuJue.f_daojian, zhuJue.f_wuxuexiuwei);
                    zhuJue.f_daojian += up;
                    GameResult.Append("刀剑精通 +" + up, ResultType.GOOD);
                }
            } else if (wuqing.f_type.Equals(ItemType.枪) || wuqing.f_type.Equals(ItemType.棍)) {
                if (zhuJue.f_qiangbang < zhuJue.f_wuxuexiuwei) {
                    var up = getJingTongUp(zhuJue.f_qiangbang, zhuJue.f_wuxuexiuwei);
                    zhuJue.f_qiangbang += up;
                    GameResult.Append("枪棒精通 +" + up, ResultType.GOOD);
                }
            } else if (wuqing.f_type.Equals(ItemType.暗器)) {
                if (zhuJue.f_anqi < zhuJue.f_wuxuexiuwei) {
                    var up = getJingTongUp(zhuJue.f_anqi, zhuJue.f_wuxuexiuwei);
                    zhuJue.f_anqi += up;
                    GameResult.Append("暗器精通 +" + up, ResultType.GOOD);
                }
            }
        } else {
            if (zhuJue.f_quanzhang < zhuJue.f_wuxuexiuwei) {
                var up = getJingTongUp(zhuJue.f_quanzhang, zhuJue.f_wuxuexiuwei);
                zhuJue.f_quanzhang += up;
                GameResult.Append("拳掌精通 +" + up, ResultType.GOOD);
            }
        }
        // zhuJueWuyiUp adds a second boost for the player's own weapon, so the same skill can rise
        // twice when both weapons share a group.
        zhuJueWuyiUp(zhuJue);
        zhuJueMingSheng(info);
        // Saving and refreshing the top bar come after every change above, so the stored state
        // includes all of them.
        DB.Save();
        Top.UpdateTop();

        GameDialogue.QieCuoBack(info.isWin, info.npc);
    }

    /// <summary>
    /// Returns a skill gain that shrinks as the skill grows: 10–14 below 30, 6–10 below 60, 2–5
    /// below 90, then 1–2. The result is capped by the room left under xiuwei. The initial min and
    /// max values are always overwritten.
    /// </summary>
    int getJingTongUp(int jingtong, int xiuwei) {
        int min = 1;
        int max = 2;
        if (jingtong < 30) {
            min = 10; max = 15;
        } else if (jingtong < 60) {
            min = 6; max = 11;
        } else if (jingtong < 90) {
            min = 2; max = 6;
        } else {
            min = 1; max = 3;
        }
        // Example: jingtong 25 with xiuwei 30 draws from Range(10, 15), say 12, and returns
        // min(12, 5) = 5. Callers only use this while jingtong is below xiuwei, so the result is
        // at least 1.
        return Mathf.Min(Random.Range(min, max), xiuwei - jingtong);
    }

    //---------------袭击---------------
    public static void XiJi(M_Npc npc) {
        // Launches a 袭击 fight against the npc plus up to two allies named in f_friend1 and
        // f_friend2. It goes through the ChuZhan window, not a direct scene load.
        JueSe duijue = new JueSe(M_ZhuJue.GetEntity(0));
        JueSe[] friends = new JueSe[] { };
        List<JueSe> enemylst = new List<JueSe>();
        enemylst.Add(new JueSe(npc));
        // Friends are found by matching f_name. An empty name or an unmatched one simply adds no
        // enemy.
        if (!string.IsNullOrEmpty(npc.f_friend1)) {
            var friend = M_Npc.FindEntity(entity => entity.f_name.Equals(npc.f_friend1));
            if (friend != null) {
                enemylst.Add(new JueSe(friend));
            }
        }
        if (!string.IsNullOrEmpty(npc.f_friend2)) {
            var friend = M_Npc.FindEntity(entity => entity.f_name.Equals(npc.f_friend2));
            if (friend != null) {
                enemylst.Add(new JueSe(friend));
            }
        }
        var backGround = BattleBackGround.野外;
        if (!string.IsNullOrEmpty(npc.f_area)) {
            var area = M_Area.FindEntity(entity => entity.f_name.Equals(npc.f_area));
            if (area != null) {
                backGround = area.f_groundtype;
            }
        }
        JueSe[] enemys = enemylst.ToArray();
        ScenesParam.battleParams = new ScenesParam.BattleParams(duijue, friends, enemys, backGround);
        ScenesParam.battleInfo = new ScenesParam.BattleInfo(BattleType.袭击, npc);
        GameWindow.ShowChuZhanWindow().init(ScenesParam.battleInfo);
    }

    /// <summary>
    /// Processes a 袭击 result. The npc turns hostile and the player loses f_xiayi whatever happens.
    /// A win steals gold and items, and a loss runs ShangBing.
    /// </summary>
    void xijiBack() {
        var info = ScenesParam.battleInfo;
        GameResult.Begin();
        GameResult.Append("你与" + info.npc.f_xing + info.npc.f_ming + "的关系变为敌视了", ResultType.BAD);
        var zhuJue = M_ZhuJue.GetEntity(0);
        // After subtracting 100, f_qinmidu is forced to at most -100. For example, 30 becomes -70
        // and then -100, while -150 becomes -250 and stays there.
        info.npc.f_qinmidu -= 100;
        if (info.npc.f_qinmidu > -100) {
            info.npc.f_qinmidu = -100;
        }
        // f_xiayi is floored at -100, but the message below always reports the full 20.
        zhuJue.f_xiayi -= 20;
        if (zhuJue.f_xiayi < -100) {
            zhuJue.f_xiayi = -100;
        }
        GameResult.Append("侠义值 -20", ResultType.BAD);
        if (info.isWin) {
            //金币
            var gold = Random.Range(Mathf.RoundToInt(info.npc.f_gold * 0.5f), info.npc.f_gold);
            zhuJue.f_gold += gold;
            GameResult.Append("抢到了 " + gold.ToGoldString(), ResultType.GOOD);
            //装备
            var xingNang = M_XingNang.FindEntities(entity => entity.f_juesename.Equals(info.npc.f_name));
            if (xingNang.Count > 0) {
                // One randomly chosen entry is always taken, so any non-empty inventory yields at
                // least one item. Every other entry has an independent 25% chance.
                var luckyIndex = Random.Range(0, xingNang.Count);
                for (int i = 0; i < xingNang.Count; i++) {
                    var isLuck = false;
                    if (i == luckyIndex) {
                        isLuck = true;
                    } else {
                        isLuck = Random.Range(0, 100) < 25;
                    }
                    if (isLuck) {
                        var dj = M_GItem.FindEntity(entity => entity.f_name.Equals(xingNang[i].f_daojuname));
                        // A positive f_qty marks a stack. A random part of it moves to the player,
                        // and taking the whole stack just changes its owner name to "ZhuJue".
                        if (xingNang[i].f_qty > 0) {
                            // The upper bound is f_qty + 1 because the max is exclusive, so qty
                            // ranges over 1..f_qty.
                            var qty = Random.Range(1, xingNang[i].f_qty + 1);
                            if (qty.Equals(xingNang[i].f_qty)) {
                                xingNang[i].f_juesename = "ZhuJue";
                            } else {
                                xingNang[i].f_qty -= qty;
                                // A partial take is merged into the first existing "ZhuJue" stack
                                // of the same f_daojuname, so the player does not end up with
                                // duplicate stacks.
                                var zjxn = M_XingNang.FindEntities(entity => entity.f_juesename.Equals("ZhuJue") && entity.f_daojuname.Equals(xingNang[i].f_daojuname));
                                if (zjxn.Count > 0) {
                                    zjxn[0].f_qty += qty;
                                } else {
                                    // With no stack to merge into, a Duplicate of the npc's entry
                                    // is retagged to "ZhuJue" and given the taken quantity.
                                    var xn = (M_XingNang)xingNang[i].Duplicate();
                                    xn.f_juesename = "ZhuJue";
                                    xn.f_qty = qty;
                                }
                            }
                            GameResult.Append("抢到了「" + dj.f_chnname + "」" + (qty > 1 ? "×" + qty : ""), ResultType.GOOD);
                        } else {
                            // Entries with f_qty of zero or less are taken whole by reassigning
                            // the owner.
                            xingNang[i].f_juesename = "ZhuJue";
                            GameResult.Append("抢到了「" + dj.f_chnname + "」", ResultType.GOOD);
                            //穿上装备
                            if (info.npc.f_wuqingid.Equals(xingNang[i].f_zhuangbeiid) || info.npc.f_fangjuid.Equals(xingNang[i].f_zhuangbeiid)) {
                                info.npc.ChangeZhuangBei(xingNang[i], null);
                            }
                        }
                        //装备类加到木标上
                        if (dj.f_type.Equals(ItemType.防具) || dj.f_type.Equals(ItemType.拳套) || dj.f_type.Equals(ItemType.刀) || dj.f_type.Equals(ItemType.剑) || dj.f_type.Equals(ItemType.枪) || dj.f_type.Equals(ItemType.棍) || dj.f_type.Equals(ItemType.暗器)) {
                            MuBiaoPage.GetItem(xingNang[i]);
                        }
                    }
                }
            }
        } else {
            // A lost 袭击 fight gives no loot and runs ShangBing.GetShangBing instead.
            ShangBing.GetShangBing();
        }
        //减体力
        zhuJue.f_xingdongli--;
        //增加武学修为
        zhuJueWuyiUp(zhuJue);
        //加名声
        zhuJueMingSheng(info);
        //存档、刷新顶栏
        DB.Save();
        Top.UpdateTop();
        // The quest message carries the npc and the fixed string "袭击" but not the result. It is
        // sent after saving.
        GameQuest.ReceiveMsg(new QuestMsg(info.npc, "袭击"));
        GameDialogue.XiJiBack(info.isWin, info.npc);
    }

    //---------------野怪---------------
    public static void YeGuai(M_Npc npc) {
        // Launches a 野怪 fight against min(3, f_exp) copies of the same npc. For example, f_exp 2
        // gives two enemies, and any value of 3 or more gives three.
        JueSe duijue = new JueSe(M_ZhuJue.GetEntity(0));
        JueSe[] friends = new JueSe[] { };
        List<JueSe> enemylst = new List<JueSe>();
        for (int i = 0; i < Mathf.Min(3, npc.f_exp); i++) {
            enemylst.Add(new JueSe(npc));
        }
        var backGround = BattleBackGround.野外;
        if (!string.IsNullOrEmpty(npc.f_area)) {
            var area = M_Area.FindEntity(entity => entity.f_name.Equals(npc.f_area));
            if (area != null) {
                backGround = area.f_groundtype;
            }
        }
        JueSe[] enemys = enemylst.ToArray();
        ScenesParam.battleParams = new ScenesParam.BattleParams(duijue, friends, enemys, backGround);
        ScenesParam.battleInfo = new ScenesParam.BattleInfo(BattleType.野怪, npc);
        GameWindow.ShowChuZhanWindow().init(ScenesParam.battleInfo);
    }

    /// <summary>
    /// Processes a 野怪 result. A win pays gold and may drop one crafted equipment piece, and a loss
    /// runs ShangBing. The quest message goes out after the dialogue call, unlike in xijiBack.
    /// </summary>
    void yeguaiBack() {
        var info = ScenesParam.battleInfo;
        GameResult.Begin();
        var zhuJue = M_ZhuJue.GetEntity(0);
        if (info.isWin) {
            var rare = ItemRare.一阶;
            //金币
            var gold = Random.Range(Mathf.RoundToInt(info.npc.f_gold * 0.5f), info.npc.f_gold);
            zhuJue.f_gold += gold;
            GameResult.Append("获得了 " + gold.ToGoldString(), ResultType.GOOD);
            // The equipment drop is a 50% roll, made separately from the gold.
            if (Random.Range(0, 100) < 50) {
                // Enum order decides the tier: any f_dengji at or above 江湖少侠 raises the drop from
                // 一阶 to 二阶.
                if (info.npc.f_dengji.CompareTo(Dengji.江湖少侠) >= 0) {
                    rare = ItemRare.二阶;
                }
                // The pool holds recipes whose product has the chosen rarity and one of the seven
                // equipment types. One is picked uniformly and turned into a new item through
                // CreateZhuangBei.
                var lst = M_PeiFang.FindEntities(entity => entity.f_chanwurare.Equals(rare) && (entity.f_chanwutype.Equals(ItemType.拳套) || entity.f_chanwutype.Equals(ItemType.剑) || entity.f_chanwutype.Equals(ItemType.刀) || entity.f_chanwutype.Equals(ItemType.枪) || entity.f_chanwutype.Equals(ItemType.棍) || entity.f_chanwutype.Equals(ItemType.暗器) || entity.f_chanwutype.Equals(ItemType.防具)));
                var random = Random.Range(0, lst.Count);
                var lucky = lst[random];
                var zhuangbei = lucky.CreateZhuangBei();
                zhuangbei.f_juesename = "ZhuJue";
                var dj = M_GItem.FindEntity(entity => entity.f_name.Equals(zhuangbei.f_daojuname));
                GameResult.Append("获得了「" + dj.f_chnname + "」", ResultType.GOOD);
                //装备类加到木标上
                MuBiaoPage.GetItem(zhuangbei);
            }
        } else {
            GameResult.Append("败给了" + info.npc.f_xing + info.npc.f_ming, ResultType.BAD);
            ShangBing.GetShangBing();
        }
        //减体力
        zhuJue.f_xingdongli--;
        //增加武学修为
        zhuJueWuyiUp(zhuJue);
        //加名声
        zhuJueMingSheng(info);
        //存档、刷新顶栏
        DB.Save();
        Top.UpdateTop();

        GameDialogue.YeGuaiBack(info.isWin, info.npc);
        GameQuest.ReceiveMsg(new QuestMsg(info.npc, "消灭野怪"));
    }

    //---------------任务类---------------
    //任务用3v1
    public static void Quest_3v1(M_Npc npc, string returnMsg) {
        // Builds the same one-against-one roster as Quest_1v1, but goes through the ChuZhan window
        // instead of loading the scene directly.
        JueSe duijue = new JueSe(M_ZhuJue.GetEntity(0));
        JueSe[] friends = new JueSe[] { };
        List<JueSe> enemylst = new List<JueSe>();
        enemylst.Add(new JueSe(npc));
        JueSe[] enemys = enemylst.ToArray();
        var backGround = BattleBackGround.野外;
        if (!string.IsNullOrEmpty(npc.f_area)) {
            var area = M_Area.FindEntity(entity => entity.f_name.Equals(npc.f_area));
            if (area != null) {
                backGround = area.f_groundtype;
            }
        }
        ScenesParam.battleParams = new ScenesParam.BattleParams(duijue, friends, enemys, backGround);
        ScenesParam.battleInfo = new ScenesParam.BattleInfo(BattleType.任务, npc, returnMsg);
        GameWindow.ShowChuZhanWindow().init(ScenesParam.battleInfo);
    }

    //任务用3v3
    public static void Quest_3v3(M_Npc npc, string returnMsg) {
        // Puts three copies of the same npc against the player and opens the ChuZhan window. The
        // roster matches Quest_1v3, which loads the scene directly.
        JueSe duijue = new JueSe(M_ZhuJue.GetEntity(0));
        JueSe[] friends = new JueSe[] { };
        List<JueSe> enemylst = new List<JueSe>();
        enemylst.Add(new JueSe(npc));
        enemylst.Add(new JueSe(npc));
        enemylst.Add(new JueSe(npc));
        JueSe[] enemys = enemylst.ToArray();
        var backGround = BattleBackGround.野外;
        if (!string.IsNullOrEmpty(npc.f_area)) {
            var area = M_Area.FindEntity(entity => entity.f_name.Equals(npc.f_area));
            if (area != null) {
                backGround = area.f_groundtype;
            }
        }
        ScenesParam.battleParams = new ScenesParam.BattleParams(duijue, friends, enemys, backGround);
        ScenesParam.battleInfo = new ScenesParam.BattleInfo(BattleType.任务, npc, returnMsg);
        GameWindow.ShowChuZhanWindow().init(ScenesParam.battleInfo);
    }

    //任务用3v3
    public static void Quest_3v3(List<M_Npc> npc, string returnMsg) {
        // Each npc in the list becomes one enemy, in list order.
        JueSe duijue = new JueSe(M_ZhuJue.GetEntity(0));
        JueSe[] friends = new JueSe[] { };
        List<JueSe> enemylst = new List<JueSe>();
        foreach (var item in npc) {
            enemylst.Add(new JueSe(item));
        }
        JueSe[] enemys = enemylst.ToArray();
        var backGround = BattleBackGround.野外;
        // The first npc alone decides the background and is recorded as the battle's reference npc
        // in BattleInfo.
        if (!string.IsNullOrEmpty(npc[0].f_area)) {
            var area = M_Area.FindEntity(entity => entity.f_name.Equals(npc[0].f_area));
            if (area != null) {
                backGround = area.f_groundtype;
            }
        }
        ScenesParam.battleParams = new ScenesParam.BattleParams(duijue, friends, enemys, backGround);
        ScenesParam.battleInfo = new ScenesParam.BattleInfo(BattleType.任务, npc[0], returnMsg);
        GameWindow.ShowChuZhanWindow().init(ScenesParam.battleInfo);
    }

    //任务用1v3
    public static void Quest_1v3(M_Npc npc, string returnMsg) {
        // Three copies of one npc, loaded straight into the battle scene without the ChuZhan
        // window.
        JueSe duijue = new JueSe(M_ZhuJue.GetEntity(0));
        JueSe[] friends = new JueSe[] { };
        List<JueSe> enemylst = new List<JueSe>();
        enemylst.Add(new JueSe(npc));
        enemylst.Add(new JueSe(npc));
        enemylst.Add(new JueSe(npc));
        JueSe[] enemys = enemylst.ToArray();
        var backGround = BattleBackGround.野外;
        if (!string.IsNullOrEmpty(npc.f_area)) {
            var area = M_Area.FindEntity(entity => entity.f_name.Equals(npc.f_area));
            if (area != null) {
                backGround = area.f_groundtype;
            }
        }
        ScenesParam.battleParams = new ScenesParam.BattleParams(duijue, friends, enemys, backGround);
        ScenesParam.battleInfo = new ScenesParam.BattleInfo(BattleType.任务, npc, returnMsg);
        LoadScene.Load(Scene.BattleScene);
    }

    //任务用1v1
    public static void Quest_1v1(M_Npc npc, string returnMsg) {
        // A plain one-against-one task battle loaded directly.
        JueSe duijue = new JueSe(M_ZhuJue.GetEntity(0));
        JueSe[] friends = new JueSe[] { };
        List<JueSe> enemylst = new List<JueSe>();
        enemylst.Add(new JueSe(npc));
        JueSe[] enemys = enemylst.ToArray();
        var backGround = BattleBackGround.野外;
        if (!string.IsNullOrEmpty(npc.f_area)) {
            var area = M_Area.FindEntity(entity => entity.f_name.Equals(npc.f_area));
            if (area != null) {
                backGround = area.f_groundtype;
            }
        }
        ScenesParam.battleParams = new ScenesParam.BattleParams(duijue, friends, enemys, backGround);
        ScenesParam.battleInfo = new ScenesParam.BattleInfo(BattleType.任务, npc, returnMsg);
        LoadScene.Load(Scene.BattleScene);
    }
    //二者在一个npc的时候用1v1
    public static void Quest_1v1(M_Npc npc, M_Npc target, string returnMsg) {
        // The given npc fills the lead slot normally taken by the player, so the fight is between
        // two npcs. The background comes from npc, not target.
        JueSe duijue = new JueSe(npc);
        JueSe[] friends = new JueSe[] { };
        List<JueSe> enemylst = new List<JueSe>();
        enemylst.Add(new JueSe(target));
        JueSe[] enemys = enemylst.ToArray();
        var backGround = BattleBackGround.野外;
        if (!string.IsNullOrEmpty(npc.f_area)) {
            var area = M_Area.FindEntity(entity => entity.f_name.Equals(npc.f_area));
            if (area != null) {
                backGround = area.f_groundtype;
            }
        }
        ScenesParam.battleParams = new ScenesParam.BattleParams(duijue, friends, enemys, backGround);
        // BattleInfo records target, so questBack reports and scores reputation against the
        // opponent.
        ScenesParam.battleInfo = new ScenesParam.BattleInfo(BattleType.任务, target, returnMsg);
        LoadScene.Load(Scene.BattleScene);
    }
    //2v1
    public static void Quest_2v1(M_Npc duiyounpc, M_Npc npc, string returnMsg) {
        // duiyounpc joins as the only ally beside the player, and BattleInfo and the background
        // follow the enemy.
        JueSe duijue = new JueSe(M_ZhuJue.GetEntity(0));
        JueSe[] friends = new JueSe[] { new JueSe(duiyounpc) };
        List<JueSe> enemylst = new List<JueSe>();
        enemylst.Add(new JueSe(npc));
        JueSe[] enemys = enemylst.ToArray();
        var backGround = BattleBackGround.野外;
        if (!string.IsNullOrEmpty(npc.f_area)) {
            var area = M_Area.FindEntity(entity => entity.f_name.Equals(npc.f_area));
            if (area != null) {
                backGround = area.f_groundtype;
            }
        }
        ScenesParam.battleParams = new ScenesParam.BattleParams(duijue, friends, enemys, backGround);
        ScenesParam.battleInfo = new ScenesParam.BattleInfo(BattleType.任务, npc, returnMsg);
        LoadScene.Load(Scene.BattleScene);
    }
    //2vN
    public static void Quest_2vN(M_Npc duiyounpc, List<M_Npc> duishous, string returnMsg) {
        // One ally against every npc in duishous. The first opponent supplies the background and
        // the BattleInfo npc.
        JueSe duijue = new JueSe(M_ZhuJue.GetEntity(0));
        JueSe[] friends = new JueSe[] { new JueSe(duiyounpc) };
        List<JueSe> enemylst = new List<JueSe>();
        foreach (var item in duishous) {
            enemylst.Add(new JueSe(item));
        }
        JueSe[] enemys = enemylst.ToArray();
        var backGround = BattleBackGround.野外;
        if (!string.IsNullOrEmpty(duishous[0].f_area)) {
            var area = M_Area.FindEntity(entity => entity.f_name.Equals(duishous[0].f_area));
            if (area != null) {
                backGround = area.f_groundtype;
            }
        }
        ScenesParam.battleParams = new ScenesParam.BattleParams(duijue, friends, enemys, backGround);
        ScenesParam.battleInfo = new ScenesParam.BattleInfo(BattleType.任务, duishous[0], returnMsg);
        LoadScene.Load(Scene.BattleScene);
    }

    /// <summary>
    /// Processes a 任务 result. Only the three mission messages named below can drop equipment on a
    /// win or cause ShangBing on a loss. Growth and reputation apply for any message.
    /// </summary>
    void questBack() {
        var info = ScenesParam.battleInfo;
        GameResult.Begin();
        var zhuJue = M_ZhuJue.GetEntity(0);
        if (info.isWin) {
            GameResult.Append("战胜了" + info.npc.f_xing + info.npc.f_ming, ResultType.GOOD);
            // Win drops use a 24% roll, and the roll only happens when missionMsg is one of the
            // three listed strings.
            if ((info.missionMsg.Equals("行刺战斗") || info.missionMsg.Equals("运镖战斗2") || info.missionMsg.Equals("抓捕战斗")) && Random.Range(0, 100) < 24) {
                var rare = ItemRare.一阶;
                // Three tiers: 一代宗师 or above gives 三阶, 江湖少侠 or above gives 二阶, and anything else
                // gives 一阶. This relies on the Dengji enum's order.
                if (info.npc.f_dengji.CompareTo(Dengji.一代宗师) >= 0) {
                    rare = ItemRare.三阶;
                } else if (info.npc.f_dengji.CompareTo(Dengji.江湖少侠) >= 0) {
                    rare = ItemRare.二阶;
                }
                var lst = M_PeiFang.FindEntities(entity => entity.f_chanwurare.Equals(rare) && (entity.f_chanwutype.Equals(ItemType.拳套) || entity.f_chanwutype.Equals(ItemType.剑) || entity.f_chanwutype.Equals(ItemType.刀) || entity.f_chanwutype.Equals(ItemType.枪) || entity.f_chanwutype.Equals(ItemType.棍) || entity.f_chanwutype.Equals(ItemType.暗器) || entity.f_chanwutype.Equals(ItemType.防具)));
                var random = Random.Range(0, lst.Count);
                var lucky = lst[random];
                var zhuangbei = lucky.CreateZhuangBei();
                zhuangbei.f_juesename = "ZhuJue";
                MuBiaoPage.GetItem(zhuangbei);
                var dj = M_GItem.FindEntity(entity => entity.f_name.Equals(zhuangbei.f_daojuname));
                GameResult.Append("获得了「" + dj.f_chnname + "」", ResultType.GOOD);
            }
        } else {
            GameResult.Append("败给了" + info.npc.f_xing + info.npc.f_ming, ResultType.BAD);
            // Other mission messages leave a loss with only the result text.
            if (info.missionMsg.Equals("行刺战斗") || info.missionMsg.Equals("运镖战斗2") || info.missionMsg.Equals("抓捕战斗")) {
                ShangBing.GetShangBing();
            }
        }
        //加名声
        zhuJueWuyiUp(zhuJue);
        zhuJueMingSheng(info);
        // The quest message carries GameDialogue.Npc, the missionMsg set at launch, and the win
        // flag.
        GameQuest.ReceiveMsg(new QuestMsg(GameDialogue.Npc, info.missionMsg, info.isWin));
    }

    /// <summary>
    /// 事件 results only forward the launch message and the win flag to GameEvent. No stats change
    /// here.
    /// </summary>
    void eventBack() {
        var info = ScenesParam.battleInfo;
        GameEvent.ReceiveMsg(new EventMsg(info.missionMsg, info.isWin));
    }

    //---------------事件---------------
    //事件用切磋
    public static void Event_Tutor(M_Npc npc, M_Npc duishou, string returnMsg) {
        // The npc fights duishou in the lead slot, with no player involvement and no allies.
        JueSe duijue = new JueSe(npc);
        JueSe[] friends = new JueSe[] { };
        JueSe[] enemys = new JueSe[] { new JueSe(duishou) };
        var backGround = BattleBackGround.野外;
        if (!string.IsNullOrEmpty(npc.f_area)) {
            var area = M_Area.FindEntity(entity => entity.f_name.Equals(npc.f_area));
            if (area != null) {
                backGround = area.f_groundtype;
            }
        }
        // isTutor is set only by this launcher. BattleInfo is typed 事件, so eventBack handles the
        // result.
        ScenesParam.battleParams = new ScenesParam.BattleParams(duijue, friends, enemys, backGround) { isTutor = true };
        ScenesParam.battleInfo = new ScenesParam.BattleInfo(BattleType.事件, npc, returnMsg);
        LoadScene.Load(Scene.BattleScene);
    }
    //事件用1v1
    public static void Event_1v1(M_Npc npc, string returnMsg) {
        // Player against one npc for an event, loaded directly.
        JueSe duijue = new JueSe(M_ZhuJue.GetEntity(0));
        JueSe[] friends = new JueSe[] { };
        List<JueSe> enemylst = new List<JueSe>();
        enemylst.Add(new JueSe(npc));
        JueSe[] enemys = enemylst.ToArray();
        var backGround = BattleBackGround.野外;
        if (!string.IsNullOrEmpty(npc.f_area)) {
            var area = M_Area.FindEntity(entity => entity.f_name.Equals(npc.f_area));
            if (area != null) {
                backGround = area.f_groundtype;
            }
        }
        ScenesParam.battleParams = new ScenesParam.BattleParams(duijue, friends, enemys, backGround);
        ScenesParam.battleInfo = new ScenesParam.BattleInfo(BattleType.事件, npc, returnMsg);
        LoadScene.Load(Scene.BattleScene);
    }
    //事件用3v3
    public static void Event_3v3(M_Npc npc, string returnMsg) {
        // The roster matches XiJi, the npc plus up to two named friends, but the result goes to
        // eventBack instead of xijiBack.
        JueSe duijue = new JueSe(M_ZhuJue.GetEntity(0));
        JueSe[] friends = new JueSe[] { };
        List<JueSe> enemylst = new List<JueSe>();
        enemylst.Add(new JueSe(npc));
        if (!string.IsNullOrEmpty(npc.f_friend1)) {
            var friend = M_Npc.FindEntity(entity => entity.f_name.Equals(npc.f_friend1));
            if (friend != null) {
                enemylst.Add(new JueSe(friend));
            }
        }
        if (!string.IsNullOrEmpty(npc.f_friend2)) {
            var friend = M_Npc.FindEntity(entity => entity.f_name.Equals(npc.f_friend2));
            if (friend != null) {
                enemylst.Add(new JueSe(friend));
            }
        }
        JueSe[] enemys = enemylst.ToArray();
        var backGround = BattleBackGround.野外;
        if (!string.IsNullOrEmpty(npc.f_area)) {
            var area = M_Area.FindEntity(entity => entity.f_name.Equals(npc.f_area));
            if (area != null) {
                backGround = area.f_groundtype;
            }
        }
        ScenesParam.battleParams = new ScenesParam.BattleParams(duijue, friends, enemys, backGround);
        ScenesParam.battleInfo = new ScenesParam.BattleInfo(BattleType.事件, npc, returnMsg);
        GameWindow.ShowChuZhanWindow().init(ScenesParam.battleInfo);
    }
    //事件用2v1
    public static void Event_2v1(M_Npc duiyounpc, M_Npc npc, string returnMsg) {
        // One ally joins the player against a single npc, and the scene loads directly.
        JueSe duijue = new JueSe(M_ZhuJue.GetEntity(0));
        JueSe[] friends = new JueSe[] { new JueSe(duiyounpc) };
        List<JueSe> enemylst = new List<JueSe>();
        enemylst.Add(new JueSe(npc));
        JueSe[] enemys = enemylst.ToArray();
        var backGround = BattleBackGround.野外;
        if (!string.IsNullOrEmpty(npc.f_area)) {
            var area = M_Area.FindEntity(entity => entity.f_name.Equals(npc.f_area));
            if (area != null) {
                backGround = area.f_groundtype;
            }
        }
        ScenesParam.battleParams = new ScenesParam.BattleParams(duijue, friends, enemys, backGround);
        ScenesParam.battleInfo = new ScenesParam.BattleInfo(BattleType.事件, npc, returnMsg);
        LoadScene.Load(Scene.BattleScene);
    }
    //事件用3v3
    public static void Event_3v3(List<M_Npc> npc, string returnMsg) {
        // The list form takes the background and the BattleInfo npc from its first entry and goes
        // through the ChuZhan window.
        JueSe duijue = new JueSe(M_ZhuJue.GetEntity(0));
        JueSe[] friends = new JueSe[] { };
        List<JueSe> enemylst = new List<JueSe>();
        foreach (var item in npc) {
            enemylst.Add(new JueSe(item));
        }
        JueSe[] enemys = enemylst.ToArray();
        var backGround = BattleBackGround.野外;
        if (!string.IsNullOrEmpty(npc[0].f_area)) {
            var area = M_Area.FindEntity(entity => entity.f_name.Equals(npc[0].f_area));
            if (area != null) {
                backGround = area.f_groundtype;
            }
        }
        ScenesParam.battleParams = new ScenesParam.BattleParams(duijue, friends, enemys, backGround);
        ScenesParam.battleInfo = new ScenesParam.BattleInfo(BattleType.事件, npc[0], returnMsg);
        GameWindow.ShowChuZhanWindow().init(ScenesParam.battleInfo);
    }

    //---------------秘境---------------
    //秘境用3v3
    public static void MiJing_3v3(List<M_Npc> npc, string returnMsg) {
        // Each listed npc becomes an enemy, the first entry sets the background, and the result is
        // routed to mijingBack.
        JueSe duijue = new JueSe(M_ZhuJue.GetEntity(0));
        JueSe[] friends = new JueSe[] { };
        List<JueSe> enemylst = new List<JueSe>();
        foreach (var item in npc) {
            enemylst.Add(new JueSe(item));
        }
        JueSe[] enemys = enemylst.ToArray();
        var backGround = BattleBackGround.野外;
        if (!string.IsNullOrEmpty(npc[0].f_area)) {
            var area = M_Area.FindEntity(entity => entity.f_name.Equals(npc[0].f_area));
            if (area != null) {
                backGround = area.f_groundtype;
            }
        }
        ScenesParam.battleParams = new ScenesParam.BattleParams(duijue, friends, enemys, backGround);
        ScenesParam.battleInfo = new ScenesParam.BattleInfo(BattleType.秘境, npc[0], returnMsg);
        GameWindow.ShowChuZhanWindow().init(ScenesParam.battleInfo);
    }

    /// <summary>
    /// Like eventBack, this only forwards the message and win flag, here to GameMiJing.BattleBack.
    /// </summary>
    void mijingBack() {
        var info = ScenesParam.battleInfo;
        GameMiJing.BattleBack(new EventMsg(info.missionMsg, info.isWin));
    }
}
