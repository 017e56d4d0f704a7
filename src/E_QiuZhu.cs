/*
 * Runs an encounter with a cloned stranger. GetPercent scores it from the hero's 侠义值, and Init
 * clones a random ordinary NPC, renames it and opens Event_QiuZhu. ReceiveMsg handles the two
 * choices and 结束. 帮助 grants 500 gold, while 据为己有 grants three distinct items of rank 三阶 to 四阶 and
 * costs 侠义值.
 */
using System;
using System.Collections.Generic;
using BansheeGz.BGDatabase;

public class E_QiuZhu : EventClass
{
    M_Npc _Npc;

    /// <summary>
    /// Returns half of 侠义值, rounded, and 0 for any negative value; 40 gives 20.
    /// </summary>
    new public static int GetPercent() { // 获取percent
        int per = 0;
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);

        if (zhuJue.f_xiayi >= 0)
        {
            per = UnityEngine.Mathf.RoundToInt(zhuJue.f_xiayi * 0.5f);
        }
        return per;
    }

    public override void Init() // 初始化
    {
        // Any ordinary NPC qualifies here, including teammates and NPCs without an area; the pick
        // is cloned, renamed at random and made a task NPC, and 结束 deletes only that clone.
        List<M_Npc> npcList = M_Npc.FindEntities((M_Npc entity) =>
                {
                    return entity.f_type.Equals(JueSeType.普通);
                });
        int rand = UnityEngine.Random.Range(0, npcList.Count);
        _Npc = npcList[rand].Duplicate(ID.create().ToString());
        _Npc.f_isteammate = false;
        _Npc.f_isescape = false;
        _Npc.f_isjiaotou = false;
        _Npc.f_area = "";
        _Npc.f_type = JueSeType.任务NPC橙;
        _Npc.RandomName();

        QuestDialogueInfo aInfo = new QuestDialogueInfo();
        aInfo.conversation = "Event_QiuZhu";
        GameDialogue.StartConversation(_Npc, aInfo);
    }

    public override QuestDialogueInfo ReceiveMsg(EventMsg msg) // 收到消息
    {
        QuestDialogueInfo info = new QuestDialogueInfo();
        if (msg.message.Equals("帮助")) // 「帮助」点击
        {
            M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
            zhuJue.f_gold = zhuJue.f_gold + 500;
            GameResult.Begin();
            GameResult.Append("得到了" + 500.ToGoldString().NoSpace(),
                ResultType.GOOD);
            Top.UpdateTop();
        }
        else if (msg.message.Equals("据为己有")) // 「据为己有」点击
        {
            EventResult.Begin();
            M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
            // The pool holds items of rank 三阶 to 四阶 whose type is 琴谱, 棋谱, 书法 or 绘画.
            List<M_GItem> gitemList = M_GItem.FindEntities((M_GItem entity) =>
                    {
                        return entity.f_rare.CompareTo(ItemRare.三阶) >= 0 &&
                            entity.f_rare.CompareTo(ItemRare.四阶) <= 0 &&
                            (entity.f_type.Equals(ItemType.琴谱) ||
                            entity.f_type.Equals(ItemType.棋谱) ||
                            entity.f_type.Equals(ItemType.书法) ||
                            entity.f_type.Equals(ItemType.绘画));
                    });
            for (int i = 0; i < 3; i++)
            {
                int rand = UnityEngine.Random.Range(0, gitemList.Count);
                M_GItem itemEntity = gitemList[rand];
                // Removing each pick from the pool keeps the three rewards distinct.
                gitemList.RemoveAt(rand); // 排除
                itemEntity.AddToXingNang("ZhuJue", 1); // M_XingNang
                GameResult.Append("得到了" + itemEntity.f_chnname, ResultType.GOOD);
            }
            DB.BackUp();

            info.variables["showads"] = Ads.OK;
            // For a non-negative 侠义值 the loss is 30 minus its value, but at least 10; for a
            // negative one the loss is 30. Either way it is capped at the hero's distance above
            // -100. Examples: 5 loses 25 to reach -20, 25 loses 10, and -85 loses 15 to reach
            // -100.
            int xiayi = UnityEngine.Mathf.Min(zhuJue.f_xiayi - - 100,
                UnityEngine.Mathf.Max(10,
                UnityEngine.Mathf.RoundToInt(
                    UnityEngine.Mathf.Min(0, -zhuJue.f_xiayi) + 30f)));
            zhuJue.f_xiayi -= xiayi;

            EventResult.Append("侠义值 -" + xiayi, ResultType.BAD);
            ZhuJue.UpdateInfo();
        }
        else if (msg.message.Equals("结束")) // 「结束」点击
        {
            // Only the clone made in Init is deleted.
            _Npc.Delete(true);
            isFinish = true;
        }
        return info;
    }
}
