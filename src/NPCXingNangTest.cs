/*
 * Start runs p2, which rolls ItemType.丹药 shop entries into new M_XingNang entries for each
 * JueSeType.普通 NPC that has an area, with odds shaped by the NPC's f_chushizhi tier. p1 is not
 * called from Start; it deals each such NPC one weapon type from a weighted pool and fills
 * f_otherwuqiname from matching shop entries.
 */
using PixelCrushers.DialogueSystem;
using System;
using System.Collections.Generic;
using UnityEngine;

public class NPCXingNangTest : MonoBehaviour
{
    void Start()
    {
        p2();
    }

    void p2()
    {
        foreach (M_Npc entity in M_Npc.FindEntities(entity => { return entity.f_type.Equals(JueSeType.普通) && !string.IsNullOrEmpty(entity.f_area); }, null, null))
        {
            // The thresholds are checked from the top down, so f_chushizhi 720 fails 850 and stops
            // at 700, giving 四阶; anything under 400 stays 一阶.
            ItemRare rare = ItemRare.一阶;
            if (entity.f_chushizhi >= 850)
            {
                rare = ItemRare.五阶;
            }
            else if (entity.f_chushizhi >= 700)
            {
                rare = ItemRare.四阶;
            }
            else if (entity.f_chushizhi >= 550)
            {
                rare = ItemRare.三阶;
            }
            else if (entity.f_chushizhi >= 400)
            {
                rare = ItemRare.二阶;
            }
            foreach (M_Shop item in M_Shop.FindEntities(e => { 
                // Enum CompareTo compares the underlying values, so this keeps entries whose
                // f_rare is at or below the NPC's tier.
                return e.f_type.Equals(ItemType.丹药) && rare.CompareTo(e.f_rare) >= 0;
            }, null, null))
            {
                // The divisor is the tier gap plus 2, so f_chuxianjilv 1.5 one tier below the NPC
                // gives 1.5 / 3 = 0.5.
                float num = item.f_chuxianjilv / ((int)rare - (int)item.f_rare + 2f);
                if (item.f_chuxianjilv < 1)
                {
                    // Values under 1 are first raised by half the item's rank value per step, so
                    // 0.4 at rank 2 with no gap gives 0.4 × 2 / 2 = 0.4.
                    num = item.f_chuxianjilv * (1 + (int)item.f_rare * 0.5f) / ((int)rare - (int)item.f_rare + 2f);
                }
                num *= 0.8f;
                // After the 0.8 scale, 0.4 becomes 0.32. The float range includes 1, so any num of
                // 1 or more always passes.
                if(UnityEngine.Random.Range(0f,1f) <= num)
                {
                    M_XingNang xingNang = M_XingNang.NewEntity();
                    xingNang.f_name = ID.create().ToString();
                    xingNang.f_daojuname = item.f_daojuname;
                    xingNang.f_juesename = entity.f_name;
                    // The integer overload excludes its max, so the quantity is 1 or 2.
                    xingNang.f_qty = UnityEngine.Random.Range(1, 3);
                    xingNang.f_type = item.f_type;
                    xingNang.f_rare = item.f_rare;
                }
            }
        }
    }

    void p1()
    {
        List<M_Npc> list = M_Npc.FindEntities(entity => { return entity.f_type.Equals(JueSeType.普通) && !string.IsNullOrEmpty(entity.f_area); });
        List<ItemType> list2 = new List<ItemType>();
        // The pool holds 145 entries weighted 40/45/35/25. Each NPC removes its draw, so it covers
        // at most 145 NPCs.
        for (int i = 0; i < 40; i++)
        {
            list2.Add(ItemType.刀);
        }
        for (int i = 0; i < 45; i++)
        {
            list2.Add(ItemType.枪);
        }
        for (int i = 0; i < 35; i++)
        {
            list2.Add(ItemType.棍);
        }
        for (int i = 0; i < 25; i++)
        {
            list2.Add(ItemType.暗器);
        }
        foreach (M_Npc npc in list)
        {
            int index = UnityEngine.Random.Range(0, list2.Count);
            ItemType type = list2[index];
            list2.RemoveAt(index);
            List<M_GItem> list3 = M_GItem.FindEntities(entity => { return entity.f_name.Equals(npc.f_wuqiname) || entity.f_name.Equals(npc.f_fangjuname); });
            // The tier comes from either the weapon entry or the armor entry, picked at random.
            ItemRare rare = list3[UnityEngine.Random.Range(0, list3.Count)].f_rare;
            List<string> list4 = new List<string>();
            List<M_Shop> list5 = M_Shop.FindEntities(entity => { return entity.f_type.Equals(type) && entity.f_rare.Equals(rare); });
            foreach (M_Shop shop in list5)
            {
                if (UnityEngine.Random.Range(0f, 1f) < shop.f_chuxianjilv)
                {
                    list4.Add(shop.f_daojuname);
                }
            }
            if(list4.Count == 0)
            {
                Debug.Log(type.ToString() + "/"+ rare.ToString()+"/"+ list5.Count);
            }
            npc.f_otherwuqiname = list4[UnityEngine.Random.Range(0, list4.Count)];
        }
    }
}
