/*
 * Keeps a static list of live Quest objects and routes game events to them. On the first Awake
 * after the list is null, it rebuilds one Quest for each unfinished M_RenWu record, picking the
 * subclass from f_questtype and calling Init. CreateQuest builds a new quest from a QuestInfo and
 * calls Create instead. ReceiveMsg, CheckNPC and nextYear pass one shared QuestDialogueInfo to
 * every quest whose isValid is true; ReceiveMsg and nextYear then sweep out quests marked
 * isDelete. Reset sets the list to null so the next Awake reloads from the database.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameQuest : MonoBehaviour
{
    /// <summary>
    /// Null means not loaded. Being static, the list lasts across scene reloads until Reset.
    /// </summary>
    private static List<Quest> questList;

    private void Awake()
    {
        // Later Awake calls see a non-null list and skip the reload, so quests are not created
        // twice.
        if (questList == null)
        {
            questList = new List<Quest>();

            List<M_RenWu> renwus = M_RenWu.FindEntities(delegate (M_RenWu entity)
            {
                return !entity.f_isfinish;
            }, null, null);
            foreach(M_RenWu renwu in renwus)
            {
                initQuest(renwu);
            }
        }
    }

    /// <summary>
    /// Maps each QuestType to its Quest subclass. CreateQuest repeats the same mapping, so a new
    /// quest type must be added to both switches.
    /// </summary>
    private void initQuest(M_RenWu renwu)
    {
        Quest q = null;
        switch (renwu.f_questtype)
        {
            case QuestType.运镖:
                q = new QW_YunBIao();
                break;
            case QuestType.行刺:
                q = new QW_XingCi();
                break;
            case QuestType.抓捕:
                q = new QW_ZhuaBu();
                break;

            case QuestType.门派_打杂:
                q = new QM_DaZa();
                break;
            case QuestType.门派_采集:
                q = new QM_CaiJi();
                break;
            case QuestType.门派_剿匪:
                q = new QM_DaGuai();
                break;
            case QuestType.门派_生产:
                q = new QM_ShengChan();
                break;
            case QuestType.门派_挑战:
                q = new QM_YingZhan();
                break;
            case QuestType.门派_清理门户:
                q = new QM_QingLiMenHu();
                break;
            case QuestType.门派_少林_指导武功:
                q = new QM_ZhiDao();
                break;
            case QuestType.门派_少林_追查盗经贼:
                q = new QM_XunHuiJingShu();
                break;
            case QuestType.门派_武当_寿礼:
                q = new QM_ShouLi();
                break;
            case QuestType.门派_武当_对抗魔教:
                q = new QM_DuiKangMoJiao();
                break;
            case QuestType.门派_丐帮_劫富济贫:
                q = new QM_JieFuJiPin();
                break;
            case QuestType.门派_丐帮_惩治恶霸:
                q = new QM_ChengZhiEBa();
                break;
            case QuestType.门派_古墓_同修共进:
                q = new QM_TongXiuGongJin();
                break;
            case QuestType.门派_古墓_诛杀淫贼:
                q = new QM_ZhuShaYinZei();
                break;

            case QuestType.情缘_求物:
                q = new QY_QiuWu();
                break;
            case QuestType.情缘_教训:
                q = new QY_JiaoXun();
                break;
            case QuestType.情缘_传家宝:
                q = new QY_ChuanJiaBao();
                break;
            case QuestType.情缘_挑战书:
                q = new QY_TiaoZhanShu();
                break;
            case QuestType.情缘_决战:
                q = new QY_JueZhan();
                break;

            case QuestType.主线_1:
                q = new QZ_One();
                break;
            case QuestType.主线_2:
                q = new QZ_Two();
                break;
            case QuestType.主线_3:
                q = new QZ_Three();
                break;
            case QuestType.主线_4:
                q = new QZ_Four();
                break;

            case QuestType.伤病:
                q = new QS_ShangBing();
                break;

            case QuestType.掌门试炼:
                q = new QMZ_ZhangMenShiLian();
                break;
        }

        // Init restores the quest's state from its saved record before the quest joins the list.
        q.Init(renwu);

        questList.Add(q);
    }

    /// <summary>
    /// The list must already exist, which means an Awake must have run since the last Reset. Create
    /// fills the returned dialogue info for the caller.
    /// </summary>
    public static QuestDialogueInfo CreateQuest(QuestInfo info)
    {
        QuestDialogueInfo result = new QuestDialogueInfo();

        Quest q = null;
        switch (info.questType)
        {
            case QuestType.运镖:
                q = new QW_YunBIao();
                break;
            case QuestType.行刺:
                q = new QW_XingCi();
                break;
            case QuestType.抓捕:
                q = new QW_ZhuaBu();
                break;

            case QuestType.门派_打杂:
                q = new QM_DaZa();
                break;
            case QuestType.门派_采集:
                q = new QM_CaiJi();
                break;
            case QuestType.门派_剿匪:
                q = new QM_DaGuai();
                break;
            case QuestType.门派_挑战:
                q = new QM_YingZhan();
                break;
            case QuestType.门派_生产:
                q = new QM_ShengChan();
                break;
            case QuestType.门派_清理门户:
                q = new QM_QingLiMenHu();
                break;
            case QuestType.门派_少林_指导武功:
                q = new QM_ZhiDao();
                break;
            case QuestType.门派_少林_追查盗经贼:
                q = new QM_XunHuiJingShu();
                break;
            case QuestType.门派_武当_寿礼:
                q = new QM_ShouLi();
                break;
            case QuestType.门派_武当_对抗魔教:
                q = new QM_DuiKangMoJiao();
                break;
            case QuestType.门派_丐帮_劫富济贫:
                q = new QM_JieFuJiPin();
                break;
            case QuestType.门派_丐帮_惩治恶霸:
                q = new QM_ChengZhiEBa();
                break;
            case QuestType.门派_古墓_同修共进:
                q = new QM_TongXiuGongJin();
                break;
            case QuestType.门派_古墓_诛杀淫贼:
                q = new QM_ZhuShaYinZei();
                break;

            case QuestType.情缘_求物:
                q = new QY_QiuWu();
                break;
            case QuestType.情缘_教训:
                q = new QY_JiaoXun();
                break;
            case QuestType.情缘_传家宝:
                q = new QY_ChuanJiaBao();
                break;
            case QuestType.情缘_挑战书:
                q = new QY_TiaoZhanShu();
                break;
            case QuestType.情缘_决战:
                q = new QY_JueZhan();
                break;

            case QuestType.主线_1:
                q = new QZ_One();
                break;
            case QuestType.主线_2:
                q = new QZ_Two();
                break;
            case QuestType.主线_3:
                q = new QZ_Three();
                break;
            case QuestType.主线_4:
                q = new QZ_Four();
                break;

            case QuestType.伤病:
                q = new QS_ShangBing();
                break;

            case QuestType.掌门试炼:
                q = new QMZ_ZhangMenShiLian();
                break;
        }

        q.Create(info, result);

        questList.Add(q);

        return result;
    }

    /// <summary>
    /// Every valid quest writes into the same info object, so a later quest can overwrite a
    /// conversation or variable set by an earlier one.
    /// </summary>
    public static QuestDialogueInfo ReceiveMsg(QuestMsg msg, bool isDelete)
    {
        QuestDialogueInfo info = new QuestDialogueInfo();

        foreach (Quest q in questList)
        {
            if (q.isValid)
            {
                q.ReceiveMsg(msg, info);
            }
        }
        if (isDelete)
        {
            // Removes from the end backwards so removals do not shift the indices still to be
            // visited.
            for (int i = questList.Count - 1; i >= 0; i--)
            {
                if (questList[i].isDelete)
                {
                    questList.RemoveAt(i);
                }
            }
        }

        return info;
    }

    /// <summary>
    /// By default, quests that finished during this message are removed straight away.
    /// </summary>
    public static QuestDialogueInfo ReceiveMsg(QuestMsg msg)
    {
        return ReceiveMsg(msg, true);
    }

    /// <summary>
    /// For 委托人 NPCs of three factions, this sets a default conversation plus the level variables
    /// derived from the protagonist's f_gongli. The mission variables are reset to 0 for every 委托人,
    /// whatever its faction. Valid quests then run Check and may override any of it.
    /// </summary>
    public static QuestDialogueInfo CheckNPC(M_Npc npc)
    {
        QuestDialogueInfo info = new QuestDialogueInfo();

        if (npc.f_type.Equals(JueSeType.委托人))
        {
            int jigou_lv = M_ZhuJue.GetEntity(0).f_gongli.GetJiGouLv();
            switch (npc.f_menpai)
            {
                case MenPai.六扇门:
                    info.conversation = "LiuShanMen";
                    info.variables["jigou_lv"] = jigou_lv;
                    info.variables["jigou_lvname"] = jigou_lv.GetJiGouLvName();
                    break;

                case MenPai.长风镖局:
                    info.conversation = "YunBiao";
                    info.variables["jigou_lv"] = jigou_lv;
                    info.variables["jigou_lvname"] = jigou_lv.GetJiGouLvName();
                    break;

                case MenPai.追魂阁:
                    info.conversation = "ShaShou";
                    info.variables["jigou_lv"] = jigou_lv;
                    info.variables["jigou_lvname"] = jigou_lv.GetJiGouLvName();
                    break;
            }
            info.variables["mission_step"] = 0;
            info.variables["mission_jueseid"] = 0;
        }

        foreach (Quest q in questList)
        {
            if (q.isValid)
            {
                q.Check(npc, info);
            }
        }

        return info;
    }

    /// <summary>
    /// Does nothing when the quest is not in the list.
    /// </summary>
    public static void RemoveQuest(Quest quest)
    {
        if (questList.Contains(quest))
            questList.Remove(quest);
    }

    /// <summary>
    /// Every valid quest is advanced, with no early exit. The result is true if at least one of
    /// them returned true. Marked quests are then swept the same way as in ReceiveMsg.
    /// </summary>
    public static bool nextYear()
    {
        bool result = false;
        foreach (Quest q in questList)
        {
            if (q.isValid)
            {
                if (q.NextYear())
                {
                    result = true;
                }
            }
        }
        for(int i = questList.Count - 1; i >= 0; i--)
        {
            if(questList[i].isDelete)
            {
                questList.RemoveAt(i);
            }
        }
        return result;
    }

    public static void Reset()
    {
        questList = null;
    }
}

/// <summary>
/// Output of quest checks: an optional NPC, the conversation to start (empty means none), and named
/// variables for that conversation.
/// </summary>
public class QuestDialogueInfo
{
    public M_Npc tempNpc;
    public string conversation = "";
    public Dictionary<string, object> variables = new Dictionary<string, object>();
}
