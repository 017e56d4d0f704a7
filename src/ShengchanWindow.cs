/*
 * Runs the production window for the three ShengChanType crafts. init labels the window and builds
 * one category tab per item group. onToggle lists the learned recipes for the chosen tab, and
 * clicking a recipe calls xuanzetuzhi, which shows its details and stores it in _currentPeiFang.
 * shengchan then uses that stored recipe to roll an outcome, consume the materials, add the
 * product to the ZhuJue bag and raise the skill. Every level check goes through getCurrentlv,
 * which caps the combined team level by the main character's own skill level.
 */
using BansheeGz.BGDatabase;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class ShengchanWindow : MonoBehaviour
{
    /// <summary>
    /// Outcome tiers of one production roll. shengchan picks a tier and passes it on, and it scales
    /// quantities, the main stat, the number of extra stats and RandomRange's bias.
    /// </summary>
    private enum ShengChanResultType
    {
        普通,
        成功,
        大成功
    }
    public Transform itemnode;
    public Item itemPrefabs;
    public GameObject detailnode;
    public Text titlelabel;
    public Text namelabel;
    public Text needlvlabel;
    public Text currentlvlabel;
    public Text buttonlabel;
    public Item chengpin;
    public Item cailiao1;
    public Item cailiao2;
    public Text buttonLabel;
    public Text desclabel;
    public ToggleButton toggleButton;
    public Button shengchanButton;
    public ScrollRect scroll;

    /// <summary>
    /// Set once in init. It decides the tab set, the recipe filter in onToggle and which skill
    /// getCurrentlv and the level label read.
    /// </summary>
    private ShengChanType _type;
    /// <summary>
    /// Recipe last selected in xuanzetuzhi; shengchan reads it, so a recipe must be selected before
    /// production runs.
    /// </summary>
    private M_PeiFang _currentPeiFang;

    public void init(ShengChanType type)
    {
        // The type name fills the title, the cost hint and the button caption.
        titlelabel.text = type.ToString();
        desclabel.text = type.ToString()+ "将消耗 1 点行动力。";
        buttonlabel.text = "开始" + type.ToString();
        this._type = type;
        switch (type)
        {
            // 锻造 gets four tabs, made by cloning the first button and re-initialising each clone
            // with index 1 to 3; the other crafts use the single existing button with index 0.
            case ShengChanType.锻造:
                {
                    toggleButton.init(0, "拳套");
                    Instantiate(toggleButton, toggleButton.transform.parent).init(1, "刀剑");
                    Instantiate(toggleButton, toggleButton.transform.parent).init(2, "枪棒");
                    Instantiate(toggleButton, toggleButton.transform.parent).init(3, "暗器");
                    break;
                }
            case ShengChanType.裁缝:
                {
                    toggleButton.init(0, "防具");
                    break;
                }
            case ShengChanType.炼丹:
                {
                    toggleButton.init(0, "丹药");
                    break;
                }
        }
        // Turned on only after all clones exist, so the first tab starts selected.
        toggleButton.isOn = true;
    }

    /// <summary>
    /// Rebuilds the recipe list for tab index under the current craft, and hides the detail panel
    /// until a recipe is picked again.
    /// </summary>
    public void onToggle(int index)
    {
        itemnode.removeAllChildren();
        detailnode.SetActive(false);
        List<M_PeiFang> peiFangs = null;
        switch (_type)
        {
            case ShengChanType.锻造:
                {
                    if (index == 0)
                    {
                        // Only learned recipes are listed. For 锻造, index 1 and 2 each cover two
                        // item types, and any index above 2 falls to 暗器.
                        peiFangs = M_PeiFang.FindEntities(entity => entity.f_chanwutype.Equals(ItemType.拳套) && entity.f_islearned);
                    }
                    else if (index == 1)
                    {
                        peiFangs = M_PeiFang.FindEntities(entity => (entity.f_chanwutype.Equals(ItemType.刀) || entity.f_chanwutype.Equals(ItemType.剑))  && entity.f_islearned);
                    }
                    else if (index == 2)
                    {
                        peiFangs = M_PeiFang.FindEntities(entity => (entity.f_chanwutype.Equals(ItemType.枪) || entity.f_chanwutype.Equals(ItemType.棍)) && entity.f_islearned);
                    }
                    else
                    {
                        peiFangs = M_PeiFang.FindEntities(entity => entity.f_chanwutype.Equals(ItemType.暗器) && entity.f_islearned);
                    }
                    break;
                }
            case ShengChanType.裁缝:
                {
                    peiFangs = M_PeiFang.FindEntities(entity => entity.f_chanwutype.Equals(ItemType.防具) && entity.f_islearned);
                    break;
                }
            case ShengChanType.炼丹:
                {
                    peiFangs = M_PeiFang.FindEntities(entity => entity.f_chanwutype.Equals(ItemType.丹药) && entity.f_islearned);
                    break;
                }
        }
        // Sorts by rarity, highest first, then by item type in ascending order. For example,
        // rarities 3 and 1 give y - x = -2, so the rarity-3 recipe comes first.
        peiFangs.Sort((x,y)=> {
            if (!x.f_chanwurare.Equals(y.f_chanwurare))
                return y.f_chanwurare - x.f_chanwurare;
            else
                return x.f_chanwutype - y.f_chanwutype;
        });
        // Each entry is shown at 0.8 scale and is bound to xuanzetuzhi with its recipe. Its
        // ScrollItem gets the shared scroll view.
        for (var i = 0; i < peiFangs.Count; i++)
        {
            var item = Instantiate(itemPrefabs,itemnode);
            item.init(peiFangs[i]);
            item.transform.localScale = new Vector3(0.8f,0.8f,1f);
            item.setClickFuntion("xuanzetuzhi", peiFangs[i]);
            item.GetComponent<ScrollItem>().scroll = scroll;
        }
    }

    public void close()
    {
        this.gameObject.SetActive(false);
        DestroyImmediate(this.gameObject);
    }

    /// <summary>
    /// Fills the detail panel for peiFang and enables the production button only when three checks
    /// pass: the team level meets f_needlv, material 1 is sufficient and material 2, if present, is
    /// sufficient.
    /// </summary>
    public void xuanzetuzhi(M_PeiFang peiFang)
    {
        this._currentPeiFang = peiFang;
        detailnode.SetActive(true);
        var gItem = M_GItem.FindEntity(entity => entity.f_name.Equals(peiFang.f_chanwuname));
        namelabel.text = gItem.f_chnname;
        namelabel.color = peiFang.f_chanwurare.getRareTextColor();
        needlvlabel.text = "需要" + _type.ToString() + "等级：" + peiFang.f_needlv.ToString() + "级";
        // The capped team level from getCurrentlv is compared with the recipe's required level;
        // when it is short, the label turns red.
        var currentlv = getCurrentlv();
        currentlvlabel.text = "队伍累计等级：" + currentlv + "级";
        var allTrue = true;
        if (currentlv < peiFang.f_needlv)
        {
            allTrue = false;
            currentlvlabel.color = new Color32(160, 55, 58, 255);
        }
        else
        {
            currentlvlabel.color = new Color32(50, 50, 50, 255);
        }
        chengpin.init(gItem, peiFang.f_chanwuqty.ToString());
        chengpin.setClickFuntion("showchengpin", peiFang);
        var aCailiao = M_GItem.FindEntity(entity => entity.f_name.Equals(peiFang.f_cailiao1));
        // Counts only the first ZhuJue bag entry of the material; having none counts as zero.
        var xingnangEntities = M_XingNang.FindEntities(entity => entity.f_daojuname.Equals(peiFang.f_cailiao1) && entity.f_juesename.Equals("ZhuJue"));
        int cailiao1qty = 0;
        if (xingnangEntities.Count > 0)
        {
            cailiao1qty = xingnangEntities[0].f_qty;
        }
        var cailiao1qtyString = cailiao1qty + "/" + peiFang.f_cailiao1qty;
        if (cailiao1qty < peiFang.f_cailiao1qty)
        {
            allTrue = false;
            // A short count is shown red through rich-text markup, for example 1/3 with the 1 in
            // red.
            cailiao1qtyString = "<color=#FF0000>" + cailiao1qty + "</color>/" + peiFang.f_cailiao1qty;
        }
        cailiao1.init(aCailiao, cailiao1qtyString);
        cailiao1.setClickFuntion("showcailiao", aCailiao);
        // A null or empty second material means the recipe needs only one, so its slot is cleared.
        if (peiFang.f_cailiao2 != null && !peiFang.f_cailiao2.Equals(""))
        {
            var bCailiao = M_GItem.FindEntity(entity => entity.f_name.Equals(peiFang.f_cailiao2));
            var xingnangEntities2 = M_XingNang.FindEntities(entity => entity.f_daojuname.Equals(peiFang.f_cailiao2) && entity.f_juesename.Equals("ZhuJue"));
            int cailiao2qty = 0;
            if (xingnangEntities2.Count > 0)
            {
                cailiao2qty = xingnangEntities2[0].f_qty;
            }
            var cailiao2qtyString = cailiao2qty + "/" + peiFang.f_cailiao2qty;
            if (cailiao2qty < peiFang.f_cailiao2qty)
            {
                allTrue = false;
                cailiao2qtyString = "<color=#FF0000>" + cailiao2qty + "</color>/" + peiFang.f_cailiao2qty;
            }
            cailiao2.init(bCailiao, cailiao2qtyString);
            cailiao2.setClickFuntion("showcailiao", bCailiao);
        }
        else
        {
            cailiao2.showNothing();
        }
        // This flag is the only gate on shengchan, which itself does not re-check levels or
        // materials.
        shengchanButton.interactable = allTrue;
    }

    /// <summary>
    /// Performs one production of _currentPeiFang. It rolls the tier, and when the main character
    /// has action points it deducts materials, adds the product, spends one action point, adds
    /// skill experience, saves and refreshes the details.
    /// </summary>
    public void shengchan()
    {
        var mainCharacter = M_ZhuJue.GetEntity(0);
        var AllCurrentLv = getCurrentlv();
        var resutlType = ShengChanResultType.普通;
        GameResult.Begin();

        // Random.Range with int bounds yields 0 to 99. The roll is made before the action point
        // check.
        float randomLv = UnityEngine.Random.Range(0, 100);
        // chenggongLv is the cut-off for 大成功 and dachengLv the cut-off for 成功; both rise with team
        // level. At team level 22 the cut-offs are 32 and 81, so a roll of 10 gives 大成功, 50 gives
        // 成功 and 90 gives 普通.
        int chenggongLv = 20;
        int dachengLv = 60;
        if (AllCurrentLv > 24)
        {
            chenggongLv = 40;
            dachengLv = 95;
        }
        else if (AllCurrentLv > 20)
        {
            chenggongLv = 32;
            dachengLv = 81;
        }
        else if (AllCurrentLv > 12)
        {
            chenggongLv = 25;
            dachengLv = 70;
        }
        if (randomLv < chenggongLv)
        {
            resutlType = ShengChanResultType.大成功;
            GameResult.Append("天工造物！！", ResultType.GOOD);
            SE.OK2.Play();
        }
        else if (randomLv < dachengLv)
        {
            resutlType = ShengChanResultType.成功;
            GameResult.Append("鬼斧神工！", ResultType.GOOD);
            SE.OK1.Play();
        }
        if (mainCharacter.f_xingdongli > 0)
        {
            var targetPItem = M_GItem.FindEntity(entity => entity.f_name.Equals(_currentPeiFang.f_chanwuname));
            var aCailiao = M_GItem.FindEntity(entity => entity.f_name.Equals(_currentPeiFang.f_cailiao1));
            var xingnangEntities = M_XingNang.FindEntity(entity => entity.f_daojuname.Equals(_currentPeiFang.f_cailiao1) && entity.f_juesename.Equals("ZhuJue"));
            // Materials are deducted before the product is made. FindEntity expects the bag entry
            // to exist, which the button gate in xuanzetuzhi ensures.
            xingnangEntities.f_qty -= _currentPeiFang.f_cailiao1qty;//扣除材料1
            if (_currentPeiFang.f_cailiao2 != null && !_currentPeiFang.f_cailiao2.Equals(""))
            {
                var bCailiao = M_GItem.FindEntity(entity => entity.f_name.Equals(_currentPeiFang.f_cailiao2));
                var xingnangEntities2 = M_XingNang.FindEntity(entity => entity.f_daojuname.Equals(_currentPeiFang.f_cailiao2) && entity.f_juesename.Equals("ZhuJue"));
                xingnangEntities2.f_qty -= _currentPeiFang.f_cailiao2qty;
            }

            // Pills stack in the bag and get extra quantity on success; every other product
            // becomes a new, separate entity with rolled stats.
            if (_currentPeiFang.f_chanwutype.Equals(ItemType.丹药))
            {
                var xingnangEntities1 = M_XingNang.FindEntities(entity => entity.f_daojuname.Equals(_currentPeiFang.f_chanwuname) && entity.f_juesename.Equals("ZhuJue"));
                int xingnangqty = _currentPeiFang.f_chanwuqty;
                if (resutlType.Equals(ShengChanResultType.成功))
                {
                    // Bonus is half the base quantity, scaled by min(24, team level)/24, and is at
                    // least 1. With base 4 at level 24 the bonus is 2, giving 6; 大成功 adds the full
                    // base, at least 2, giving 8.
                    xingnangqty = xingnangqty + Mathf.Max(1, Mathf.RoundToInt(xingnangqty * 0.5f * Mathf.Min(24, AllCurrentLv) / 24));
                }
                else if (resutlType.Equals(ShengChanResultType.大成功))
                {
                    xingnangqty = xingnangqty + Mathf.Max(2, Mathf.RoundToInt(xingnangqty * 1f * Mathf.Min(24, AllCurrentLv) / 24));
                }


                // Adds to the first existing stack of the same pill, otherwise creates a new entry
                // flagged as new.
                if (xingnangEntities1.Count > 0)
                {//叠加在之前同名物品上
                    xingnangEntities1[0].f_qty = xingnangEntities1[0].f_qty + xingnangqty;
                    MuBiaoPage.ShengChanItem(xingnangEntities1[0]);
                }
                else
                {//拉新
                    var xingnangddd = M_XingNang.NewEntity();
                    xingnangddd.f_juesename = "ZhuJue";
                    xingnangddd.f_daojuname = _currentPeiFang.f_chanwuname;
                    xingnangddd.f_qty = xingnangqty;
                    xingnangddd.f_type = _currentPeiFang.f_chanwutype;
                    xingnangddd.f_rare = _currentPeiFang.f_chanwurare;
                    xingnangddd.f_isnew = true;
                    MuBiaoPage.ShengChanItem(xingnangddd);
                }
                // The count suffix appears only when more than one was produced.
                GameResult.Append("获得了「" + targetPItem.f_chnname + ((xingnangqty > 1) ? "」×" + xingnangqty + "" : "」"), ResultType.GOOD);
            }
            else
            {
                //新建xingnang表
                var xingnangEntity = M_XingNang.NewEntity();
                xingnangEntity.f_juesename = "ZhuJue";
                // Each crafted piece gets its own generated ID for its name and equipment ID, so
                // identical recipes never merge.
                xingnangEntity.f_name = ID.create().ToString();
                xingnangEntity.f_daojuname = _currentPeiFang.f_chanwuname;
                xingnangEntity.f_qty = _currentPeiFang.f_chanwuqty;
                xingnangEntity.f_type = _currentPeiFang.f_chanwutype;
                xingnangEntity.f_rare = _currentPeiFang.f_chanwurare;
                xingnangEntity.f_zhuangbeiid = ID.create();
                //赋值
                xingnangEntity.f_zhushuxing = RandomRange(_currentPeiFang.f_zhushuxingmin, _currentPeiFang.f_zhushuxingmax + 1, resutlType);
                if (resutlType.Equals(ShengChanResultType.成功))
                {
                    // The main stat gains 7.5% on 成功 or 15% on 大成功, scaled by min(24, level)/24.
                    // For example, 40 under 大成功 at level 24 gains 6, giving 46.
                    xingnangEntity.f_zhushuxing = xingnangEntity.f_zhushuxing + Mathf.RoundToInt(xingnangEntity.f_zhushuxing * 0.075f * Mathf.Min(24, AllCurrentLv) / 24);
                }
                else if (resutlType.Equals(ShengChanResultType.大成功))
                {
                    xingnangEntity.f_zhushuxing = xingnangEntity.f_zhushuxing + Mathf.RoundToInt(xingnangEntity.f_zhushuxing * 0.15f * Mathf.Min(24, AllCurrentLv) / 24);
                }
                int fujiaCount = 0;
                // Pool of extra stats still free to roll. Each stat fixed by the recipe is rolled
                // at once, removed from the pool and counted in fujiaCount.
                List<string> allValueList = new List<string>() { "lvli", "gengu", "tipo", "shenfa" };
                if (_currentPeiFang.f_guding_lv)
                {
                    xingnangEntity.f_lvli = RandomRange(_currentPeiFang.f_fujiavaluemin, _currentPeiFang.f_fujiavaluemax + 1, resutlType);
                    allValueList.Remove("lvli");
                    fujiaCount++;
                }
                if (_currentPeiFang.f_guding_gengu)
                {
                    xingnangEntity.f_gengu = RandomRange(_currentPeiFang.f_fujiavaluemin, _currentPeiFang.f_fujiavaluemax + 1, resutlType);
                    allValueList.Remove("gengu");
                    fujiaCount++;
                }
                if (_currentPeiFang.f_guding_tipo)
                {
                    xingnangEntity.f_tipo = RandomRange(_currentPeiFang.f_fujiavaluemin, _currentPeiFang.f_fujiavaluemax + 1, resutlType);
                    allValueList.Remove("tipo");
                    fujiaCount++;
                }
                if (_currentPeiFang.f_guding_shenfa)
                {
                    xingnangEntity.f_shenfa = RandomRange(_currentPeiFang.f_fujiavaluemin, _currentPeiFang.f_fujiavaluemax + 1, resutlType);
                    allValueList.Remove("shenfa");
                    fujiaCount++;

                }
                // The extra stat count is rolled in [f_fujiaqtymin, f_fujiaqtymax]. 成功 forces the
                // max and 大成功 forces max+1; fixed stats count toward it, so only the remainder is
                // picked at random.
                int randomFujiaCount = UnityEngine.Random.Range(_currentPeiFang.f_fujiaqtymin, _currentPeiFang.f_fujiaqtymax + 1);
                if (resutlType.Equals(ShengChanResultType.成功))
                {
                    randomFujiaCount = _currentPeiFang.f_fujiaqtymax;
                }
                else if (resutlType.Equals(ShengChanResultType.大成功))
                {
                    randomFujiaCount = _currentPeiFang.f_fujiaqtymax + 1;
                }
                randomFujiaCount = randomFujiaCount - fujiaCount;
                if (randomFujiaCount > 0)
                {
                    // Picks distinct stats from the pool without repeats, and stops early once the
                    // pool is empty. For example, max 2 under 大成功 with one fixed stat picks 2 of
                    // the 3 remaining.
                    for (var index1 = 0; index1 < randomFujiaCount && allValueList.Count > 0; index1++)
                    {
                        int randomIndex = UnityEngine.Random.Range(0, allValueList.Count);
                        if (allValueList[randomIndex].Equals("lvli"))
                        {
                            xingnangEntity.f_lvli = RandomRange(_currentPeiFang.f_fujiavaluemin, _currentPeiFang.f_fujiavaluemax + 1, resutlType);
                        }
                        else if (allValueList[randomIndex].Equals("gengu"))
                        {
                            xingnangEntity.f_gengu = RandomRange(_currentPeiFang.f_fujiavaluemin, _currentPeiFang.f_fujiavaluemax + 1, resutlType);

                        }
                        else if (allValueList[randomIndex].Equals("tipo"))
                        {
                            xingnangEntity.f_tipo = RandomRange(_currentPeiFang.f_fujiavaluemin, _currentPeiFang.f_fujiavaluemax + 1, resutlType);
                        }
                        else if (allValueList[randomIndex].Equals("shenfa"))
                        {
                            xingnangEntity.f_shenfa = RandomRange(_currentPeiFang.f_fujiavaluemin, _currentPeiFang.f_fujiavaluemax + 1, resutlType);
                        }
                        allValueList.RemoveAt(randomIndex);
                    }
                }
                // Sub-stat bonus of 25% or 50% scaled by min(24, level)/24 is applied to all four
                // stats, so a stat still at zero stays zero.
                if (resutlType.Equals(ShengChanResultType.成功))
                {//额外增加0.25*满级值*Min(24,level)/24  的属性
                    xingnangEntity.f_lvli += Mathf.RoundToInt(xingnangEntity.f_lvli * 0.25f * Mathf.Min(24, AllCurrentLv) / 24);
                    xingnangEntity.f_gengu += Mathf.RoundToInt(xingnangEntity.f_gengu * 0.25f * Mathf.Min(24, AllCurrentLv) / 24);
                    xingnangEntity.f_tipo += Mathf.RoundToInt(xingnangEntity.f_tipo * 0.25f * Mathf.Min(24, AllCurrentLv) / 24);
                    xingnangEntity.f_shenfa += Mathf.RoundToInt(xingnangEntity.f_shenfa * 0.25f * Mathf.Min(24, AllCurrentLv) / 24);
                }
                else if (resutlType.Equals(ShengChanResultType.大成功))
                {//额外增加0.5*满级值*Min(24,level)/24  的属性
                    xingnangEntity.f_lvli += Mathf.RoundToInt(xingnangEntity.f_lvli * 0.5f * Mathf.Min(24, AllCurrentLv) / 24);
                    xingnangEntity.f_gengu += Mathf.RoundToInt(xingnangEntity.f_gengu * 0.5f * Mathf.Min(24, AllCurrentLv) / 24);
                    xingnangEntity.f_tipo += Mathf.RoundToInt(xingnangEntity.f_tipo * 0.5f * Mathf.Min(24, AllCurrentLv) / 24);
                    xingnangEntity.f_shenfa += Mathf.RoundToInt(xingnangEntity.f_shenfa * 0.5f * Mathf.Min(24, AllCurrentLv) / 24);
                }
                GameResult.Append("获得了「" + targetPItem.f_chnname + "」", ResultType.GOOD);
                xingnangEntity.f_isnew = true;
                // The new item is passed to both MuBiaoPage hooks, while pills are passed only to
                // ShengChanItem.
                MuBiaoPage.GetItem(xingnangEntity);
                MuBiaoPage.ShengChanItem(xingnangEntity);
            }
            mainCharacter.f_xingdongli--;//行动力-1
            // Level-up message table indexed by the new skill level. It matches the cap table in
            // getCurrentlv, and since skills stop at 5, index 5 is the highest used.
            int[] shengchanlvs = new int[] { 2, 5, 8, 12, 16, 20 };
            // Experience goes by product type: 丹药 to 炼丹, 防具 to 裁缝, everything else to 锻造.
            if (targetPItem.f_type.Equals(ItemType.丹药))
            {
                mainCharacter.f_liandan_exp += 1;
                //升级
                if (mainCharacter.f_liandan < 5 && mainCharacter.f_liandan_exp >= mainCharacter.f_liandan.GetShengChanExp())
                {
                    // Leftover experience carries over after the threshold is subtracted, and only
                    // one level can be gained per production.
                    mainCharacter.f_liandan_exp -= mainCharacter.f_liandan.GetShengChanExp();
                    mainCharacter.f_liandan++;
                    GameResult.Append("炼丹技能等级上升到了" + mainCharacter.f_liandan + "级", ResultType.GOOD);
                    GameResult.Append("队伍累计等级上限上升到了" + shengchanlvs[mainCharacter.f_liandan] + "级", ResultType.GOOD);
                }
                DS.setEvent(DS_Event.liandan);
            }
            else if (targetPItem.f_type.Equals(ItemType.防具))
            {
                mainCharacter.f_caifeng_exp += 1;
                //升级
                if (mainCharacter.f_caifeng < 5 && mainCharacter.f_caifeng_exp >= mainCharacter.f_caifeng.GetShengChanExp())
                {
                    mainCharacter.f_caifeng_exp -= mainCharacter.f_caifeng.GetShengChanExp();
                    mainCharacter.f_caifeng++;
                    GameResult.Append("裁缝技能等级上升到了" + mainCharacter.f_caifeng + "级", ResultType.GOOD);
                    GameResult.Append("队伍累计等级上限上升到了" + shengchanlvs[mainCharacter.f_caifeng] + "级", ResultType.GOOD);
                }
                DS.setEvent(DS_Event.caifeng);
            }
            else
            {
                mainCharacter.f_duanzao_exp += 1;
                //升级
                if (mainCharacter.f_duanzao < 5 && mainCharacter.f_duanzao_exp >= mainCharacter.f_duanzao.GetShengChanExp())
                {
                    mainCharacter.f_duanzao_exp -= mainCharacter.f_duanzao.GetShengChanExp();
                    mainCharacter.f_duanzao++;
                    GameResult.Append("锻造技能等级上升到了" + mainCharacter.f_duanzao + "级", ResultType.GOOD);
                    GameResult.Append("队伍累计等级上限上升到了" + shengchanlvs[mainCharacter.f_duanzao] + "级", ResultType.GOOD);
                }
                DS.setEvent(DS_Event.duanzao);
            }
            // Save follows all bag and character changes, and re-running xuanzetuzhi refreshes the
            // material counts and the button state for a possible next run.
            DB.Save();
            Top.UpdateTop();
            xuanzetuzhi(_currentPeiFang);
            GameQuest.ReceiveMsg(new QuestMsg("生产"));
        }
        else
        {
            GameResult.Begin();
            GameResult.Append("行动力不足", ResultType.BAD);
        }
    }

    /// <summary>
    /// Returns an int in [Min, Max-1]. 普通 is uniform, while the success tiers start partway up the
    /// span. For Min 10, Max 21, 成功 gives 15 to 20 and 大成功 gives 18 to 20.
    /// </summary>
    private int RandomRange(int Min, int Max, ShengChanResultType resultType)
    {
        switch (resultType)
        {
            case ShengChanResultType.成功: //成功
                {
                    return Min + Mathf.RoundToInt(UnityEngine.Random.Range(0.5f, 1f) * (Max - 1 - Min));
                }
            case ShengChanResultType.大成功: //大成功
                {
                    return Min + Mathf.RoundToInt(UnityEngine.Random.Range(0.75f, 1f) * (Max - 1 - Min));
                }
            default:
                {
                    return UnityEngine.Random.Range(Min, Max);
                }
        }
    }

    /// <summary>
    /// Sums the main character's skill for _type with that skill of every teammate NPC, then caps
    /// the total at levels[main skill]. For example, main 锻造 2 gives cap 8, so teammates with 3 and
    /// 4 make a sum of 9, capped to 8.
    /// </summary>
    private int getCurrentlv()
    {
        var mainCharacter = M_ZhuJue.GetEntity(0);
        // Indexed by the main character's skill level, so that level must be between 0 and 5.
        var levels = new int[] { 2, 5, 8, 12, 16, 20 };
        var npcEntities = M_Npc.FindEntities(entity => entity.f_isteammate);
        int AllCurrentLv = 0; //历练总和
        int reqireLv = 0;
        switch (_type)
        {
            case ShengChanType.锻造:
                AllCurrentLv = mainCharacter.f_duanzao;
                reqireLv = levels[mainCharacter.f_duanzao];
                for (var index = 0; index < npcEntities.Count; index++)
                {
                    AllCurrentLv = AllCurrentLv + npcEntities[index].f_duanzao;
                }
                if (AllCurrentLv > reqireLv) AllCurrentLv = reqireLv;//等级不超最大要求
                break;
            case ShengChanType.裁缝:
                AllCurrentLv = mainCharacter.f_caifeng;
                reqireLv = levels[mainCharacter.f_caifeng];
                for (var index = 0; index < npcEntities.Count; index++)
                {
                    AllCurrentLv = AllCurrentLv + npcEntities[index].f_caifeng;
                }
                if (AllCurrentLv > reqireLv) AllCurrentLv = reqireLv;//等级不超最大要求
                break;
            case ShengChanType.炼丹:
                AllCurrentLv = mainCharacter.f_liandan;
                reqireLv = levels[mainCharacter.f_liandan];
                for (var index = 0; index < npcEntities.Count; index++)
                {
                    AllCurrentLv = AllCurrentLv + npcEntities[index].f_liandan;
                }
                if (AllCurrentLv > reqireLv) AllCurrentLv = reqireLv;//等级不超最大要求
                break;
        }
        return AllCurrentLv;
    }

    /// <summary>
    /// Opens the item detail window for a material of the selected recipe.
    /// </summary>
    public void showcailiao(M_GItem cailiao)
    {
        var itemDetailWindow = GameWindow.ShowItemDetailWindow();
        itemDetailWindow.init(cailiao);
    }

    /// <summary>
    /// Opens the item detail window for the recipe's product.
    /// </summary>
    public void showchengpin(M_PeiFang peiFang)
    {
        GameWindow.ShowItemDetailWindow().init(peiFang);
    }
}
