/*
 * Static extension methods that turn game enums and numbers into display text, colors and table
 * values, and that build or change rows in the BGDatabase tables. Most lookups index a fixed array
 * by the enum's integer value. Other methods map one enum to another through a switch, and values
 * with no case fall to a default. The row helpers share the M_XingNang, M_Npc and M_JSWugong
 * tables and link rows by name: a character's martial-art rows point at it through f_juesename.
 * Because of that link, Duplicate copies those rows before copying the NPC, and createNPC deletes
 * the rows left under an id before it creates new ones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using BansheeGz.BGDatabase;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Array lookups here use the enum's underlying int as the index, so the order of each array must
/// match the declaration order of its enum; a value past the end throws IndexOutOfRangeException.
/// </summary>
public static class ExtensionMethods
{
    /// <summary>
    /// Seventeen labels, one for each sect value in declaration order.
    /// </summary>
    public static string ToShowString(this MenPai menpai)
    {
        return new string[]
        {
            "少林寺", "武当派", "丐帮", "全真教", "华山派", "逍遥宫", "幽墓派", "桃花岛", "白月神教", "五仙教", "明教", "白蛇山庄", "六扇门", "天龙门", "追魂阁", "长风镖局", "江湖人士"
        }[(int)menpai];
    }

    /// <summary>
    /// Seven rank labels, from the lowest rank at index 0 to the highest at index 6.
    /// </summary>
    public static string ToShowString(this DiWei diwei)
    {
        return new string[]
        {
            "记名弟子", "入门弟子", "入室弟子", "嫡传弟子", "长老", "护法", "掌门"
        }[(int)diwei];
    }

    /// <summary>
    /// Contribution cap for a rank, read from the same seven-slot order as ToShowString(DiWei); for
    /// example, rank index 2 gives 750 and the top rank gives 9999.
    /// </summary>
    public static int getMaxGongXian(this DiWei diwei)
    {
        return new int[]
        {
            100, 350, 750, 1350, 2250, 4000, 9999
        }[(int)diwei];
    }

    /// <summary>
    /// Five title labels, one for each Dengji value.
    /// </summary>
    public static string ToShowString(this Dengji dengji)
    {
        return new string[]
        {
            "江湖新秀", "江湖少侠", "江湖大侠", "一代宗师", "绝世高人"
        }[(int)dengji];
    }

    /// <summary>
    /// Six weapon labels in BingQiType order; any BingQiType value past index 5 throws here.
    /// </summary>
    public static string ToShowString(this BingQiType bingqi)
    {
        return new string[]
        {
            "拳", "刀", "剑", "枪", "棍", "暗器"
        }[(int)bingqi];
    }

    /// <summary>
    /// Basic technique name for each of the six weapon types, in the same order as
    /// ToShowString(BingQiType).
    /// </summary>
    public static string JiChuZhaoShi(this BingQiType bingqi)
    {
        return new string[]
        {
            "基础拳法", "基础刀法", "基础剑法", "基础枪法", "基础棍法", "基础暗器"
        }[(int)bingqi];
    }

    /// <summary>
    /// Buff duration looked up by index; unlike the other tables, a value past the end of the array
    /// returns 0 instead of throwing.
    /// </summary>
    public static int GetBuffTime(this BuffType buffType)
    {
        int ret = 0;
        int[] buffTimes = { 100, 100, 100, 100, 100, 100, 100, 100, 24, 100, 150, 50, 100, 100, 100, 50, 0 };
        // Bounds check that keeps BuffType values added after the 17th from throwing; they get 0.
        if (buffTimes.Length > (int)buffType)
        {
            ret = buffTimes[(int)buffType];
        }

        return ret;
    }

    /// <summary>
    /// Runs the action once after the delay, as a coroutine owned by the given MonoBehaviour, so
    /// Unity stops it if that object is disabled or destroyed before the delay ends.
    /// </summary>
    public static void scheduleOnce(this MonoBehaviour gameObject, Action action, float delaySeconds)
    {
        gameObject.StartCoroutine(DelayToInvokeDo(action, delaySeconds));
    }

    /// <summary>
    /// Waits in scaled game time through WaitForSeconds, then calls the action on the main thread.
    /// </summary>
    static IEnumerator DelayToInvokeDo(Action action, float delaySeconds)
    {
        yield return new WaitForSeconds(delaySeconds);
        action();
    }

    /// <summary>
    /// Destroys every child GameObject at once with DestroyImmediate, so childCount is already 0
    /// when the call returns.
    /// </summary>
    public static void removeAllChildren(this Transform transform)
    {
        // Walks from the last child down, because each DestroyImmediate detaches a child at once
        // and shifts the indices of the children after it.
        for (int i = transform.childCount - 1; i >= 0; i--)
            UnityEngine.Object.DestroyImmediate(transform.GetChild(i).gameObject);
    }

    /// <summary>
    /// Case-insensitive parse of an enum name; Enum.Parse throws ArgumentException when the text
    /// names no member.
    /// </summary>
    public static T ToEnum<T>(this string value)
    {
        return (T) Enum.Parse(typeof(T), value, true);
    }

    /// <summary>
    /// Maps a weapon item type to its weapon class; every non-weapon item type falls back to 拳.
    /// </summary>
    public static BingQiType GetBingQiType(this ItemType itemType)
    {
        switch (itemType)
        {
            case ItemType.拳套: return BingQiType.拳;
            case ItemType.刀: return BingQiType.刀;
            case ItemType.剑: return BingQiType.剑;
            case ItemType.枪: return BingQiType.枪;
            case ItemType.棍: return BingQiType.棍;
            case ItemType.暗器: return BingQiType.暗器;
            default: return BingQiType.拳;
        }
    }

    /// <summary>
    /// Background color for an item rarity; 一阶 and any unlisted value give opaque white.
    /// </summary>
    public static Color32 getRareColor(this ItemRare rare)
    {
        switch (rare)
        {
            case ItemRare.二阶: return new Color32(127, 181, 123, 255);
            case ItemRare.三阶: return new Color32(156, 199, 233, 255);
            case ItemRare.四阶: return new Color32(165, 94, 239, 255);
            case ItemRare.五阶: return new Color32(230, 192, 78, 255);
            default: return new Color32(255, 255, 255, 255);
        }
    }
    /// <summary>
    /// Hex color string for a rarity, for use in rich-text tags; the default is a grey that differs
    /// from getRareColor's white.
    /// </summary>
    public static string getRareColorString(this ItemRare rare)
    {
        switch (rare)
        {
            case ItemRare.二阶: return "#578454";
            case ItemRare.三阶: return "#45779E";
            case ItemRare.四阶: return "#A55EEF";
            case ItemRare.五阶: return "#9D7A11";
            default: return "#8F8F8F";
        }
    }
    /// <summary>
    /// Same as getRareColor(ItemRare) except at 四阶, which uses a lighter purple (185,143,229)
    /// instead of (165,94,239).
    /// </summary>
    public static Color32 getRareTextColor(this ItemRare rare)
    {
        switch (rare)
        {
            case ItemRare.二阶: return new Color32(127, 181, 123, 255);
            case ItemRare.三阶: return new Color32(156, 199, 233, 255);
            case ItemRare.四阶: return new Color32(185, 143, 229, 255);
            case ItemRare.五阶: return new Color32(230, 192, 78, 255);
            default: return new Color32(255, 255, 255, 255);
        }
    }
    /// <summary>
    /// Martial-art rarity colors, using the same four RGB values as the item tiers; the base rarity
    /// and any unlisted value give white.
    /// </summary>
    public static Color32 getRareColor(this WuGongRare rare)
    {
        switch (rare)
        {
            case WuGongRare.进阶: return new Color32(127, 181, 123, 255);
            case WuGongRare.上乘: return new Color32(156, 199, 233, 255);
            case WuGongRare.绝门: return new Color32(165, 94, 239, 255);
            case WuGongRare.绝世: return new Color32(230, 192, 78, 255);
            default: return new Color32(255, 255, 255, 255);
        }
    }
    /// <summary>
    /// Text variant of the martial-art color; only 绝门 differs from getRareColor(WuGongRare), with
    /// the same lighter purple as getRareTextColor(ItemRare).
    /// </summary>
    public static Color32 getRareTextColor(this WuGongRare rare)
    {
        switch (rare)
        {
            case WuGongRare.进阶: return new Color32(127, 181, 123, 255);
            case WuGongRare.上乘: return new Color32(156, 199, 233, 255);
            case WuGongRare.绝门: return new Color32(185, 143, 229, 255);
            case WuGongRare.绝世: return new Color32(230, 192, 78, 255);
            default: return new Color32(255, 255, 255, 255);
        }
    }

    /// <summary>
    /// Color for each NPC rarity; a value with no case, including the lowest, gives grey
    /// (144,144,144).
    /// </summary>
    public static Color32 GetColor(this NPC_Rare rare)
    {
        switch (rare)
        {
            case NPC_Rare.良好: return new Color32(120, 170, 116, 255);
            case NPC_Rare.出众: return new Color32(103, 150, 187, 255);
            case NPC_Rare.卓越: return new Color32(151, 113, 190, 255);
            case NPC_Rare.超凡: return new Color32(189, 155, 53, 255);
            case NPC_Rare.特殊: return new Color32(173, 93, 92, 255);
            default: return new Color32(144, 144, 144, 255);
        }
    }
    /// <summary>
    /// Only 中级 and 高级 have their own colors; any other title rarity gives green.
    /// </summary>
    public static Color32 GetColor(this ChengHaoRare rare)
    {
        switch (rare)
        {
            case ChengHaoRare.中级: return new Color32(165, 94, 239, 255);
            case ChengHaoRare.高级: return new Color32(157, 122, 17, 255);
            default: return new Color32(87, 132, 84, 255);
        }
    }

    /// <summary>
    /// Form of address chosen by sex; any value other than 男 gets the second label.
    /// </summary>
    public static string ToTalkString(this Sex sex)
    {
        if (sex.Equals(Sex.男))
        {
            return "大侠";
        }
        else
        {
            return "女侠";
        }
    }

    /// <summary>
    /// Mastery phrase for each Dengji, in the same five-slot order as ToShowString(Dengji).
    /// </summary>
    public static string ToWuGongDesc(this Dengji dengji)
    {
        return new string[]
        {
            "略有小成", "炉火纯青", "出类拔萃", "已臻化境", "登峰造极"
        }[(int)dengji];
    }

    /// <summary>
    /// Formats a copper amount, showing whole thousands as the larger unit with the remainder after
    /// it; amounts under 1000, including negatives, show as copper only.
    /// </summary>
    public static string ToGoldString(this int gold)
    {
        string str;
        if (gold >= 1000)
        {
            // For 12345: FloorToInt(12.345) = 12 and 12345 % 1000 = 345, giving "12  贯   345   文".
            str = Mathf.FloorToInt(gold / 1000f) + "  贯   " + gold % 1000 + "   文";
        }
        else
        {
            str = gold + "  文";
        }

        return str;
    }

    /// <summary>
    /// Removes every character that the regex \s matches (spaces, tabs, newlines), not only leading
    /// and trailing ones.
    /// </summary>
    public static string NoSpace(this string myString)
    {
        return Regex.Replace(myString, @"\s", "");
    }
    /// <summary>
    /// Chinese numeral for 0 to 10 only; any other value throws.
    /// </summary>
    public static string ToChnNum(this int i)
    {
        return new string[]
        {
            "零", "一", "二", "三", "四", "五", "六", "七", "八", "九","十"
        }[i];
    }

    /// <summary>
    /// Experience needed at a level index from 0 to 9; from index 3 on, the value stays at 50.
    /// </summary>
    public static int GetJiGouMaxExp(this int i)
    {
        return new int[]
        {
           5,15,30,50,50,50,50,50,50,50
        }[i];
    }

    /// <summary>
    /// Five tier names for the level index that GetJiGouLv returns, 0 to 4.
    /// </summary>
    public static string GetJiGouLvName(this int i)
    {
        return new string[]
        {
            "普通", "铜牌","银牌","金牌","王牌"
        }[i];
    }

    /// <summary>
    /// Teammate experience table, valid for indices 0 to 9.
    /// </summary>
    public static int GetDuiYouExp(this int i)
    {
        return new int[]
        {
            2,   4,  6,  9,  12, 15, 18, 21, 25, 30
        }[i];
    }
    /// <summary>
    /// Production experience for indices 0 to 4; the five slots line up with the five Dengji values
    /// when indexed by them.
    /// </summary>
    public static int GetShengChanExp(this int i)
    {
        return new int[]
        {
            1, 3, 8, 15, 25
        }[i];
    }
    /// <summary>
    /// Gathering experience for indices 0 to 4, larger than the production values at every index.
    /// </summary>
    public static int GetCaiJiExp(this int i)
    {
        return new int[]
        {
            2, 5, 15, 30, 50
        }[i];
    }

    /// <summary>
    /// True for the six weapon item types and 防具, so the set matches the types that GetBingQiType
    /// maps plus armor.
    /// </summary>
    public static bool isZhuangBei(this ItemType type)
    {
        bool ret = false;
        if (type.Equals(ItemType.拳套) ||
            type.Equals(ItemType.刀) ||
            type.Equals(ItemType.剑) ||
            type.Equals(ItemType.枪) ||
            type.Equals(ItemType.棍) ||
            type.Equals(ItemType.暗器) ||
            type.Equals(ItemType.防具))
        {
            ret = true;
        }

        return ret;
    }

    /// <summary>
    /// Power cap for each Dengji; at index 4 the cap is 10000000.
    /// </summary>
    public static int GetMaxGongLi(this Dengji dengji)
    {
        return new int[]
        {
            1000,5000,10000,50000,10000000
        }[(int)dengji]; 
    }

    /// <summary>
    /// Equipment rarity that matches a Dengji, index for index (index 0 gives 一阶, index 4 gives
    /// 五阶).
    /// </summary>
    public static ItemRare GetZhuangBeiRare(this Dengji dengji)
    {
        return new ItemRare[]
        {
            ItemRare.一阶,ItemRare.二阶,ItemRare.三阶,ItemRare.四阶,ItemRare.五阶
        }[(int)dengji];
    }

    /// <summary>
    /// Forwards to GameBGM.Play so a call can be written as bgm.Play().
    /// </summary>
    public static void Play(this BGM bgm)
    {
        GameBGM.Play(bgm);
    }

    /// <summary>
    /// Forwards to GameSE.Play in the same way for sound effects.
    /// </summary>
    public static void Play(this SE se)
    {
        GameSE.Play(se);
    }

    /// <summary>
    /// Builds a new inventory row from a recipe: it copies the product fields, rolls the main stat,
    /// and then fills some of the four extra stats. Stats whose recipe flag is set always get a
    /// roll; the rest are drawn at random from those left.
    /// </summary>
    public static M_XingNang CreateZhuangBei(this M_PeiFang peiFang)
    {
        var instance = M_XingNang.NewEntity();
        instance.f_name = ID.create().ToString();
        instance.f_daojuname = peiFang.f_chanwuname;
        instance.f_qty = peiFang.f_chanwuqty;
        instance.f_type = peiFang.f_chanwutype;
        instance.f_rare = peiFang.f_chanwurare;
        instance.f_zhuangbeiid = ID.create();
        // Random.Range(int, int) excludes its upper bound, so adding 1 makes f_zhushuxingmax
        // reachable; every stat roll below uses the same +1.
        instance.f_zhushuxing = UnityEngine.Random.Range(peiFang.f_zhushuxingmin, peiFang.f_zhushuxingmax + 1);
        int gudingCount = 0;
        // Pool of extra stats still open for random picks; each fixed stat is removed so it is
        // never rolled twice.
        List<string> fujiaList = new List<string>() { "lvli", "gengu", "tipo", "shenfa" };
        // f_juesename is not set on this row, unlike rows from CreateXingNang.
        if (peiFang.f_guding_lv)
        {
            instance.f_lvli = UnityEngine.Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
            fujiaList.Remove("lvli");
            gudingCount++;
        }

        if (peiFang.f_guding_gengu)
        {
            instance.f_gengu = UnityEngine.Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
            fujiaList.Remove("gengu");
            gudingCount++;
        }

        if (peiFang.f_guding_tipo)
        {
            instance.f_tipo = UnityEngine.Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
            fujiaList.Remove("tipo");
            gudingCount++;
        }

        if (peiFang.f_guding_shenfa)
        {
            instance.f_shenfa = UnityEngine.Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
            fujiaList.Remove("shenfa");
            gudingCount++;
        }

        // Random count = rolled total minus the fixed count. Example: qty range 2–3 with only lvli
        // fixed; a roll of 3 leaves 2 random picks from gengu, tipo and shenfa. If the fixed count
        // is at least the roll, the result is 0 or less and no random stat is added.
        int randomCount = UnityEngine.Random.Range(peiFang.f_fujiaqtymin, peiFang.f_fujiaqtymax + 1) - gudingCount;
        if (randomCount > 0)
        {
            for (int i = 0; i < randomCount; i++)
            {
                // Picks one remaining stat at random, giving each remaining stat the same chance.
                int index = UnityEngine.Random.Range(0, fujiaList.Count);
                if (fujiaList[index].Equals("lvli"))
                {
                    instance.f_lvli = UnityEngine.Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
                }
                else if (fujiaList[index].Equals("gengu"))
                {
                    instance.f_gengu = UnityEngine.Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
                }
                else if (fujiaList[index].Equals("tipo"))
                {
                    instance.f_tipo = UnityEngine.Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
                }
                else if (fujiaList[index].Equals("shenfa"))
                {
                    instance.f_shenfa = UnityEngine.Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
                }

                // Removing the picked entry means each stat is rolled at most once for this item.
                fujiaList.RemoveAt(index);
            }
        }
        return instance;
    }

    /// <summary>
    /// Creates a new event object for the given Events value; a value with no case returns null, so
    /// callers must check.
    /// </summary>
    public static EventClass GetInstance(this Events events)
    {
        EventClass instance = null;

        switch (events)
        {
            case Events.切磋:
                instance = new E_QieCuo();
                break;
            case Events.行商人:
                instance = new E_XingShangRen();
                break;
            case Events.请求物品:
                instance = new E_QingQiuWuPin();
                break;
            case Events.送礼:
                instance = new E_LiWu();
                break;
            case Events.门派比试:
                instance = new E_MenPaiBiShi();
                break;
            case Events.教训:
                instance = new E_JiaoXun();
                break;
            case Events.抢劫:
                instance = new E_QiangJie();
                break;
            case Events.帮忙采集:
                instance = new E_BangMangCaiJi();
                break;
            case Events.帮忙生产:
                instance = new E_BangMangShengChan();
                break;
            case Events.算命:
                instance = new E_SuanMing();
                break;
            case Events.考文学:
                instance = new E_KaoWenXue();
                break;
            case Events.考武学:
                instance = new E_KaoWuXue();
                break;
            case Events.求助:
                instance = new E_QiuZhu();
                break;
            case Events.草药换装备:
                instance = new E_CaoYaoHuanZhuangBei();
                break;
            case Events.宝藏:
                instance = new E_BaoZang();
                break;
            case Events.帮手:
                instance = new E_BangShou();
                break;
            case Events.收材料:
                instance = new E_ShouCaiLiao();
                break;
            case Events.劫镖1:
                instance = new E_JieBiaoOne();
                break;
            case Events.劫镖2:
                instance = new E_JieBiaoTwo();
                break;
            case Events.捡包袱:
                instance = new E_JianBaoFu();
                break;
            case Events.擂台:
                instance = new E_LeiTai();
                break;
            case Events.挑战:
                instance = new E_TiaoZhan();
                break;
            case Events.劝诫:
                instance = new E_QuanJie();
                break;
            case Events.矛盾:
                instance = new E_MaoDun();
                break;
            case Events.私语:
                instance = new E_SiYu();
                break;
            case Events.小换大:
                instance = new E_XiaoHuanDa();
                break;
            case Events.生产道具:
                instance = new E_ShengChanDaoJu();
                break;
            case Events.赌场:
                instance = new E_DuChang();
                break;
            case Events.报仇:
                instance = new E_BaoChou();
                break;
            case Events.比试轻功:
                instance = new E_BiShiQingGong();
                break;
            case Events.寻求庇护:
                instance = new E_XunQiuBiHu();
                break;
            case Events.欺压良民:
                instance = new E_QiYaLiangMin();
                break;
            case Events.乞讨:
                instance = new E_QiTao();
                break;
            case Events.疯子:
                instance = new E_FengZi();
                break;
            case Events.考音乐:
                instance = new E_KaoYinYue();
                break;
            case Events.考棋艺:
                instance = new E_KaoQiYi();
                break;
            case Events.考画画:
                instance = new E_KaoHuaHua();
                break;
            case Events.考茶艺:
                instance = new E_KaoChaYi();
                break;
            case Events.考酒艺:
                instance = new E_KaoJiuYi();
                break;
            case Events.杀手:
                instance = new E_ShaShou();
                break;
            case Events.抓捕:
                instance = new E_ZhuaBu();
                break;
            case Events.队友升级:
                instance = new E_DuiYouShengJi();
                break;
            case Events.队友装备:
                instance = new E_DuiYouZhuangBei();
                break;
            case Events.偷秘笈:
                instance = new E_TouMiJi();
                break;
            case Events.赠药:
                instance = new E_ZengYao();
                break;
            case Events.试药:
                instance = new E_ShiYao();
                break;
            case Events.同门问答:
                instance = new E_TongMenWenDa();
                break;
            case Events.队友问答:
                instance = new E_DuiYouWenDa();
                break;
            case Events.破庙:
                instance = new E_PoMiao();
                break;
            case Events.投资:
                instance = new E_TouZi();
                break;
        }

        return instance;
    }

    /// <summary>
    /// Reads the static GetPercent of the event class that matches the value, using the same case
    /// list as GetInstance; a value with no case returns 0.
    /// </summary>
    public static int GetPetcent(this Events events)
    {
        int percent = 0;
        switch (events)
        {
            case Events.切磋:
                percent = E_QieCuo.GetPercent();
                break;
            case Events.行商人:
                percent = E_XingShangRen.GetPercent();
                break;
            case Events.请求物品:
                percent = E_QingQiuWuPin.GetPercent();
                break;
            case Events.送礼:
                percent = E_LiWu.GetPercent();
                break;
            case Events.门派比试:
                percent = E_MenPaiBiShi.GetPercent();
                break;
            case Events.教训:
                percent = E_JiaoXun.GetPercent();
                break;
            case Events.抢劫:
                percent = E_QiangJie.GetPercent();
                break;
            case Events.帮忙采集:
                percent = E_BangMangCaiJi.GetPercent();
                break;
            case Events.帮忙生产:
                percent = E_BangMangShengChan.GetPercent();
                break;
            case Events.算命:
                percent = E_SuanMing.GetPercent();
                break;
            case Events.考文学:
                percent = E_KaoWenXue.GetPercent();
                break;
            case Events.考武学:
                percent = E_KaoWuXue.GetPercent();
                break;
            case Events.求助:
                percent = E_QiuZhu.GetPercent();
                break;
            case Events.草药换装备:
                percent = E_CaoYaoHuanZhuangBei.GetPercent();
                break;
            case Events.宝藏:
                percent = E_BaoZang.GetPercent();
                break;
            case Events.帮手:
                percent = E_BangShou.GetPercent();
                break;
            case Events.收材料:
                percent = E_ShouCaiLiao.GetPercent();
                break;
            case Events.劫镖1:
                percent = E_JieBiaoOne.GetPercent();
                break;
            case Events.劫镖2:
                percent = E_JieBiaoTwo.GetPercent();
                break;
            case Events.捡包袱:
                percent = E_JianBaoFu.GetPercent();
                break;
            case Events.擂台:
                percent = E_LeiTai.GetPercent();
                break;
            case Events.挑战:
                percent = E_TiaoZhan.GetPercent();
                break;
            case Events.劝诫:
                percent = E_QuanJie.GetPercent();
                break;
            case Events.矛盾:
                percent = E_MaoDun.GetPercent();
                break;
            case Events.私语:
                percent = E_SiYu.GetPercent();
                break;
            case Events.小换大:
                percent = E_XiaoHuanDa.GetPercent();
                break;
            case Events.生产道具:
                percent = E_ShengChanDaoJu.GetPercent();
                break;
            case Events.赌场:
                percent = E_DuChang.GetPercent();
                break;
            case Events.报仇:
                percent = E_BaoChou.GetPercent();
                break;
            case Events.比试轻功:
                percent = E_BiShiQingGong.GetPercent();
                break;
            case Events.寻求庇护:
                percent = E_XunQiuBiHu.GetPercent();
                break;
            case Events.欺压良民:
                percent = E_QiYaLiangMin.GetPercent();
                break;
            case Events.乞讨:
                percent = E_QiTao.GetPercent();
                break;
            case Events.疯子:
                percent = E_FengZi.GetPercent();
                break;
            case Events.考音乐:
                percent = E_KaoYinYue.GetPercent();
                break;
            case Events.考棋艺:
                percent = E_KaoQiYi.GetPercent();
                break;
            case Events.考画画:
                percent = E_KaoHuaHua.GetPercent();
                break;
            case Events.考茶艺:
                percent = E_KaoChaYi.GetPercent();
                break;
            case Events.考酒艺:
                percent = E_KaoJiuYi.GetPercent();
                break;
            case Events.杀手:
                percent = E_ShaShou.GetPercent();
                break;
            case Events.抓捕:
                percent = E_ZhuaBu.GetPercent();
                break;
            case Events.队友升级:
                percent = E_DuiYouShengJi.GetPercent();
                break;
            case Events.队友装备:
                percent = E_DuiYouZhuangBei.GetPercent();
                break;
            case Events.偷秘笈:
                percent = E_TouMiJi.GetPercent();
                break;
            case Events.赠药:
                percent = E_ZengYao.GetPercent();
                break;
            case Events.试药:
                percent = E_ShiYao.GetPercent();
                break;
            case Events.同门问答:
                percent = E_TongMenWenDa.GetPercent();
                break;
            case Events.队友问答:
                percent = E_DuiYouWenDa.GetPercent();
                break;
            case Events.破庙:
                percent = E_PoMiao.GetPercent();
                break;
            case Events.投资:
                percent = E_TouZi.GetPercent();
                break;
        }
        return percent;
    }

    /// <summary>
    /// Same mapping as ToTalkString: 男 gets the first label and every other value gets the second.
    /// </summary>
    public static string GetChengHu(this Sex sex)
    {
        if (sex.Equals(Sex.男))
            return "大侠";
        else
            return "女侠";
    }

    /// <summary>
    /// Pronoun chosen by sex; any value other than 男 gets the second pronoun.
    /// </summary>
    public static string GetTA(this Sex sex)
    {
        if (sex.Equals(Sex.男))
            return "他";
        else
            return "她";
    }

    /// <summary>
    /// Adds quantity to the row that already holds this item for this character, matched by
    /// f_juesename and f_daojuname; only when there is none does it create a row, so each character
    /// holds one stacked row per item.
    /// </summary>
    public static M_XingNang AddToXingNang(this M_GItem gItem, string juesename, int qty)
    {
        var instance = M_XingNang.FindEntity(entity => entity.f_juesename.Equals(juesename) && entity.f_daojuname.Equals(gItem.f_name));
        if (instance == null)
        {
            instance = CreateXingNang(gItem, juesename, qty);
        }
        else
        {
            instance.f_qty += qty;
        }

        return instance;
    }

    /// <summary>
    /// Always creates a new inventory row, even when a matching one exists; AddToXingNang is the
    /// path that stacks instead.
    /// </summary>
    public static M_XingNang CreateXingNang(this M_GItem gItem, string juesename, int qty)
    {
        var instance = M_XingNang.NewEntity();
        instance.f_name = ID.create().ToString();
        instance.f_daojuname = gItem.f_name;
        instance.f_juesename = juesename;
        instance.f_qty = qty;
        instance.f_type = gItem.f_type;
        instance.f_rare = gItem.f_rare;
        // The new-item flag is set only when the owner name is exactly "ZhuJue"; rows for other
        // characters keep the default value.
        if (juesename == "ZhuJue")
        {
            instance.f_isnew = true;
        }

        return instance;
    }

    /// <summary>
    /// Builds a passive-skill tooltip by putting param into a fixed sentence; 斗转星移 ignores param,
    /// and a value with no case returns an empty string.
    /// </summary>
    public static string GetDesc(this BeiDongType beiDongType, int param)
    {
        string desc = "";
        switch (beiDongType)
        {
            case BeiDongType.金钟罩:
                desc = "受到攻击时，伤害降低" + param + "点";
                break;
            case BeiDongType.纯阳无极功:
                desc = "行动结束后恢复" + param + "点体力";
                break;
            case BeiDongType.擒龙功:
                desc = "攻击造成的「脱臼」状态层数+" + param;
                break;
            case BeiDongType.化功大法:
                desc = "攻击时有" + param + "%几率化去对方1点真气";
                break;
            case BeiDongType.小无相功:
                desc = "攻击时可以穿透对方" + param + "%防御";
                break;
            case BeiDongType.北冥神功:
                desc = "受到攻击时有" + param + "%几率获得1点真气";
                break;
            case BeiDongType.吸星大法:
                desc = "攻击时有" + param + "%几率获得1点真气";
                break;
            case BeiDongType.五毒神功:
                desc = "攻击造成的「中毒」状态层数+" + param;
                break;
            case BeiDongType.玉女心经:
                desc = "当生命值低于" + param + "%时，伤害提升25%";
                break;
            case BeiDongType.乾坤大挪移:
                desc = "闪避几率增加" + param + "%";
                break;
            case BeiDongType.金雁功:
                desc = "移动范围增加" + param + "%";
                break;
            case BeiDongType.先天气功:
                desc = "力竭时有一次复活的机会，并恢复" + param + "%体力";
                break;
            case BeiDongType.枯荣禅功:
                desc = "防御会随着体力的降低而提升，最高可达" + param + "%";
                break;
            case BeiDongType.混元功:
                desc = "战斗开始时获得" + param + "点额外真气";
                break;
            case BeiDongType.紫霞神功:
                desc = "每次使用招式后攻击提升" + param + "%，最多提升3次";
                break;
            case BeiDongType.斗转星移:
                desc = "闪避后行动顺序获得提前";
                break;
            case BeiDongType.九阳神功:
                desc = "当获得增益状态时，有" + param + "%几率令层数翻倍";
                break;
            case BeiDongType.九阴真经:
                desc = "当获得减益状态时，有" + param + "%几率免疫该状态";
                break;
        }

        return desc;
    }

    /// <summary>
    /// Reverse of GetBingQiType for the six weapon classes; any other value, such as 内功, returns
    /// 拳套.
    /// </summary>
    public static ItemType GetItemType(this BingQiType bingQiType)
    {
        var itemtype = ItemType.拳套;
        switch (bingQiType)
        {
            case BingQiType.拳: itemtype = ItemType.拳套;
                break;
            case BingQiType.刀: itemtype = ItemType.刀;
                break;
            case BingQiType.剑: itemtype = ItemType.剑;
                break;
            case BingQiType.枪: itemtype = ItemType.枪;
                break;
            case BingQiType.棍: itemtype = ItemType.棍;
                break;
            case BingQiType.暗器:itemtype = ItemType.暗器;
                break;
        }

        return itemtype;
    }

    /// <summary>
    /// ColorUtility.ToHtmlStringRGB drops alpha, so the result is always "#" and six hex digits;
    /// for example (255,0,0,255) gives "#FF0000".
    /// </summary>
    public static string GetString16(this Color32 color)
    {
        return "#" + ColorUtility.ToHtmlStringRGB(color);
    }

    /// <summary>
    /// The severity chooses the pair of labels and the injury type chooses within the pair: 外伤
    /// gives the first label and any other type gives the second; an unlisted severity returns "".
    /// </summary>
    public static string ToShowString(this ShangBingChengDu chengDu,ShangBingType type)
    {
        string ret = "";
        switch (chengDu)
        {
            case ShangBingChengDu.轻伤: 
                ret = type.Equals(ShangBingType.外伤)?"擦伤":"淤阻";
                break;
            case ShangBingChengDu.重伤: 
                ret = type.Equals(ShangBingType.外伤)?"出血":"闭穴";
                break;
            case ShangBingChengDu.致命伤: 
                ret = type.Equals(ShangBingType.外伤)?"骨折":"断脉";
                break;
        }

        return ret;
    }
    /// <summary>
    /// Maps the injured body part to the attribute it affects; an unlisted part falls back to 膂力.
    /// </summary>
    public static ShuXingType GetShuXing(this ShangBingBuWei buWei)
    {
        var ret = ShuXingType.膂力;
        switch (buWei)
        {
            case ShangBingBuWei.手臂: ret = ShuXingType.膂力;
                break;
            case ShangBingBuWei.腰腹: ret = ShuXingType.根骨;
                break;
            case ShangBingBuWei.胸背: ret = ShuXingType.体魄;
                break;
            case ShangBingBuWei.腿脚: ret = ShuXingType.身法;
                break;
        }

        return ret;
    }

    /// <summary>
    /// Returns a new list in random order. It empties the caller's list while doing so, because
    /// each picked element is removed from the input.
    /// </summary>
    public static List<string> SortRandom(this List<string> a)
    {
        var b = new List<string>();
        int count = a.Count;
        while (b.Count < count)
        {
            int index = UnityEngine.Random.Range(0, a.Count);
            b.Add(a[index]);
            a.RemoveAt(index);
        }

        return b;
    }

    /// <summary>
    /// Sets a random surname from the M_Xing rows with a non-empty name, then a random given name
    /// from the M_Ming rows whose sex matches the NPC.
    /// </summary>
    public static void RandomName(this M_Npc npc)
    {
        List<M_Xing> xings = M_Xing.FindEntities((entity =>
        {
            return !string.IsNullOrEmpty(entity.f_name);
        }));
        int xingindex = UnityEngine.Random.Range(0, xings.Count);
        npc.f_xing = xings[xingindex].f_name;

        List<M_Ming> mings = M_Ming.FindEntities(entity => entity.f_sex.Equals(npc.f_sex));
        int mingindex = UnityEngine.Random.Range(0, mings.Count);
        npc.f_ming = mings[mingindex].f_name;
    }

    /// <summary>
    /// Returns a change amount to apply to f_xiayi, which this method does not change; the value
    /// lies on a -100..100 scale. The amount is a share of the distance to the bound in that
    /// direction, raised to at least min, and then capped so the result stays within ±100.
    /// </summary>
    public static int XiaYi(this M_ZhuJue zhuJue, bool isAdd, int min, float percent)
    {
        int ret = 0;
        if (isAdd)
        {
            // Gain: for f_xiayi = 40, percent 0.1 and min 1, the distance is 100 - 40 = 60, 60 *
            // 0.1 = 6, and max(1, 6) = 6, which is under the cap of 60, so it returns 6. A
            // negative f_xiayi counts as 0 in the distance, so the share is at most 100 * percent.
            ret = Mathf.Min(100 - zhuJue.f_xiayi, Mathf.Max(min, Mathf.RoundToInt((100 - Mathf.Max(0, zhuJue.f_xiayi)) * percent)));
        }
        else
        {
            // Loss: the cap is f_xiayi + 100. For f_xiayi = 40 the base is min(0, -40) + 100 = 60,
            // so percent 0.1 gives 6. For f_xiayi = -50 the base is 100 and the share is 10, which
            // is under the cap of 50. Because the cap is applied last, it wins over min when it is
            // smaller.
            ret = Mathf.Min(zhuJue.f_xiayi - -100, Mathf.Max(min, Mathf.RoundToInt((Mathf.Min(0, -zhuJue.f_xiayi) + 100) * percent)));
        }

        return ret;
    }

    /// <summary>
    /// Measure word for counting items of a type; types without a case get the same word as 玉石.
    /// </summary>
    public static string GetDanWei(this ItemType itemType)
    {
        string ret = "";
        switch (itemType)
        {
            case ItemType.丹药: ret = "颗"; break;
            case ItemType.书法: ret = "幅"; break;
            case ItemType.刀: ret = "把"; break;
            case ItemType.剑: ret = "把"; break;
            case ItemType.拳套: ret = "对"; break;
            case ItemType.暗器: ret = "把"; break;
            case ItemType.枪: ret = "把"; break;
            case ItemType.棋谱: ret = "本"; break;
            case ItemType.棍: ret = "根"; break;
            case ItemType.玉石: ret = "份"; break;
            case ItemType.琴谱: ret = "本"; break;
            case ItemType.皮毛: ret = "份"; break;
            case ItemType.矿石: ret = "份"; break;
            case ItemType.秘笈: ret = "本"; break;
            case ItemType.绘画: ret = "幅"; break;
            case ItemType.茶类: ret = "罐"; break;
            case ItemType.草药: ret = "株"; break;
            case ItemType.酒类: ret = "瓶"; break;
            case ItemType.防具: ret = "件"; break;
            default: ret = "份"; break;
        }

        return ret;
    }

    /// <summary>
    /// Copies the NPC's martial-art rows first, pointing each copy at the new name through
    /// f_juesename. Then it copies the NPC row itself and renames it, so the copy starts with the
    /// same skills as the source.
    /// </summary>
    public static M_Npc Duplicate(this M_Npc npc, string f_name)
    {
        var JSwugongs = M_JSWugong.FindEntities(entity => entity.f_juesename.Equals(npc.f_name));
        foreach (var entity in JSwugongs)
        {
            ((M_JSWugong)entity.Duplicate()).f_juesename = f_name;
        }
        // The copy's f_name is replaced right away; until then it shares the source's name.
        var instance = (M_Npc)npc.Duplicate();
        instance.f_name = f_name;
        return instance;
    }


    /// <summary>
    /// When isDeleteWugong is true, it removes the NPC's martial-art rows first, found by
    /// f_juesename, so none are left pointing at a deleted NPC; then it deletes the NPC row.
    /// </summary>
    public static void Delete(this M_Npc npc, bool isDeleteWugong)
    {
        if (isDeleteWugong)
        {
          var JSwugongs = M_JSWugong.FindEntities(entity => entity.f_juesename.Equals(npc.f_name));
          foreach (var entity in JSwugongs)
          { 
            entity.Delete();
          }
        }
        // Finds the row again by name instead of deleting npc directly, so the row deleted is the
        // table entry that has this name.
        var instance = M_Npc.FindEntity(entity => entity.f_name.Equals(npc.f_name));
    
        instance.Delete();
    }

    /// <summary>
    /// Moves stat bonuses from one piece of gear to another: it takes off the old item's four extra
    /// stats, then adds the new item's. Either argument may be null, which lets the same call equip
    /// into an empty slot or unequip.
    /// </summary>
    public static void ChangeZhuangBei(this M_Npc npc, M_XingNang oldZhuangBei, M_XingNang newZhuangBei)
    {
        if (oldZhuangBei != null)
        {
            npc.f_lvli_plus -= oldZhuangBei.f_lvli;
            npc.f_gengu_plus -= oldZhuangBei.f_gengu;
            npc.f_tipo_plus -= oldZhuangBei.f_tipo;
            npc.f_shenfa_plus -= oldZhuangBei.f_shenfa;
        }

        if (newZhuangBei != null)
        {
            npc.f_lvli_plus += newZhuangBei.f_lvli;
            npc.f_gengu_plus += newZhuangBei.f_gengu;
            npc.f_tipo_plus += newZhuangBei.f_tipo;
            npc.f_shenfa_plus += newZhuangBei.f_shenfa;
        }
    }

    /// <summary>
    /// Pay for each of the seven ranks; the lowest rank gets 0.
    /// </summary>
    public static int GetFengLu(this DiWei diWei)
    {
        return new int[]
        {
           0,200,300,500,1000,1500,3000
        }[(int)diWei];
    }

    /// <summary>
    /// Takes a 1-based level, so valid values are 1 to 5 (lv 1 gives 50); lv 0 or 6 throws. The
    /// last slot is a very large value.
    /// </summary>
    public static int GetMenPaiMaxAttr(this int lv)
    {
        return new int[]
        {
            50, 180, 400, 750, 999999
        }[lv - 1];
    }

    /// <summary>
    /// Name for a plan, looked up first by sect and then by plan; only the four sects listed have
    /// names, and any other sect or plan returns "".
    /// </summary>
    public static string GetShowName(this FangZhen fangZhen, MenPai menPai)
    {
        string ret = "";
        switch (menPai)
        {
            case MenPai.少林寺:
                switch (fangZhen)
                {
                    case FangZhen.战2凝1:
                        ret = "习武修禅";
                        break;
                    case FangZhen.生2凝1:
                        ret = "开垦农田";
                        break;
                    case FangZhen.凝2战1生1:
                        ret = "宣扬佛法";
                        break;
                    case FangZhen.战3凝1:
                        ret = "增添武僧";
                        break;
                    case FangZhen.生3凝1:
                        ret = "广招信众";
                        break;
                    case FangZhen.战2生2凝2:
                        ret = "修建佛塔";
                        break;
                    case FangZhen.扩大规模:
                        ret = "扩大规模";
                        break;
                    case FangZhen.无:
                        ret = "无为而治";
                        break;
                }

                break;
            case MenPai.武当派:
                switch (fangZhen)
                {
                    case FangZhen.战2凝1:
                        ret = "行侠江湖";
                        break;
                    case FangZhen.生2凝1:
                        ret = "种药炼丹";
                        break;
                    case FangZhen.凝2战1生1:
                        ret = "加固道观";
                        break;
                    case FangZhen.战3凝1:
                        ret = "以武会友";
                        break;
                    case FangZhen.生3凝1:
                        ret = "经营药房";
                        break;
                    case FangZhen.战2生2凝2:
                        ret = "增建宫殿";
                        break;
                    case FangZhen.扩大规模:
                        ret = "扩大规模";
                        break;
                    case FangZhen.无:
                        ret = "无为而治";
                        break;
                }
                break;
            case MenPai.丐帮:
                switch (fangZhen)
                {
                    case FangZhen.战2凝1:
                        ret = "发展污衣派";
                        break;
                    case FangZhen.生2凝1:
                        ret = "发展净衣派";
                        break;
                    case FangZhen.凝2战1生1:
                        ret = "修葺总舵";
                        break;
                    case FangZhen.战3凝1:
                        ret = "接济难民";
                        break;
                    case FangZhen.生3凝1:
                        ret = "收集美食";
                        break;
                    case FangZhen.战2生2凝2:
                        ret = "扩建古墓";
                        break;
                    case FangZhen.扩大规模:
                        ret = "扩大规模";
                        break;
                    case FangZhen.无:
                        ret = "无为而治";
                        break;
                }
                break;
            case MenPai.古墓派:
                switch (fangZhen)
                {
                    case FangZhen.战2凝1:
                        ret = "救助孤女";
                        break;
                    case FangZhen.生2凝1:
                        ret = "养蜂采蜜";
                        break;
                    case FangZhen.凝2战1生1:
                        ret = "修葺古墓";
                        break;
                    case FangZhen.战3凝1:
                        ret = "闭门苦修";
                        break;
                    case FangZhen.生3凝1:
                        ret = "经营蜂场";
                        break;
                    case FangZhen.战2生2凝2:
                        ret = "修建佛塔";
                        break;
                    case FangZhen.扩大规模:
                        ret = "扩大规模";
                        break;
                    case FangZhen.无:
                        ret = "无为而治";
                        break;
                }
                break;
        }

       
        return ret;
    }

    /// <summary>
    /// Effect summary for a plan, independent of sect; 无 and any unlisted value return "".
    /// </summary>
    public static string GetDesc(this FangZhen fangZhen)
    {
        string ret = "";
        switch (fangZhen)
        {
            case FangZhen.战2凝1:
                ret = "战斗力++，凝聚力+";
                break;
            case FangZhen.生2凝1:
                ret = "生产力++，凝聚力+";
                break;
            case FangZhen.凝2战1生1:
                ret = "战斗力+，生产力+，凝聚力++";
                break;
            case FangZhen.战3凝1:
                ret = "战斗力+++，凝聚力+";
                break;
            case FangZhen.生3凝1:
                ret = "生产力+++，凝聚力+";
                break;
            case FangZhen.战2生2凝2:
                ret = "战斗力++，生产力++，凝聚力++";
                break;
            case FangZhen.扩大规模:
                ret = "门派规模+";
                break;
        }

        return ret;
    }

    /// <summary>
    /// Gold amount for each of the seven ranks, rising from 1000 to 25000.
    /// </summary>
    public static int GetAdsGold(this DiWei diWei)
    {
        return new int[]
        {
            1000,2000,3000,6000,10000,15000,25000
        }[(int)diWei];
    }

    /// <summary>
    /// Turns a power total into a tier from 0 to 4 by checking the GetJiGouMaxGongLi thresholds
    /// (4000, 8000, 15000, 30000) from highest to lowest. Example: 9000 fails 30000 and 15000 but
    /// passes 8000, so it returns 2; anything under 4000 returns 0.
    /// </summary>
    public static int GetJiGouLv(this int gongli)
    {
        if (gongli >= GetJiGouMaxGongLi(3))
        {
            return 4;
        }
        else if (gongli >= GetJiGouMaxGongLi(2))
        {
            return 3;
        }
        else if (gongli >= GetJiGouMaxGongLi(1))
        {
            return 2;
        }
        else if (gongli >= GetJiGouMaxGongLi(0))
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Threshold table read by GetJiGouLv for indices 0 to 3; indices 4 to 6 hold 99999.
    /// </summary>
    public static int GetJiGouMaxGongLi(this int lv)
    {
        return new int[]
        {
            4000, 8000, 15000, 30000, 99999,99999,99999
        }[lv];
    }

    /// <summary>
    /// Turns a key into a decimal string: the absolute value of the hash of key.ToString() plus a
    /// fixed offset of 51379.
    /// </summary>
    public static string ToKeyString(this DBKey key)
    {
        return (Mathf.Abs(key.ToString().GetHashCode()) + 51379).ToString();
    }

    /// <summary>
    /// Groups weapon classes into four skill families: 刀 and 剑, 枪 and 棍, 暗器 alone, and every other
    /// value, including 拳, in the last group.
    /// </summary>
    public static string GetWuYi(this BingQiType bingQiType)
    {
        if (bingQiType.Equals(BingQiType.刀) || bingQiType.Equals(BingQiType.剑))
        {
            return "刀剑";
        } else if (bingQiType.Equals(BingQiType.枪) || bingQiType.Equals(BingQiType.棍))
        {
            return "枪棒";
        } else if (bingQiType.Equals(BingQiType.暗器))
        {
            return "暗器";
        }
        else
        {
            return "拳掌";
        }
    }

    /// <summary>
    /// Relationship label by closeness, with cut-offs at 100, 200 and 300 inclusive; for example,
    /// 250 gives the 200 tier and 99 gives the lowest.
    /// </summary>
    public static string GetJiaoQing(this int qinmidu)
    {
        if (qinmidu >= 300)
        {
            return "生死之交";
        }else if (qinmidu >= 200)
        {
            return "莫逆之交";
        }
        else if (qinmidu >= 100)
        {
            return "君子之交";
        }
        else
        {
            return "泛泛之交";
        }
    }

    /// <summary>
    /// Same as the two-argument overload with a null id, so a new id comes from ID.create().
    /// </summary>
    public static M_Npc createNPC(this M_NpcGongLi npcGongLi)
    {

     return  createNPC(npcGongLi, null);

    }

    /// <summary>
    /// Builds an NPC instance from a template. It copies the M_Npc row named by f_juesename and
    /// scales its attributes to f_lv. It then rebuilds the martial-art rows: one weapon art and one
    /// internal art, plus a number of other arts that grows with the attribute average, each at a
    /// level chosen from M_GWeiLi. Finally it derives the skill stats from the summed xiuwei.
    /// </summary>
    public static M_Npc createNPC(this M_NpcGongLi npcGongLi, string id)
    {
        // The template row is looked up by name and copied; the template itself is not changed.
        var m_Npc_ref = M_Npc.FindEntity(e => e.f_name.Equals(npcGongLi.f_juesename));
        var entity = (M_Npc)m_Npc_ref.Duplicate();
        // A caller may pass an existing id to rebuild that NPC under the same name; otherwise a
        // new one comes from ID.create().
        if (id == null)
        {
            id = ID.create().ToString();
        }

        entity.f_name = id;
        entity.f_lv = npcGongLi.f_lv;
        entity.f_isescape = false;
        entity.f_isteammate = false;
        entity.f_isjiaotou = false;
        entity.f_area = "";
        // Combat attributes grow with the full level: base + round(lv * per-level rate). For
        // example, base 50, rate 12.5 and lv 8 give 50 + 100 = 150.
        entity.f_lvli = entity.f_lvli_0 + Mathf.RoundToInt(entity.f_lv * entity.f_lvli_up);
        entity.f_gengu = entity.f_gengu_0 + Mathf.RoundToInt(entity.f_lv * entity.f_gengu_up);
        entity.f_tipo = entity.f_tipo_0 + Mathf.RoundToInt(entity.f_lv * entity.f_tipo_up);
        entity.f_shenfa = entity.f_shenfa_0 + Mathf.RoundToInt(entity.f_lv * entity.f_shenfa_up);
        // Production skills grow only for the levels above the template's f_lv_0, so an NPC
        // created at f_lv_0 keeps its base values.
        entity.f_wakuang = entity.f_wakuang_0 + Mathf.RoundToInt(entity.f_wakuang_up * (entity.f_lv - entity.f_lv_0));
        entity.f_caiyao = entity.f_caiyao_0 + Mathf.RoundToInt(entity.f_caiyao_up * (entity.f_lv - entity.f_lv_0));
        entity.f_dalie = entity.f_dalie_0 + Mathf.RoundToInt(entity.f_dalie_up *  (entity.f_lv - entity.f_lv_0));
        entity.f_duanzao = entity.f_duanzao_0 + Mathf.RoundToInt(entity.f_duanzao_up * (entity.f_lv - entity.f_lv_0));
        entity.f_liandan = entity.f_liandan_0 + Mathf.RoundToInt(entity.f_liandan_up * (entity.f_lv - entity.f_lv_0));
        entity.f_caifeng = entity.f_caifeng_0 +Mathf.RoundToInt(entity.f_caifeng_up * (entity.f_lv - entity.f_lv_0));
        
        // Removes every martial-art row already stored under this id. This matters when an id is
        // reused, since the rows are rebuilt below.
        var JSwugongs = M_JSWugong.FindEntities(e => e.f_juesename.Equals(entity.f_name));
        for (int i = JSwugongs.Count - 1; i >= 0; i--)
        {
            JSwugongs[i].Delete();
        }

        List<M_GNPCWuGongType> npcwugongtype = M_GNPCWuGongType.FindEntities(e =>
            e.f_type.Equals(entity.f_wugongtype));


        List<string> wugongnames = new List<string>();

        M_GWuGong wuGong = null;
        M_GWuGong neiGong = null;

        // Among the arts allowed for this NPC's f_wugongtype, it keeps one that matches its weapon
        // class and one of type 内功.
        foreach (var gWugong in npcwugongtype)
        {
            var wugong = M_GWuGong.FindEntity(e => e.f_name.Equals(gWugong.f_wugongname));
            var bingqitype = wugong.f_type;
            if (bingqitype.Equals(entity.f_bingqitype))
            {
                // Replaces the current choice only when it compares greater than the candidate, so
                // the lowest f_rare wins and ties keep the first one found.
                if (wuGong == null || wuGong.f_rare.CompareTo(wugong.f_rare) > 0)
                {
                    wuGong = wugong;
                }
            }

            bingqitype = wugong.f_type;
            if (bingqitype.Equals(BingQiType.内功))
            {
                // Uses the same lowest-rarity rule for the internal art, chosen apart from the
                // weapon art.
                if (neiGong == null || neiGong.f_rare.CompareTo(wugong.f_rare) > 0)
                {
                    neiGong = wugong;
                }
            }
        }

        if (wuGong != null)
        {
            wugongnames.Add(wuGong.f_name);

        }

        if (neiGong != null)
        {
            wugongnames.Add(neiGong.f_name);
        }

        // The remaining allowed arts, without the two already chosen, sorted by rarity from low to
        // high through the int difference of f_rare, so lower rarities are added first.
        npcwugongtype =
            M_GNPCWuGongType.FindEntities(e => e.f_type.Equals(entity.f_wugongtype) && 
                                               !wugongnames.Contains(e.f_wugongname),null,((x, y) =>
            {
                var wugongx = M_GWuGong.FindEntity(e => e.f_name.Equals(x.f_wugongname));
                var wugongy = M_GWuGong.FindEntity(e => e.f_name.Equals(y.f_wugongname));
                return (int)wugongx.f_rare - (int)wugongy.f_rare;
            }));
        // Average of the four combat attributes, rounded; it decides both how many arts the NPC
        // gets and which M_GWeiLi rows apply to it.
        var  avg = Mathf.RoundToInt((entity.f_lvli + entity.f_gengu + entity.f_tipo + entity.f_shenfa) / 4f);
        // Extra arts = min(10, 2 + floor((avg - 300) / 50)) minus those already chosen, limited to
        // how many remain. Example: avg 400 gives 2 + 2 = 4 slots, so with 2 chosen, 2 more are
        // added. avg 200 gives 2 - 2 = 0 slots, which is negative after subtracting, so the loop
        // adds none.
        int size = Mathf.Min(Mathf.Min(10, 2 + Mathf.FloorToInt((avg-300) / 50f)) - wugongnames.Count, npcwugongtype.Count);

        for (int i = 0; i < size; i++)
        {
            wugongnames.Add(npcwugongtype[i].f_wugongname);
        }

        // Reads the config rows again for the final set of names, so the loop below sees each
        // chosen art once for each matching row, in the order the query returns.
        npcwugongtype = M_GNPCWuGongType.FindEntities(e => e.f_type.Equals(entity.f_wugongtype) &&
                                            wugongnames.Contains(e.f_wugongname));
        int i1 = 0;
        foreach (var gWugong in npcwugongtype)
        {
            var wuGong1 = M_GWuGong.FindEntity(e => e.f_name.Equals(gWugong.f_wugongname));
            // Level rows of the same rarity whose f_npcshuxing does not exceed avg, sorted by f_lv
            // from high to low, so weis[0] is the highest level this NPC qualifies for.
            List<M_GWeiLi> weis = M_GWeiLi.FindEntities(e =>
                    e.f_rare.Equals(wuGong1.f_rare) && !(e.f_npcshuxing.CompareTo(avg) > 0),
                null, (x, y) => y.f_lv - x.f_lv);

            // An art is learned at the best qualifying level, and the f_npcxiuwei of every
            // qualifying row, not only the top one, is added to the running total i1.
            if (weis.Count > 0)
            {
                var JSWugong = M_JSWugong.NewEntity();

                JSWugong.f_name = ID.create().ToString();
                JSWugong.f_juesename = entity.f_name;
                JSWugong.f_currentexp = 0;
                JSWugong.f_currentlv = weis[0].f_lv;
                JSWugong.f_wugongname = gWugong.f_wugongname;
                JSWugong.f_maxexp = 100;
                JSWugong.f_maxlv = 9;
                JSWugong.f_wugongtype = wuGong1.f_type;
                JSWugong.f_liansuo_mp = wuGong1.f_liansuo_mp;
                JSWugong.f_liansuo_fg1 = wuGong1.f_liansuo_fg1;
                JSWugong.f_liansuo_fg2 = wuGong1.f_liansuo_fg2;


                // Sums over all qualifying rows, so an art whose rarity has more rows under avg
                // adds more xiuwei.
                foreach (var t in weis)
                {
                    i1 += t.f_npcxiuwei;
                }
            }
            else
            {
                // When no level qualifies, only the chosen weapon or internal art is still given,
                // at level 0; any other art is left out entirely.
                if ((wuGong != null && wuGong1.f_name.Equals(wuGong.f_name)) || (neiGong != null && wuGong1.f_name.Equals(neiGong.f_name)))
                {
                    var JSWugong = M_JSWugong.NewEntity();

                    JSWugong.f_name = ID.create().ToString();
                    JSWugong.f_juesename = entity.f_name;
                    JSWugong.f_currentexp = 0;
                    JSWugong.f_currentlv = 0;
                    JSWugong.f_wugongname = gWugong.f_wugongname;
                    JSWugong.f_maxexp = 100;
                    JSWugong.f_maxlv = 9;
                    JSWugong.f_wugongtype = wuGong1.f_type;
                    JSWugong.f_liansuo_mp = wuGong1.f_liansuo_mp;
                    JSWugong.f_liansuo_fg1 = wuGong1.f_liansuo_fg1;
                    JSWugong.f_liansuo_fg2 = wuGong1.f_liansuo_fg2;
                }
            }
          

        }
    
      
        

        // xiuwei and internal skill both become the total capped at 100.
        entity.f_xiuwei = Mathf.Min(100, i1);
        entity.f_neigong = Mathf.Min(100, i1);
        // Each of the four weapon skills first gets a third of the total, using integer division
        // before rounding (for example, i1 = 150 gives 50); the switch below then raises the skill
        // for the NPC's own weapon to min(100, i1).
        entity.f_quanzhang = Mathf.RoundToInt(i1 / 3);
        entity.f_daojian = Mathf.RoundToInt(i1 / 3);
        entity.f_qiangbang = Mathf.RoundToInt(i1 / 3);
        entity.f_anqi = Mathf.RoundToInt(i1 / 3);
        // Only the skill for the NPC's weapon class gets the full value; a weapon class with no
        // case keeps the thirds.
        switch (entity.f_bingqitype)
        {
            case BingQiType.拳: entity.f_quanzhang = Mathf.Min(100, i1);
                break;
            case BingQiType.刀: entity.f_daojian = Mathf.Min(100, i1);
                break;
            case BingQiType.剑: entity.f_daojian = Mathf.Min(100, i1);
                break;
            case BingQiType.枪: entity.f_qiangbang = Mathf.Min(100, i1);
                break;
            case BingQiType.棍: entity.f_qiangbang = Mathf.Min(100, i1);
                break;
            case BingQiType.暗器: entity.f_anqi = Mathf.Min(100, i1);
                break;
        }
        
        // GongLi.Count runs last, after every attribute, skill and martial-art row for the entity
        // is in place.
        GongLi.Count(entity);
        return entity;
    }

}
