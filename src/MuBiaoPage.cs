/*
 * Builds the goal list and the title display for the player, and keeps goal progress counters
 * current as items are obtained or produced. On Start, init collects every M_MuBiao with
 * f_iscurrent set and orders it. It creates one MuBiaoOption per entry under mubiaoNode, then
 * shows the player's f_chenghao in a rarity colour and reveals chenghaoButton only when some
 * M_ChengHao has f_isget. Awake stores the page in a static field that updateChengHao reads, and
 * OnDestroy clears it. GetItem and ShengChanItem are static and change only database rows, never a
 * page object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using BansheeGz.BGDatabase;
using DG.Tweening;

public class MuBiaoPage : MonoBehaviour
{
    public ScrollRect scroll;
    public Transform mubiaoNode;
    public MuBiaoOption mubiaoPrefab;
    public Text chenghaoText;
    public GameObject chenghaoButton;

    /// <summary>
    /// Static handle to the live page: written in Awake, set back to null in OnDestroy, and read by
    /// updateChengHao to reach the title text and button.
    /// </summary>
    private static MuBiaoPage instance;

    private void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        init();
    }

    private void OnDestroy()
    {
        instance = null;
    }

    void init()
    {
        List<M_MuBiao> muBiaos = M_MuBiao.FindEntities(
            delegate (M_MuBiao entity)
            {
                return entity.f_iscurrent == true;
            },
            null,
            delegate (M_MuBiao x, M_MuBiao y)
            {
                // Ordering: goals with f_canget come first; among equal f_canget, unfinished come
                // before finished; then f_type ascends as an int. E.g. A (canget), B (not canget,
                // unfinished) and C (not canget, finished) sort as A, B, C.
                if (x.f_canget == y.f_canget)
                {
                    if (x.f_isfinish == y.f_isfinish)
                        return (int)x.f_type - (int)y.f_type;
                    else
                        return x.f_isfinish == false ? -1:1;
                }
                else
                    return x.f_canget == false ? 1 : -1;
            });

        foreach (M_MuBiao mubiao in muBiaos)
        {
            MuBiaoOption option = GameObject.Instantiate(mubiaoPrefab, mubiaoNode);
            // Each entry hands the page's ScrollRect to its ScrollItem component before it is
            // filled from its goal row.
            option.GetComponent<ScrollItem>().SetScroll(scroll);

            option.init(mubiao);
        }

        // Title display: the player row is the M_ZhuJue entity at index 0.
        M_ZhuJue player = M_ZhuJue.GetEntity(0);
        string chenghao = player.f_chenghao;
        // With no title set, the placeholder "无" is shown in grey (150,150,150) in place of a
        // rarity colour.
        if (string.IsNullOrEmpty(chenghao))
        {
            chenghao = "无";
            chenghaoText.color = new Color32(150, 150, 150, 255);
        }
        else
        {
            // The colour comes from the rarity of the M_ChengHao row whose f_name equals the
            // stored title string.
            M_ChengHao vo = M_ChengHao.FindEntity(entity => {
                return entity.f_name.Equals(chenghao);
            });

            chenghaoText.color = vo.f_rare.GetColor();
        }
        chenghaoText.text = chenghao;

        List<M_ChengHao> chenghaos = M_ChengHao.FindEntities(delegate (M_ChengHao entity)
        {
            return entity.f_isget == true;
        }, null, null);

        // The title button is shown only when at least one M_ChengHao row has f_isget.
        chenghaoButton.SetActive(chenghaos.Count > 0);

    }

    /// <summary>
    /// Repeats init's title section through the static instance. Code elsewhere can then refresh
    /// the title text, colour and button after the title changes without rebuilding the goal list.
    /// </summary>
    public static void updateChengHao()
    {
        M_ZhuJue player = M_ZhuJue.GetEntity(0);
        string chenghao = player.f_chenghao;
        if (string.IsNullOrEmpty(chenghao))
        {
            chenghao = "无";
            instance.chenghaoText.color = new Color32(150, 150, 150, 255);
        }
        else
        {
            M_ChengHao vo = M_ChengHao.FindEntity(entity => {
                return entity.f_name.Equals(chenghao);
            });

            instance.chenghaoText.color = vo.f_rare.GetColor();
        }
        instance.chenghaoText.text = chenghao; 

        List<M_ChengHao> chenghaos = M_ChengHao.FindEntities(delegate (M_ChengHao entity)
        {
            return entity.f_isget == true;
        }, null, null);

        instance.chenghaoButton.SetActive(chenghaos.Count > 0);
    }

    public void showChengHaoWindow()
    {
        GameWindow.ShowChengHaoWindow();
    }

    /// <summary>
    /// Counts one obtained item toward goals: 防具 items feed 获得防具 goals, and every other item type
    /// feeds 获得武器 goals.
    /// </summary>
    public static void GetItem(M_XingNang item)
    {
        if (item.f_type.Equals(ItemType.防具))
        {
            List<M_MuBiao> list = M_MuBiao.FindEntities(delegate (M_MuBiao entity) {
                // A goal matches when it is not finished and its f_param equals the item's rarity
                // name from f_rare.ToString().
                return entity.f_type.Equals(MuBiaoType.获得防具) && !entity.f_isfinish && item.f_rare.ToString().Equals(entity.f_param); 
            }, null, null);
            foreach (M_MuBiao muBiao in list)
            {
                // Progress rises on every matching goal, current or not, but only current goals
                // have f_canget recomputed, so a non-current goal keeps its count. E.g. with f_qty
                // 3, f_value goes from 2 to 3, CompareTo gives 0 (≥ 0), and f_canget turns true.
                muBiao.f_value++;
                if (muBiao.f_iscurrent)
                {
                    if(muBiao.f_value.CompareTo(muBiao.f_qty) >= 0)
                    {
                        muBiao.f_canget = true;
                    }
                    else
                    {
                        muBiao.f_canget = false;
                    }
                }
            }
        }
        else
        {
            List<M_MuBiao> list = M_MuBiao.FindEntities(delegate (M_MuBiao entity) {
                return entity.f_type.Equals(MuBiaoType.获得武器) && !entity.f_isfinish && item.f_rare.ToString().Equals(entity.f_param);
            }, null, null);
            foreach (M_MuBiao muBiao in list)
            {
                muBiao.f_value++;
                if (muBiao.f_iscurrent)
                {
                    if (muBiao.f_value.CompareTo(muBiao.f_qty) >= 0)
                    {
                        muBiao.f_canget = true;

                    }
                    else
                    {
                        muBiao.f_canget = false;
                    }

                }
            }
        }
    }

    /// <summary>
    /// Same counting pattern for produced items, with three branches: 防具 feeds 生产防具, 丹药 feeds 生产丹药,
    /// and any other type feeds 生产武器.
    /// </summary>
    public static void ShengChanItem(M_XingNang item)
    {
        if (item.f_type.Equals(ItemType.防具))
        {
            List<M_MuBiao> list = M_MuBiao.FindEntities(delegate (M_MuBiao entity) {
                return entity.f_type.Equals(MuBiaoType.生产防具) && !entity.f_isfinish && item.f_rare.ToString().Equals(entity.f_param);
            }, null, null);
            foreach (M_MuBiao muBiao in list)
            {
                muBiao.f_value++;
                if (muBiao.f_iscurrent)
                {
                    if (muBiao.f_value.CompareTo(muBiao.f_qty) >= 0)
                    {
                        muBiao.f_canget = true;
                    }
                    else
                    {
                        muBiao.f_canget = false;
                    }
                }
            }
        }
        else if (item.f_type.Equals(ItemType.丹药))
        {
            List<M_MuBiao> list = M_MuBiao.FindEntities(delegate (M_MuBiao entity) {
                return entity.f_type.Equals(MuBiaoType.生产丹药) && !entity.f_isfinish && item.f_rare.ToString().Equals(entity.f_param);
            }, null, null);
            foreach (M_MuBiao muBiao in list)
            {
                muBiao.f_value++;
                if (muBiao.f_iscurrent)
                {
                    if (muBiao.f_value.CompareTo(muBiao.f_qty) >= 0)
                    {
                        muBiao.f_canget = true;
                    }
                    else
                    {
                        muBiao.f_canget = false;
                    }
                }
            }
        }
        else
        {
            List<M_MuBiao> list = M_MuBiao.FindEntities(delegate (M_MuBiao entity) {
                return entity.f_type.Equals(MuBiaoType.生产武器) && !entity.f_isfinish && item.f_rare.ToString().Equals(entity.f_param);
            }, null, null);
            foreach (M_MuBiao muBiao in list)
            {
                muBiao.f_value++;
                if (muBiao.f_iscurrent)
                {
                    if (muBiao.f_value.CompareTo(muBiao.f_qty) >= 0)
                    {
                        muBiao.f_canget = true;
                    }
                    else
                    {
                        muBiao.f_canget = false;
                    }
                }
            }
        }
    }
}
