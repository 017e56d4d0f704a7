/*
 * Runs a gift event in which an existing ordinary NPC from another sect offers the player a
 * medicine for one of the player's injuries. Init builds one candidate medicine per injury record,
 * picks one at random and starts the dialogue. "收下丹药" adds the medicine to the player's bag and
 * ends the event. The NPC is used directly, not duplicated, so nothing is deleted.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class E_ZengYao : EventClass
{
    private M_GItem _GItem;

    /// <summary>
    /// Nonzero only with at least one injury record, positive 侠义 and at least one qualifying NPC;
    /// the result is then 侠义 × 名声 / 100, rounded. Example: 侠义 40 and 名声 50 give 20.
    /// </summary>
    public static int GetPercent()
    {
        int p = 0;
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        if (M_ShangBing.CountEntities > 0 && zhuJue.f_xiayi > 0 && M_Npc.FindEntities(entity => entity.f_type.Equals(JueSeType.普通) && !string.IsNullOrEmpty(entity.f_area) && entity.f_xiayi > 0 && entity.f_qinmidu >= 0 && !entity.f_menpai.Equals(zhuJue.f_menpai)).Count > 0)
        {
            p = Mathf.RoundToInt(zhuJue.f_xiayi * zhuJue.f_mingsheng / 100f);
        }
        return p;
    }

    public override void Init()
    {
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);

        List<M_Npc> npcs = M_Npc.FindEntities(entity => entity.f_type.Equals(JueSeType.普通) && !string.IsNullOrEmpty(entity.f_area) && entity.f_xiayi > 0 && entity.f_qinmidu >= 0 && !entity.f_menpai.Equals(zhuJue.f_menpai));
        List<M_GItem> usetypes = new List<M_GItem>();

        M_ShangBing.ForEachEntity(delegate (M_ShangBing entity)
        {
            UseType useType;
            // Internal and external injuries map to separate use types. Each is split by
            // f_nianxian: above zero counts as new, otherwise as permanent.
            if (entity.f_type.Equals(ShangBingType.内伤))
            {
                if (entity.f_nianxian > 0)
                {
                    useType = UseType.治愈新的内伤;
                }
                else
                {
                    useType = UseType.治愈永久内伤;
                }
            }
            else
            {
                if (entity.f_nianxian > 0)
                {
                    useType = UseType.治愈新的外伤;
                }
                else
                {
                    useType = UseType.治愈永久外伤;
                }
            }

            int usevalue = 1;
            // The medicine strength is 2 with a 20% chance, otherwise 1.
            if (UnityEngine.Random.Range(0, 100) < 20) usevalue = 2;
            M_GItem gItem = M_GItem.FindEntity(e => e.f_usetype.Equals(useType) && e.f_usevalue.Equals(usevalue));
            usetypes.Add(gItem);
            return;
        });

        M_Npc _Npc = npcs[UnityEngine.Random.Range(0, npcs.Count)];
        _GItem = usetypes[UnityEngine.Random.Range(0, usetypes.Count)];

        QuestDialogueInfo d = new QuestDialogueInfo();
        d.conversation = "Event_ZengYao";
        d.variables["chenghu"] = ExtensionMethods.GetChengHu(zhuJue.f_sex);
        d.variables["itemname"] = _GItem.f_chnname;

        GameDialogue.StartConversation(_Npc, d);
    }

    public override QuestDialogueInfo ReceiveMsg(EventMsg msg)
    {
        QuestDialogueInfo d = new QuestDialogueInfo();
        if (msg.message.Equals("收下丹药"))
        {
            GameResult.Begin();
            GameResult.Append("获得了「" + _GItem.f_chnname + "」", ResultType.GOOD);
            _GItem.AddToXingNang("ZhuJue", 1);

            isFinish = true;
        }

        return d;
    }
}
