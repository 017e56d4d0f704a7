/*
 * Rebuilds the stat, equipment and martial-arts rows of ordinary NPCs (type 普通 with a non-empty
 * f_area) in the BGDatabase tables. Start runs p1, which deletes every M_NpcGongLi row with
 * positive f_gongli, gives each NPC a new weapon and armor, and then steps it through levels 1 to
 * 20 with ToLv. ToLv recomputes attributes from base and growth values and replaces the NPC's
 * M_JSWugong rows with a rarity-ordered skill set sized by the attribute average. It then derives
 * the xiuwei-based skill stats and passes the NPC to GongLi.Count. p3 instead equips per level
 * from stored f_avg values, so it depends on M_NpcGongLi rows for each NPC and level, which
 * SaveGongLi creates.
 */
using BansheeGz.BGDatabase;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class NPCGongLiTest : MonoBehaviour
{
    /// <summary>
    /// Only p1 runs from Start; p2, p3 and the save helpers are not reached from here.
    /// </summary>
    void Start()
    {
        p1();
    }
    void p3()
    {
        var gongLiList = M_NpcGongLi.FindEntities(entity => entity.f_gongli > 0);
        foreach (var entity in M_Npc.FindEntities(entity => entity.f_type.Equals(JueSeType.普通) && !string.IsNullOrEmpty(entity.f_area)))
        {
            // For each level 1 to 20 the equipment is re-created from that level's stored f_avg
            // before the level's stats are applied, so newItem makes a new weapon and armor entity
            // on every pass.
            for (int i = 0; i < 20; i++)
            {
                GetZhuangBei2(entity, i + 1);
                ToLv(entity, i + 1);
            }
        }
    }

    void p2()
    {
        foreach (var npc in M_Npc.FindEntities(entity => entity.f_type.Equals(JueSeType.普通) && !string.IsNullOrEmpty(entity.f_area)))
        {
            // Copies the NPC's f_sex and f_menpai onto every M_NpcGongLi row whose f_juesename
            // matches its name.
            var gongs = M_NpcGongLi.FindEntities(entity => entity.f_juesename.Equals(npc.f_name));
            foreach (var gong in gongs)
            {
                gong.f_sex = npc.f_sex;
                gong.f_menpai = npc.f_menpai;
            }

        }
    }

    void p1()
    {
        // Clears only rows with a positive f_gongli; rows at zero or below are kept.
        var gongLiList = M_NpcGongLi.FindEntities(entity => entity.f_gongli > 0);
        for (int i = gongLiList.Count - 1; i >= 0; i--)
        {
            gongLiList[i].Delete();
        }
        foreach (var entity in M_Npc.FindEntities(entity => entity.f_type.Equals(JueSeType.普通) && !string.IsNullOrEmpty(entity.f_area)))
        {
            // Equipment is made once before the levels, so it does not depend on stored f_avg
            // values; ToLv then runs for levels 1 through 20 in order, leaving each NPC at level
            // 20.
            GetZhuangBei(entity);
            for (int i = 0; i < 20; i++)
            {
                ToLv(entity, i + 1);
            }
        }
    }

    void GetZhuangBei2(M_Npc entity, int lv)
    {
        // Reads the attribute average stored for this NPC at level lv, so a matching M_NpcGongLi
        // row is expected to exist before p3 runs.
        var lvli = M_NpcGongLi.FindEntity(e => e.f_juesename.Equals(entity.f_name) && e.f_lv.Equals(lv)).f_avg;

        {
            var peiFang = M_PeiFang.FindEntity(e => e.f_chanwuname.Equals(entity.f_wuqiname));
            var xingNang = newItem(peiFang);
            xingNang.f_juesename = entity.f_name;
            // The NPC's weapon id is pointed at the new item before ChangeZhuangBei equips it,
            // with null as the first argument.
            entity.f_wuqingid = xingNang.f_zhuangbeiid;
            {
                // Bands only raise the main attribute to a floor and never lower it: an average of
                // 700 is in the above-650 band, so a weapon whose midpoint value is 70 becomes 80,
                // while one already at 90 stays 90.
                if (lvli > 800)
                {
                    xingNang.f_zhushuxing = Mathf.Max(100, xingNang.f_zhushuxing);
                }
                else if (lvli > 650)
                {
                    xingNang.f_zhushuxing = Mathf.Max(80, xingNang.f_zhushuxing);
                }
                else if (lvli > 500)
                {
                    xingNang.f_zhushuxing = Mathf.Max(60, xingNang.f_zhushuxing);
                }
                else if (lvli > 350)
                {
                    xingNang.f_zhushuxing = Mathf.Max(30, xingNang.f_zhushuxing);
                }
                else
                {
                    xingNang.f_zhushuxing = Mathf.Max(5, xingNang.f_zhushuxing);
                }
            }
            entity.ChangeZhuangBei(null, xingNang);
        }
        {
            var peiFang = M_PeiFang.FindEntity(e => e.f_chanwuname.Equals(entity.f_fangjuname));
            var xingNang = newItem(peiFang);
            xingNang.f_juesename = entity.f_name;
            entity.f_fangjuid = xingNang.f_zhuangbeiid;
            {
                // Same bands as the weapon but with armor floors, so the 700 example gives at
                // least 2100; averages of 350 or less, zero included, get the lowest floor.
                if (lvli > 800)
                {
                    xingNang.f_zhushuxing = Mathf.Max(2800, xingNang.f_zhushuxing);
                }
                else if (lvli > 650)
                {
                    xingNang.f_zhushuxing = Mathf.Max(2100, xingNang.f_zhushuxing);
                }
                else if (lvli > 500)
                {
                    xingNang.f_zhushuxing = Mathf.Max(1500, xingNang.f_zhushuxing);
                }
                else if (lvli > 350)
                {
                    xingNang.f_zhushuxing = Mathf.Max(750, xingNang.f_zhushuxing);
                }
                else
                {
                    xingNang.f_zhushuxing = Mathf.Max(250, xingNang.f_zhushuxing);
                }
            }
            entity.ChangeZhuangBei(null, xingNang);
        }
    }
    /// <summary>
    /// Equips the recipe item for the NPC's weapon name and for its armor name, keeping newItem's
    /// midpoint main attribute with no level-based floor.
    /// </summary>
    void GetZhuangBei(M_Npc entity)
    {
        {
            var peiFang = M_PeiFang.FindEntity(e => e.f_chanwuname.Equals(entity.f_wuqiname));
            var xingNang = newItem(peiFang);
            xingNang.f_juesename = entity.f_name;
            entity.f_wuqingid = xingNang.f_zhuangbeiid;
            entity.ChangeZhuangBei(null, xingNang);
        }
        {
            var peiFang = M_PeiFang.FindEntity(e => e.f_chanwuname.Equals(entity.f_fangjuname));
            var xingNang = newItem(peiFang);
            xingNang.f_juesename = entity.f_name;
            entity.f_fangjuid = xingNang.f_zhuangbeiid;
            entity.ChangeZhuangBei(null, xingNang);
        }
    }

    /// <summary>
    /// Builds a bag item from a recipe: it copies the product's name, quantity, type and rarity,
    /// calls ID.create twice (once for its f_name string, once for its equipment id), and sets the
    /// main attribute to the midpoint of the recipe's min and max, so 40 and 60 give 50.
    /// </summary>
    static M_XingNang newItem(M_PeiFang peiFang)
    {
        var xingNang = M_XingNang.NewEntity();
        xingNang.f_name = ID.create().ToString();
        xingNang.f_daojuname = peiFang.f_chanwuname;
        xingNang.f_qty = peiFang.f_chanwuqty;
        xingNang.f_type = peiFang.f_chanwutype;
        xingNang.f_rare = peiFang.f_chanwurare;
        xingNang.f_zhuangbeiid = ID.create();
        xingNang.f_zhushuxing = Mathf.RoundToInt((peiFang.f_zhushuxingmin + peiFang.f_zhushuxingmax) / 2);
        return xingNang;
    }

    void ToLv(M_Npc entity, int lv)
    {
        entity.f_lv = lv;
        // Core attributes scale from level 0 as base plus level times growth, rounded: at level 5
        // with f_lvli_0 100 and growth 12.4, f_lvli becomes 100 + 62 = 162.
        entity.f_lvli = entity.f_lvli_0 + Mathf.RoundToInt(entity.f_lv * entity.f_lvli_up);
        entity.f_gengu = entity.f_gengu_0 + Mathf.RoundToInt(entity.f_lv * entity.f_gengu_up);
        entity.f_tipo = entity.f_tipo_0 + Mathf.RoundToInt(entity.f_lv * entity.f_tipo_up);
        entity.f_shenfa = entity.f_shenfa_0 + Mathf.RoundToInt(entity.f_lv * entity.f_shenfa_up);
        // Craft skills grow from f_lv_0 instead, so they equal their base at that level and fall
        // below it at lower levels when growth is positive.
        entity.f_wakuang = entity.f_wakuang_0 + Mathf.RoundToInt(entity.f_wakuang_up * (entity.f_lv - entity.f_lv_0));
        entity.f_caiyao = entity.f_caiyao_0 + Mathf.RoundToInt(entity.f_caiyao_up * (entity.f_lv - entity.f_lv_0));
        entity.f_dalie = entity.f_dalie_0 + Mathf.RoundToInt(entity.f_dalie_up * (entity.f_lv - entity.f_lv_0));
        entity.f_duanzao = entity.f_duanzao_0 + Mathf.RoundToInt(entity.f_duanzao_up * (entity.f_lv - entity.f_lv_0));
        entity.f_liandan = entity.f_liandan_0 + Mathf.RoundToInt(entity.f_liandan_up * (entity.f_lv - entity.f_lv_0));
        entity.f_caifeng = entity.f_caifeng_0 + Mathf.RoundToInt(entity.f_caifeng_up * (entity.f_lv - entity.f_lv_0));

        // The NPC's existing skill rows are deleted first, so each ToLv call rebuilds the skill
        // set rather than adding to it.
        var jsWugongs = M_JSWugong.FindEntities(e => e.f_juesename.Equals(entity.f_name));
        for (var i = jsWugongs.Count - 1; i >= 0; i--)
        {
            jsWugongs[i].Delete();
        }
        var gWugongs = M_GNPCWuGongType.FindEntities(e => e.f_type.Equals(entity.f_wugongtype));
        var wugongnames = new List<String>();
        M_GWuGong quanzhang = null;
        M_GWuGong neigong = null;
        // Of the skills listed for the NPC's f_wugongtype, keeps one matching its weapon type and
        // one of type 内功, each the lowest rarity, since a candidate replaces the held skill only
        // when the held rarity compares greater.
        foreach (var gWugong in gWugongs)
        {
            var wuGong = M_GWuGong.FindEntity(e => e.f_name.Equals(gWugong.f_wugongname));
            if (wuGong.f_type.Equals(entity.f_bingqitype))
            {
                if (quanzhang == null || quanzhang.f_rare.CompareTo(wuGong.f_rare) > 0)
                    quanzhang = wuGong;
            }
            if (wuGong.f_type.Equals(BingQiType.内功))
            {
                if (neigong == null || neigong.f_rare.CompareTo(wuGong.f_rare) > 0)
                    neigong = wuGong;
            }
        }
        if (quanzhang != null)
            wugongnames.Add(quanzhang.f_name);
        if (neigong != null)
            wugongnames.Add(neigong.f_name);
        // The remaining listed skills not yet chosen, sorted by rarity ascending through their
        // M_GWuGong rows, so lower rarities are taken first.
        gWugongs = M_GNPCWuGongType.FindEntities(
            e => e.f_type.Equals(entity.f_wugongtype) && !wugongnames.Contains(e.f_wugongname),
            null, (x, y) =>
            {
                var wugongx = M_GWuGong.FindEntity(e => e.f_name.Equals(x.f_wugongname));
                var wugongy = M_GWuGong.FindEntity(e => e.f_name.Equals(y.f_wugongname));
                return (int)wugongx.f_rare - (int)wugongy.f_rare;
            });
        var avg = Mathf.RoundToInt((entity.f_lvli + entity.f_gengu + entity.f_tipo + entity.f_shenfa) / 4f);
        // The total allowed is 2 plus one per full 50 of the average above 300, capped at 10,
        // minus skills already chosen and limited by what remains: an average of 420 gives 2 +
        // floor(2.4) = 4, so 2 more after two fixed picks, while below 350 a negative or zero
        // count adds none.
        var count = Mathf.Min(Mathf.Min(10, 2 + Mathf.FloorToInt((avg - 300) / 50f)) - wugongnames.Count, gWugongs.Count);
        for (var i = 0; i < count; i++)
        {
            wugongnames.Add(gWugongs[i].f_wugongname);
        }

        // Re-queries the type table for every chosen name, so the loop below follows the table's
        // order, not the rarity order above.
        gWugongs = M_GNPCWuGongType.FindEntities(
    e => e.f_type.Equals(entity.f_wugongtype) && wugongnames.Contains(e.f_wugongname));
        int xiuwei = 0;

        foreach (var gWugong in gWugongs)
        {
            {
                var wuGong = M_GWuGong.FindEntity(e => e.f_name.Equals(gWugong.f_wugongname));
                // Power tiers of the same rarity whose f_npcshuxing is at most the average,
                // highest f_lv first, so weilis[0] is the best tier the NPC qualifies for.
                var weilis = M_GWeiLi.FindEntities(e => e.f_rare.Equals(wuGong.f_rare) && e.f_npcshuxing.CompareTo(avg) <= 0
                , null, (x, y) => y.f_lv - x.f_lv);
                if (weilis.Count > 0)
                {
                    // A skill with a qualifying tier starts at that tier's level with zero
                    // experience, a 100 exp cap and a level cap of 9.
                    var jsTongGongs = M_JSWugong.NewEntity();
                    jsTongGongs.f_name = ID.create().ToString();
                    jsTongGongs.f_juesename = entity.f_name;
                    jsTongGongs.f_currentexp = 0;
                    jsTongGongs.f_currentlv = weilis[0].f_lv;
                    jsTongGongs.f_wugongname = gWugong.f_wugongname;
                    jsTongGongs.f_maxexp = 100;
                    jsTongGongs.f_maxlv = 9;
                    jsTongGongs.f_wugongtype = wuGong.f_type;
                    jsTongGongs.f_liansuo_mp = wuGong.f_liansuo_mp;
                    jsTongGongs.f_liansuo_fg1 = wuGong.f_liansuo_fg1;
                    jsTongGongs.f_liansuo_fg2 = wuGong.f_liansuo_fg2;

                    // xiuwei sums f_npcxiuwei over every qualifying tier, not only the top one,
                    // across all learned skills.
                    foreach (var weili in weilis)
                    {
                        xiuwei += weili.f_npcxiuwei;
                    }
                }
                else if ((quanzhang != null && wuGong.f_name.Equals(quanzhang.f_name)) || (neigong != null && wuGong.f_name.Equals(neigong.f_name)))
                {
                    // A fixed weapon or 内功 pick with no qualifying tier is still learned at level
                    // 0 and adds no xiuwei; other chosen skills without a tier get no row.
                    var jsTongGongs = M_JSWugong.NewEntity();
                    jsTongGongs.f_name = ID.create().ToString();
                    jsTongGongs.f_juesename = entity.f_name;
                    jsTongGongs.f_currentexp = 0;
                    jsTongGongs.f_currentlv = 0;
                    jsTongGongs.f_wugongname = gWugong.f_wugongname;
                    jsTongGongs.f_maxexp = 100;
                    jsTongGongs.f_maxlv = 9;
                    jsTongGongs.f_wugongtype = wuGong.f_type;
                    jsTongGongs.f_liansuo_mp = wuGong.f_liansuo_mp;
                    jsTongGongs.f_liansuo_fg1 = wuGong.f_liansuo_fg1;
                    jsTongGongs.f_liansuo_fg2 = wuGong.f_liansuo_fg2;
                }
            }
        }
        // xiuwei and neigong are capped at 100, while every weapon category first gets an uncapped
        // third: xiuwei 150 gives 50 each, and the switch below then sets the NPC's own category
        // to 100.
        entity.f_xiuwei = Mathf.Min(100, xiuwei);
        entity.f_neigong = Mathf.Min(100, xiuwei);
        entity.f_quanzhang = Mathf.RoundToInt(xiuwei / 3f);
        entity.f_daojian = Mathf.RoundToInt(xiuwei / 3f);
        entity.f_qiangbang = Mathf.RoundToInt(xiuwei / 3f);
        entity.f_anqi = Mathf.RoundToInt(xiuwei / 3f);
        // Only the category matching f_bingqitype gets the capped full value; 刀 and 剑 share
        // f_daojian, 枪 and 棍 share f_qiangbang, and any other weapon type leaves the thirds in
        // place.
        switch (entity.f_bingqitype)
        {
            case BingQiType.拳:
                entity.f_quanzhang = Mathf.Min(100, xiuwei);
                break;
            case BingQiType.刀:
                entity.f_daojian = Mathf.Min(100, xiuwei);
                break;
            case BingQiType.剑:
                entity.f_daojian = Mathf.Min(100, xiuwei);
                break;
            case BingQiType.枪:
                entity.f_qiangbang = Mathf.Min(100, xiuwei);
                break;
            case BingQiType.棍:
                entity.f_qiangbang = Mathf.Min(100, xiuwei);
                break;
            case BingQiType.暗器:
                entity.f_anqi = Mathf.Min(100, xiuwei);
                break;
        }
        // GongLi.Count receives the NPC only after all of this level's stats and skills are set.
        GongLi.Count(entity);
    }

    void SaveGongLi(M_Npc entity)
    {
        var tableGongLi = M_NpcGongLi.NewEntity();
        // One row per NPC and level, named by concatenation, so NPC "A" at level 5 gives "A5";
        // f_avg below uses the same rounded four-attribute average as ToLv.
        tableGongLi.f_name = entity.f_name + entity.f_lv;
        tableGongLi.f_juesename = entity.f_name;
        tableGongLi.f_gongli = entity.f_gongli;
        tableGongLi.f_lv = entity.f_lv;
        tableGongLi.f_avg = Mathf.RoundToInt((entity.f_lvli + entity.f_gengu + entity.f_tipo + entity.f_shenfa) / 4f);
    }

    void SaveGongLi2(M_Npc entity)
    {
        // Expects the row SaveGongLi made for the NPC's current level and stores the current
        // f_gongli in its f_full_gongli.
        var tableGongLi = M_NpcGongLi.FindEntity(e => e.f_juesename.Equals(entity.f_name) && e.f_lv.Equals(entity.f_lv));
        tableGongLi.f_full_gongli = entity.f_gongli;
    }
}
