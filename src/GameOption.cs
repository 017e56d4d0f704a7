/*
 * Runs an options panel that toggles music and sound-effect flags stored through DB, redeems codes
 * listed in M_GCdKey, starts a new game through a dialogue conversation, and offers a few test
 * actions. Each toggle reads the stored flag, inverts it, saves it and rewrites its label, so the
 * label always follows storage rather than its own text. ShowOption should run when the panel
 * opens so both labels match the saved flags. Code redemption reports every outcome through
 * GameResult, so GameResult.Begin is called before any Append.
 */
using BansheeGz.BGDatabase;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameOption : MonoBehaviour
{
    public GameObject node;

    public Text bgmText;
    public Text seText;
    public InputField cdkeyField;

    public GameObject cdkObj;

    private static GameOption instance;

    void Awake()
    {
        instance = this;
    }

    private void OnDestroy()
    {
        instance = null;
    }

    /// <summary>
    /// Activates the panel and fills both labels from the saved flags, then clears any leftover
    /// code from an earlier visit.
    /// </summary>
    public void ShowOption()
    {
        node.SetActive(true);
        
        bgmText.text = "音乐：" + GetBoolChn(DB.LoadES2ToBool(DBKey.BGM));
        seText.text = "音效：" + GetBoolChn(DB.LoadES2ToBool(DBKey.SE));
        cdkeyField.text = "";
    }

    public void continueGame()
    {
        node.SetActive(false);
    }

    public void seClick()
    {
        // The new value comes from storage, not from the label, so a label that is out of date
        // cannot put the wrong value on disk.
        bool b = !DB.LoadES2ToBool(DBKey.SE);
        DB.SaveES2(DBKey.SE, b);
        seText.text = "音效：" + GetBoolChn(b);
    }

    public void bgmClick()
    {
        bool b = !DB.LoadES2ToBool(DBKey.BGM);
        DB.SaveES2(DBKey.BGM, b);
        bgmText.text = "音乐：" + GetBoolChn(b);

        // Only the music toggle acts on playback at once; the sound-effect toggle above only saves
        // its flag.
        if (b)
        {
            BGM.Main.Play();
        }
        else
        {
            GameBGM.Stop();
        }
    }

    /// <summary>
    /// An empty field does nothing at all, not even a message. Otherwise every path below ends with
    /// at least one GameResult line.
    /// </summary>
    public void codeClick()
    {
        if (!string.IsNullOrEmpty(cdkeyField.text))
        {
            // Opens a fresh result panel so the Append calls below start from an empty list.
            GameResult.Begin();

            // Exact, case-sensitive match on the code's f_name; no match leaves cdKey null.
            M_GCdKey cdKey = M_GCdKey.FindEntity(delegate (M_GCdKey entity)
            {
                return entity.f_name.Equals(cdkeyField.text);
            });

            M_ZhuJue zj = M_ZhuJue.GetEntity(0);
            // The age test on protagonist entity 0 runs before the code is checked, so a player
            // under 14 gets the age message even for a wrong code.
            if (zj.f_old < 14)
            {
                GameResult.Append("14岁后才能使用兑换码", ResultType.BAD);
                return;
            }

            if (cdKey != null)
            {
                // Used codes are stored by name as one list, so each code can be redeemed once per
                // save.
                List<string> cdkList = DB.LoadES2ToList(DBKey.CDKEY);
                if (cdkList.Contains(cdKey.f_name))
                {
                    GameResult.Append("兑换码已使用", ResultType.BAD);
                }
                else
                {
                    // The code is marked used and saved before any reward is granted.
                    cdkList.Add(cdKey.f_name);
                    DB.SaveES2(DBKey.CDKEY, cdkList);

                    // Gold is granted only when the amount is above zero; zero or negative amounts
                    // add nothing and print nothing.
                    if (cdKey.f_gold.CompareTo(0) > 0)
                    {
                        zj.f_gold += cdKey.f_gold;
                        GameResult.Append("获得了" + cdKey.f_gold.ToGoldString().NoSpace(), ResultType.GOOD);
                    }
                    // Each of the two item slots is granted only when its name is non-empty. The
                    // item is found by f_name and added to the ZhuJue bag with that slot's
                    // quantity.
                    if (!string.IsNullOrEmpty(cdKey.f_itemname1))
                    {
                        M_GItem gi1 = M_GItem.FindEntity(delegate (M_GItem entity)
                        {
                            return entity.f_name.Equals(cdKey.f_itemname1);
                        });

                        gi1.AddToXingNang("ZhuJue", cdKey.f_itemqty1);
                        GameResult.Append("获得了「" + gi1.f_chnname + "」×" + cdKey.f_itemqty1, ResultType.GOOD);
                    }
                    if (!string.IsNullOrEmpty(cdKey.f_itemname2))
                    {
                        M_GItem gi2 = M_GItem.FindEntity(delegate (M_GItem entity)
                        {
                            return entity.f_name.Equals(cdKey.f_itemname2);
                        });

                        gi2.AddToXingNang("ZhuJue", cdKey.f_itemqty2);
                        GameResult.Append("获得了「" + gi2.f_chnname + "」×" + cdKey.f_itemqty2, ResultType.GOOD);
                    }

                    // Refreshes the top bar with the new gold and items, then saves the database.
                    Top.UpdateTop();
                    DB.Save();
                }

                // The field is cleared for both used and newly redeemed codes, but it keeps a
                // wrong code so the player can edit it.
                cdkeyField.text = "";
            }
            else
            {
                GameResult.Append("兑换码不正确", ResultType.BAD);
            }
        }
    }

    /// <summary>
    /// Hides the panel first, then starts the NewGame conversation with no NPC.
    /// </summary>
    public void newGameClick()
    {
        continueGame();

        QuestDialogueInfo info = new QuestDialogueInfo();
        info.conversation = "NewGame";

        GameDialogue.StartConversation(null, info);
    }

    /// <summary>
    /// Returns a rich-text label in one color for false and another for true.
    /// </summary>
    private static string GetBoolChn(bool b)
    {
        if (!b)
        {
            return "<color=#A0373A>关</color>";
        }
        else
        {
            return "<color=#578454>开</color>";
        }
    }

    /// <summary>
    /// Refills the protagonist's f_xingdongli to f_maxxingdongli and refreshes the top bar.
    /// </summary>
    public void resetXingdongli()
    {
        M_ZhuJue zj = M_ZhuJue.GetEntity(0);
        zj.f_xingdongli = zj.f_maxxingdongli;

        Top.UpdateTop();
    }

    /// <summary>
    /// Test setup. It deletes every wugong of ZhuJue and every 秘笈-type bag item, then puts one copy
    /// of each 秘笈 item whose f_usestring names a 少林寺 wugong into the bag, then changes one NPC's
    /// team flags.
    /// </summary>
    public void zhandoutest()
    {
        M_JSWugong.FindEntities(delegate (M_JSWugong entity)
        {
            return entity.f_juesename.Equals("ZhuJue");
        }, null, null).ForEach(delegate (M_JSWugong entity)
        {
            entity.Delete();
        });
        M_XingNang.FindEntities(delegate (M_XingNang entity)
        {
            return entity.f_juesename.Equals("ZhuJue") && entity.f_type.Equals(ItemType.秘笈);
        }, null, null).ForEach(delegate (M_XingNang entity)
        {
            entity.Delete();
        });

        List<M_GWuGong> gwList = M_GWuGong.FindEntities(delegate (M_GWuGong entity)
        {
            return entity.f_liansuo_mp.Equals(LianSuo_MP.少林寺);
        }, null, null);

        // The names of the matching wugong, used as the lookup set for the item filter below.
        List<string> temp = new List<string>();
        foreach (M_GWuGong gw in gwList)
        {
            temp.Add(gw.f_name);
        }

        M_GItem.FindEntities(delegate (M_GItem entity)
        {
            return entity.f_type.Equals(ItemType.秘笈) && temp.IndexOf(entity.f_usestring) >= 0;
        }, null, null).ForEach(delegate (M_GItem entity)
        {
            // Each new bag entry gets a fresh name from ID.create and a quantity of 1, copying
            // rarity and type from the item.
            M_XingNang xn = M_XingNang.NewEntity();
            xn.f_name = ID.create().ToString();
            xn.f_juesename = "ZhuJue";
            xn.f_daojuname = entity.f_name;
            xn.f_rare = entity.f_rare;
            xn.f_type = entity.f_type;
            xn.f_qty = 1;
        });

        // Marks the NPC found by a fixed name as a teammate and resets f_hasqiecuo and f_qinmidu.
        M_Npc npc = M_Npc.FindEntity(delegate (M_Npc entity)
        {
            return entity.f_name.Equals("张三丰");
        });
        npc.f_isteammate = true;
        npc.f_hasqiecuo = false;
        npc.f_qinmidu = 0;
    }

    /// <summary>
    /// Test hooks that call Ads and DS straight from UI buttons.
    /// </summary>
    public void testAds()
    {
        Ads.play();
    }

    public void testReg()
    {
        DS.register();
    }

    public void testLogin()
    {
        DS.login();
    }

    public void testSetEvent()
    {
    }

    /// <summary>
    /// Opens a fixed web page in the platform browser.
    /// </summary>
    public void SiYin()
    {
        Application.OpenURL("http://www.gamestudio.example/t/APP_ID/g/yinsi");
    }

    /// <summary>
    /// Opens a second fixed web page in the platform browser.
    /// </summary>
    public void XieYi()
    {
        Application.OpenURL("http://www.gamestudio.example/home/Article/yinsi/name/APP_ID");
    }
}
