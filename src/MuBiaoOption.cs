/*
 * Shows one goal (M_MuBiao) with its reward, a progress bar and a claim button, and grants the
 * reward when it is claimed. Gold and material rewards apply at once. nextMuBiao then marks the
 * goal finished, loads the next level of the same type into this same row, and saves. A title
 * reward instead draws three candidate titles, opens a dialogue, and waits for the static
 * SelectChengHao to be called with the chosen index. The row is kept in a static field so that
 * callback can reach it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MuBiaoOption : MonoBehaviour
{
    public Text title;
    public Text reward;
    public RectTransform bar;
    public Text progress;
    public Text noComplete;

    public GameObject getButton;

    M_MuBiao _MuBiao;
    /// <summary>
    /// Candidate titles in the order they are offered as chenghao1 to chenghao3, so a selection
    /// index of 0 to 2 maps directly into this list.
    /// </summary>
    List<M_ChengHao> _ChengHaos;

    public void init(M_MuBiao muBiao)
    {
        _MuBiao = muBiao;

        //显示目标名称
        title.text = muBiao.f_desc;

        //显示奖励
        if (muBiao.f_MuBiaoRewardType.Equals(MuBiaoRewardType.银两))
        {
            reward.text = (muBiao.f_rewardvalue.ToGoldString()).NoSpace();
        }
        else if (muBiao.f_MuBiaoRewardType.Equals(MuBiaoRewardType.材料))
        {
            //查询该材料的信息
            M_GItem item = M_GItem.FindEntity((M_GItem entity) =>
            {
                return entity.f_name.Equals(muBiao.f_rewardparam);
            });
            reward.text = item.f_chnname + "×" + muBiao.f_rewardvalue;
        }
        else if (muBiao.f_MuBiaoRewardType.Equals(MuBiaoRewardType.称号))
        {
            reward.text = ((ChengHaoRare)muBiao.f_rewardvalue).ToString() + "称号";
        }

        /*进度条*/
        int close = muBiao.f_value;
        if (muBiao.f_value > muBiao.f_qty)
        {
            close = muBiao.f_qty;
        }
        float scale = close / (float)muBiao.f_qty;
        bar.sizeDelta = new Vector2(scale * 1090, bar.sizeDelta.y);
        progress.text = close + "/" + muBiao.f_qty;

        //显示是否达成目标
        noComplete.gameObject.SetActive(!muBiao.f_canget);
        getButton.SetActive(muBiao.f_canget);
        if (muBiao.f_isfinish)
        {
            noComplete.text = "已达成";
        }
        else
        {
            noComplete.text = "未达成";
        }
    }

    public void getReward()
    {
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        if (_MuBiao.f_MuBiaoRewardType.Equals(MuBiaoRewardType.银两))
        {
            zhuJue.f_gold += _MuBiao.f_rewardvalue;
            GameResult.Begin();
            GameResult.Append("获得了" + (_MuBiao.f_rewardvalue.ToGoldString()).NoSpace(), ResultType.GOOD);
            //显示顶栏数据
            Top.UpdateTop();
            nextMuBiao();
        }
        else if (_MuBiao.f_MuBiaoRewardType.Equals(MuBiaoRewardType.材料))
        {
            //查询该材料的信息
            M_GItem item = M_GItem.FindEntity((M_GItem entity) =>
            {
                return entity.f_name.Equals(_MuBiao.f_rewardparam);
            });
            // Adds to an existing bag entry that ZhuJue owns for this item, or else creates one
            // with a fresh ID, the item's type and rarity, and the new flag set.
            M_XingNang xingnang = M_XingNang.FindEntity((M_XingNang entity) =>
            {
                return entity.f_daojuname.Equals(_MuBiao.f_rewardparam) && entity.f_juesename.Equals("ZhuJue");
            });
            if (xingnang != null)
            {
                xingnang.f_qty += _MuBiao.f_rewardvalue;
            }
            else
            {
                xingnang = M_XingNang.NewEntity();
                xingnang.f_name = ID.create().ToString();
                xingnang.f_juesename = "ZhuJue";
                xingnang.f_daojuname = _MuBiao.f_rewardparam;
                xingnang.f_qty = _MuBiao.f_rewardvalue;
                xingnang.f_type = item.f_type;
                xingnang.f_rare = item.f_rare;
                xingnang.f_isnew = true;
            }
            GameResult.Begin();
            GameResult.Append("获得了「" + item.f_chnname + "」×" + _MuBiao.f_rewardvalue, ResultType.GOOD);
            nextMuBiao();
        }
        else if (_MuBiao.f_MuBiaoRewardType.Equals(MuBiaoRewardType.称号))
        {
            // Stored so that the static SelectChengHao, called after the dialogue, reaches this
            // row.
            currentOption = this;
            List<ShuXingType> shuXingTypes = new List<ShuXingType>()
            {
                ShuXingType.膂力,
                ShuXingType.体魄,
                ShuXingType.根骨,
                ShuXingType.身法,
            };

            _ChengHaos = new List<M_ChengHao>();
            QuestDialogueInfo questInfo = new QuestDialogueInfo();
            questInfo.conversation = "ChoseChengHao";

            // Each pick draws an attribute from those left and then removes it, so the three
            // titles get three different attributes out of the four.
            int randomIndex = UnityEngine.Random.Range(0, shuXingTypes.Count);
            // A candidate must match the reward rarity, not be obtained yet, have the drawn
            // attribute, and have a value above zero. If nothing matches, Range(0, 0) returns 0
            // and indexing the empty list throws.
            List<M_ChengHao> chenghaos = M_ChengHao.FindEntities((M_ChengHao entity) =>
            {
                if (entity.f_rare.Equals((ChengHaoRare)_MuBiao.f_rewardvalue))
                {
                    if (!entity.f_isget)
                    {
                        if (entity.f_shuxingtype.Equals(shuXingTypes[randomIndex]))
                        {
                            return entity.f_value.CompareTo(0) > 0;
                        }
                    }
                }
                return false;
            });
            M_ChengHao chenghao = chenghaos[UnityEngine.Random.Range(0, chenghaos.Count)];
            _ChengHaos.Add(chenghao);
            shuXingTypes.RemoveAt(randomIndex);
            questInfo.variables["chenghao1"] = chenghao.f_name + "<size=30>  [em7]" + chenghao.f_shuxingtype.ToString() + "+" + chenghao.f_value + "[/em7]</size>";

            randomIndex = UnityEngine.Random.Range(0, shuXingTypes.Count);
            chenghaos = M_ChengHao.FindEntities((M_ChengHao entity) =>
            {
                if (entity.f_rare.Equals((ChengHaoRare)_MuBiao.f_rewardvalue))
                {
                    if (!entity.f_isget)
                    {
                        if (entity.f_shuxingtype.Equals(shuXingTypes[randomIndex]))
                        {
                            return entity.f_value.CompareTo(0) > 0;
                        }
                    }
                }
                return false;
            });
            chenghao = chenghaos[UnityEngine.Random.Range(0, chenghaos.Count)];
            _ChengHaos.Add(chenghao);
            shuXingTypes.RemoveAt(randomIndex);
            questInfo.variables["chenghao2"] = chenghao.f_name + "<size=30>  [em7]" + chenghao.f_shuxingtype.ToString() + "+" + chenghao.f_value + "[/em7]</size>";

            randomIndex = UnityEngine.Random.Range(0, shuXingTypes.Count);
            chenghaos = M_ChengHao.FindEntities((M_ChengHao entity) =>
            {
                if (entity.f_rare.Equals((ChengHaoRare)_MuBiao.f_rewardvalue))
                {
                    if (!entity.f_isget)
                    {
                        if (entity.f_shuxingtype.Equals(shuXingTypes[randomIndex]))
                        {
                            return entity.f_value.CompareTo(0) > 0;
                        }
                    }
                }
                return false;
            });
            chenghao = chenghaos[UnityEngine.Random.Range(0, chenghaos.Count)];
            _ChengHaos.Add(chenghao);
            shuXingTypes.RemoveAt(randomIndex);
            questInfo.variables["chenghao3"] = chenghao.f_name + "<size=30>  [em7]" + chenghao.f_shuxingtype.ToString() + "+" + chenghao.f_value + "[/em7]</size>";

            // nextMuBiao is not called on this path; the goal advances only after a title is
            // chosen.
            GameDialogue.StartConversation(null, questInfo);
        }
    }

    private void nextMuBiao()
    {
        _MuBiao.f_isfinish = true;
        _MuBiao.f_canget = false;
        M_MuBiao nextMuBiao = M_MuBiao.FindEntity((M_MuBiao entity) =>
        {
            // The next goal has the same f_type and an f_lv one higher; for example, level 2 looks
            // for level 3.
            return entity.f_type.Equals(_MuBiao.f_type) && entity.f_lv == _MuBiao.f_lv + 1;
        });
        if (nextMuBiao != null)
        {
            _MuBiao.f_iscurrent = false;
            nextMuBiao.f_iscurrent = true;
            // A next goal whose progress already reaches its target becomes claimable straight
            // away.
            if(nextMuBiao.f_value >= nextMuBiao.f_qty)
            {
                nextMuBiao.f_canget = true;
            }
            // Re-initialising with the next goal makes this row display it, and _MuBiao now points
            // to the new goal.
            init(nextMuBiao);
        }else
        {
            // At the last level the row keeps the finished goal and hides the claim button.
            noComplete.gameObject.SetActive(!_MuBiao.f_canget);
            getButton.SetActive(_MuBiao.f_canget);
            noComplete.text = "已达成";
        }

        // Persists the changed flags along with any reward applied before this call.
        DB.Save();
    }

    private static MuBiaoOption currentOption;

    public static void SelectChengHao(int index)
    {
        // Needs getReward to have set currentOption first.
        currentOption.selectChengHao(index);
    }

    private void selectChengHao(int index)
    {
        M_ChengHao chenghao = _ChengHaos[index];
        chenghao.f_isget = true;
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        // The title's value is added to the matching _plus attribute; any other attribute type
        // adds nothing.
        switch (chenghao.f_shuxingtype)
        {
            case ShuXingType.膂力:
                zhuJue.f_lvli_plus += chenghao.f_value;
                break;
            case ShuXingType.根骨:
                zhuJue.f_genfu_plus += chenghao.f_value;
                break;
            case ShuXingType.体魄:
                zhuJue.f_tipo_plus += chenghao.f_value;
                break;
            case ShuXingType.身法:
                zhuJue.f_shenfa_plus += chenghao.f_value;
                break;
        }
        // The title is equipped only when ZhuJue has none set yet.
        if (string.IsNullOrEmpty(zhuJue.f_chenghao))
        {
            zhuJue.f_chenghao = chenghao.f_name;
        }

        GameResult.Begin();
        GameResult.Append("获得称号「"+ chenghao.f_name + "」",ResultType.GOOD);

        //显示称号
        MuBiaoPage.updateChengHao();

        //显示顶栏数据
        Top.UpdateTop();

        nextMuBiao();
    }
}
