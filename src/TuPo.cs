/*
 * Start gives each JueSeType.普通 NPC that has an area an f_tupotype. Growth types that match one of
 * the four cases map straight to an attribute. Every other growth type draws from a shared pool
 * without replacement. NPCs above level 0 also get f_exp set from their previous level.
 */
using System.Collections.Generic;
using UnityEngine;

public class TuPo : MonoBehaviour
{
    void Start()
    {
        List<M_Npc> list = M_Npc.FindEntities(entity =>
        {
            return entity.f_type.Equals(JueSeType.普通) && !string.IsNullOrEmpty(entity.f_area);
        });
        // The pool has 21 entries: one 膂力, one 身法, six 根骨 and thirteen 体魄. Each draw is removed,
        // so the pool serves at most 21 NPCs.
        List<ShuXingType> tupoList = new List<ShuXingType>
        {
            ShuXingType.膂力,
            ShuXingType.身法
        };
        for (int i = 0; i < 6; i++)
        {
            tupoList.Add(ShuXingType.根骨);
        }
        for (int i = 0; i < 13; i++)
        {
            tupoList.Add(ShuXingType.体魄);
        }
        foreach (M_Npc npc in list)
        {
            // Combined growth types follow their first attribute, so 体魄根骨 maps to 体魄 and 根骨膂力 maps
            // to 根骨.
            if (npc.f_changzhangtype.Equals(NPC_ChengZhangType.体魄) || npc.f_changzhangtype.Equals(NPC_ChengZhangType.体魄根骨))
            {
                npc.f_tupotype = ShuXingType.体魄;
            }
            else if (npc.f_changzhangtype.Equals(NPC_ChengZhangType.根骨) || npc.f_changzhangtype.Equals(NPC_ChengZhangType.根骨膂力))
            {
                npc.f_tupotype = ShuXingType.根骨;
            }
            else if (npc.f_changzhangtype.Equals(NPC_ChengZhangType.膂力) || npc.f_changzhangtype.Equals(NPC_ChengZhangType.膂力身法))
            {
                npc.f_tupotype = ShuXingType.膂力;
            }
            else if (npc.f_changzhangtype.Equals(NPC_ChengZhangType.身法) || npc.f_changzhangtype.Equals(NPC_ChengZhangType.身法体魄))
            {
                npc.f_tupotype = ShuXingType.身法;
            }
            else
            {
                int index = UnityEngine.Random.Range(0, tupoList.Count);
                ShuXingType type = tupoList[index];
                npc.f_tupotype = type;
                tupoList.RemoveAt(index);
            }
            // Level 0 NPCs keep their current f_exp. Others get the value GetDuiYouExp returns for
            // f_lv − 1.
            if(npc.f_lv > 0)
            {
                npc.f_exp = ExtensionMethods.GetDuiYouExp(npc.f_lv - 1);
            }
        }
    }

    void Update()
    {
    }
}
