/*
 * Public handlers for dialogue choices that turn them into quest, event and MiJing calls. Most
 * build a QuestInfo or message around the NPC currently held by GameDialogue and pass what
 * GameQuest, GameEvent or GameMiJing returns to GameDialogue.SetVariables, which writes the
 * results back into the conversation. Others read Dialogue System Lua variables, change the shown
 * portrait, start a conversation directly or play an ad.
 */
using PixelCrushers.DialogueSystem;
using UnityEngine;

/**
 * 任务对话
 */
public class QuestDialogue : MonoBehaviour
{

    /**
     * 委托难度选择
     */
    public void SelectWeiTuoNanDu(int nandu)
    {
        // The difficulty travels as intParam and the quest type comes from the speaker's MenPai;
        // any other MenPai leaves questType unchanged.
        QuestInfo info = new QuestInfo();
        info.npc = GameDialogue.Npc;
        info.intParam = nandu;
        switch (GameDialogue.Npc.f_menpai)
        {
            case MenPai.六扇门:
                info.questType = QuestType.抓捕;
                break;
            case MenPai.追魂阁:
                info.questType = QuestType.行刺;
                break;
            case MenPai.长风镖局:
                info.questType = QuestType.运镖;
                break;
        }
        GameDialogue.SetVariables(GameQuest.CreateQuest(info));
    }

    /**
     * 发出任务消息
     */
    public void QuestMessage(string msg)
    {
        // Wraps the text as a QuestMsg from the current NPC and pushes the variables returned by
        // GameQuest.ReceiveMsg back into the conversation.
        GameDialogue.SetVariables(GameQuest.ReceiveMsg(new QuestMsg(GameDialogue.Npc, msg)));
    }

    /**
     * 发出任务消息
     */
    public void QuestMessage2(string msg)
    {
        // Same as QuestMessage, but also passes the Lua variable mission_param as the message's
        // stringParam.
        GameDialogue.SetVariables(GameQuest.ReceiveMsg(new QuestMsg(GameDialogue.Npc, msg) { stringParam = DialogueLua.GetVariable("mission_param").asString }));
    }

    /**
     * 门派任务选择
     */
    public void SelectMenPaiQuest(int index)
    {
        // The choice is remapped through the Lua variable menpai_renwu_index plus the index, e.g.
        // choice 2 reads menpai_renwu_index2, and that value selects the quest type; 0 means no
        // quest.
        index = DialogueLua.GetVariable("menpai_renwu_index" + index).asInt;
        QuestInfo info = new QuestInfo();
        info.npc = GameDialogue.Npc;
        switch (index)
        {
            case 1:
                info.questType = QuestType.门派_打杂;
                break;
            case 2:
                info.questType = QuestType.门派_采集;
                break;
            case 3:
                info.questType = QuestType.门派_剿匪;
                break;
            case 4:
                info.questType = QuestType.门派_生产;
                break;
            case 5:
                info.questType = QuestType.门派_挑战;
                break;
            case 7:
                info.questType = QuestType.门派_清理门户;
                break;
        }
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        // Values 6 and 8 select a quest tied to the player's own MenPai; any other MenPai leaves
        // questType unchanged.
        if (index == 6)
        {
            switch (zhuJue.f_menpai)
            {
                case MenPai.少林寺:
                    info.questType = QuestType.门派_少林_指导武功;
                    break;
                case MenPai.武当派:
                    info.questType = QuestType.门派_武当_寿礼;
                    break;
                case MenPai.丐帮:
                    info.questType = QuestType.门派_丐帮_惩治恶霸;
                    break;
                case MenPai.古墓派:
                    info.questType = QuestType.门派_古墓_同修共进;
                    break;
            }
        }
        else if (index == 8)
        {
            switch (zhuJue.f_menpai)
            {
                case MenPai.少林寺:
                    info.questType = QuestType.门派_少林_追查盗经贼;
                    break;
                case MenPai.武当派:
                    info.questType = QuestType.门派_武当_对抗魔教;
                    break;
                case MenPai.丐帮:
                    info.questType = QuestType.门派_丐帮_劫富济贫;
                    break;
                case MenPai.古墓派:
                    info.questType = QuestType.门派_古墓_诛杀淫贼;
                    break;
            }
        }

        // A non-zero value creates the quest with nomission false; 0 only sends nomission true.
        if (index != 0)
        {
            QuestDialogueInfo dialogueInfo = GameQuest.CreateQuest(info);
            dialogueInfo.variables["nomission"] = false;
            GameDialogue.SetVariables(dialogueInfo);
        }
        else
        {
            GameDialogue.SetVariables(new QuestDialogueInfo() { variables = { ["nomission"] = true } });
        }

    }

    /**
     * 主线任务选择
     */
    public void CreateZhuXianQuest(int index)
    {
        // Choosing main quest n first sends the end message of quest n-1, e.g. 3 sends 主线2结束,
        // which deletes that record, and then creates quest n.
        switch (index)
        {
            case 2:
                QuestMessage("主线1结束");
                break;
            case 3:
                QuestMessage("主线2结束");
                break;
            case 4:
                QuestMessage("主线3结束");
                break;
        }

        QuestInfo info = new QuestInfo();
        info.npc = GameDialogue.Npc;
        switch (index)
        {
            case 1:
                info.questType = QuestType.主线_1;
                break;
            case 2:
                info.questType = QuestType.主线_2;
                break;
            case 3:
                info.questType = QuestType.主线_3;
                break;
            case 4:
                info.questType = QuestType.主线_4;
                break;
        }
        GameDialogue.SetVariables(GameQuest.CreateQuest(info));
    }

    /**
     * 显示头像
     */
    public void ShowTouXiang(string name)
    {
        GameDialogue.SetNPC(M_Npc.FindEntity(entity => entity.f_name.Equals(name)));
    }

    /**
     * 显示头像
     */
    public void ShowTouXiangByVariable(string name)
    {
        // The NPC name is read from the named Lua variable rather than passed in directly.
        string juesename = DialogueLua.GetVariable(name).AsString;
        GameDialogue.SetNPC(M_Npc.FindEntity(entity => entity.f_name.Equals(juesename)));
    }

    /**
     * 找到并显示掌门头像
     */
    public void ShowZhangMen()
    {
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        // The portrait shown is the NPC of the player's MenPai whose f_isguanshiren flag is set.
        GameDialogue.SetNPC(M_Npc.FindEntity(entity => entity.f_menpai.Equals(zhuJue.f_menpai) && entity.f_isguanshiren == true));
    }

    /**
     * 事件选择
     */
    public void EventMessage(string msg)
    {
        GameDialogue.SetVariables(GameEvent.ReceiveMsg(new EventMsg(msg)));
    }

    /**
     * 秘境Stage交互
     */
    public void MiJingStageInfo(int index)
    {
        GameDialogue.SetVariables(GameMiJing.GetStageInfo(index));
    }

    /**
     * 秘境Stage战斗
     */
    public void MiJingBattle()
    {
        GameMiJing.StartBattle();
    }

    /**
     * 下客岛邀请
     */
    public void XiaKeDaoYaoQing()
    {
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        M_Npc npc = M_Npc.FindEntity(entity => entity.f_name.Equals("龙岛主"));

        QuestDialogueInfo info = new QuestDialogueInfo();
        // Starts the XiaKeDaoYaoQing conversation as 龙岛主 and fills in the player's MenPai, form of
        // address and surname.
        info.conversation = "XiaKeDaoYaoQing";
        info.variables["menpai"] = zhuJue.f_menpai.ToShowString();
        info.variables["chenghu"] = zhuJue.f_sex.GetChengHu();
        info.variables["zhujuexing"] = zhuJue.f_xing;
        GameDialogue.StartConversation(npc, info);
    }

    /**
     * 选择门派阵法
     */
    public void SelectMenPaiFangZhen(int index)
    {
        // Like SelectMenPaiQuest, the choice is remapped through fangzhen_index plus the index,
        // and the value is cast to FangZhen.
        index = DialogueLua.GetVariable("fangzhen_index" + index).asInt;
        GameDialogue.SetVariables(ZhuJue.SelectFangZhen((FangZhen)index));
    }

    /**
     * 播放事件广告
     */
    public void PlayEventAds()
    {
        // The ad type is set before play, so that 事件负面 is the ad played.
        Ads.SetCurrentAds(AdsType.事件负面);
        Ads.play();
    }
}
