/*
 * Defines the event contract: Init starts an event, ReceiveMsg answers dialogue and battle
 * messages, and subclasses set isFinish when they are done. EventTiMu holds a question with its
 * answers.
 */
using System;
using DG.Tweening;
using UnityEngine;

public abstract class EventClass
{
    public bool isFinish = false;

    public abstract void Init();

    public abstract QuestDialogueInfo ReceiveMsg(EventMsg msg);

    public ItemType GetZhuJueWuQiType()
    {
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        // Looks for the player's bag entry whose gear id matches the equipped weapon id; if none
        // is found, one of six weapon types is returned at random.
        M_XingNang wq = M_XingNang.FindEntity(entity => entity.f_juesename.Equals("ZhuJue") && entity.f_zhuangbeiid.Equals(zhuJue.f_wuqiid));

        ItemType type;
        if (wq != null)
        {
            type = wq.f_type;
        }
        else
        {
            ItemType[] itemTypes = new ItemType[] { ItemType.拳套, ItemType.剑, ItemType.刀, ItemType.枪, ItemType.棍, ItemType.暗器 };
            type = itemTypes[UnityEngine.Random.Range(0, itemTypes.Length)];
        }

        return type;
    }
}

public class EventTiMu
{
    public string Q;
    public string RA;
    public System.Collections.Generic.List<string> As;

    public EventTiMu(string q, params string[] a)
    {
        Q = q;
        As = new System.Collections.Generic.List<string>(a);
        // The first answer given is taken as the right one, so at least one answer must be passed.
        RA = As[0];
    }
}
