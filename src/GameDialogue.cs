/*
 * Connects the game's records (M_Npc, M_ZhuJue, M_JiaoXue, M_CaiJi, M_MuBiao and others) with the
 * PixelCrushers Dialogue System. Entry methods write DialogueLua variables, start a conversation
 * by title and draw the partner's portrait; handler methods apply the choice made in a
 * conversation to the records. A single component stores itself in a static field, so static entry
 * points can reach its UI fields and the current partner _npc, which setNPC records and nearly
 * every handler acts on. Most entry points stop the running conversation, clear stale variables,
 * write fresh ones, start the conversation and then call setNPC. Many handlers come in
 * select/confirm pairs that pass state through Lua variables (wugongname and xuexiwugong, caiji
 * and cailiao), so the select step must run first, and handlers that change records usually end
 * with DB.Save, Top.UpdateTop and result lines from GameResult.Begin and Append.
 */
using PixelCrushers.DialogueSystem;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every static member dereferences the static instance field, so static calls throw
/// NullReferenceException before Awake has run or after OnDestroy. Public instance methods also go
/// through instance rather than this, which is the same object only while a single component
/// exists.
/// </summary>
public class GameDialogue : MonoBehaviour
{
    /// <summary>
    /// Parent transform for the face prefab that setNPC and ShowZhuJueTouXiang instantiate. It is
    /// activated and deactivated together with the name plate.
    /// </summary>
    public Transform touxiangNode;
    /// <summary>
    /// Name text. Its parent GameObject is the name plate that gets shown or hidden, and setNPC
    /// sets the text color from the npc's f_type.
    /// </summary>
    public Text nameLabel;
    /// <summary>
    /// Detail button. setNPC turns it on only for JueSeType.龙套 and for types that reach its final
    /// else branch; every other path in this class turns it off.
    /// </summary>
    public GameObject npcdetailButton;
    /// <summary>
    /// Current conversation partner. Only setNPC writes it, and never with null. Every instance
    /// handler below acts on it, so a handler reached before any setNPC call throws on its first
    /// member access.
    /// </summary>
    M_Npc _npc;
    /// <summary>
    /// Gift chosen through the static SongLi overload. songliConfirm reads it, so
    /// SongLi(M_XingNang) must run before SongLiConfirm.
    /// </summary>
    M_XingNang _liwu;
     /// <summary>
     /// Singleton reference, assigned in Awake and cleared in OnDestroy.
     /// </summary>
     static GameDialogue instance;
    /// <summary>
    /// Read-only access to the current partner for other classes. It throws while no component is
    /// alive and returns null until setNPC has stored a partner.
    /// </summary>
    public static M_Npc Npc
    {
        get
        {
            return instance._npc;
        }
    }
    void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// Clearing the reference means a later static call throws NullReferenceException here instead
    /// of touching the fields of a destroyed component.
    /// </summary>
    void OnDestroy ()
    {
        instance = null;
    }
    /// <summary>
    /// Hides the portrait node and the name plate, without touching the detail button or _npc.
    /// </summary>
    void init()
    {

        touxiangNode.gameObject.SetActive(false);
        nameLabel.transform.parent.gameObject.SetActive(false);
    }
    public static void SetNPC(M_Npc npc)
    {
        instance.setNPC(npc);
    }
    /// <summary>
    /// Draws the portrait, name and detail button for npc and, as a side effect, records npc as
    /// _npc. A null npc, or one of the excluded working and chest types, falls through to the hide
    /// block at the end, which leaves all three elements inactive. Any other npc returns right
    /// after its face is instantiated.
    /// </summary>
    void setNPC(M_Npc npc)
    {
        // The record whose f_name equals this literal can have its portrait drawn but never
        // replaces _npc, so the handlers keep acting on whoever was stored before it.
        if (npc != null && !npc.f_name.Equals("公孙大娘"))
        {
            _npc = npc;
        }
        //头像信息
        touxiangNode.removeAllChildren();
        if (npc != null)
        {
            // The ten types listed here get no portrait at all. They reach the hide block below,
            // just as a null npc does.
            if (!npc.f_type.Equals(JueSeType.宝箱) &&
                !npc.f_type.Equals(JueSeType.练功) && !npc.f_type.Equals(JueSeType.挖矿) && !npc.f_type.Equals(JueSeType.采药) && !npc.f_type.Equals(JueSeType.打猎) && !npc.f_type.Equals(JueSeType.砍柴)
                && !npc.f_type.Equals(JueSeType.挑水) && !npc.f_type.Equals(JueSeType.打扫) && !npc.f_type.Equals(JueSeType.任务互动橙) && !npc.f_type.Equals(JueSeType.任务互动红))
            {
                touxiangNode.gameObject.SetActive(true);
                nameLabel.transform.parent.gameObject.SetActive(true);
                nameLabel.text = npc.f_xing + npc.f_ming;
                // Default state before the color branches. Only two of the branches below turn the
                // button back on.
                npcdetailButton.SetActive(false);

                // Color mapping. 野怪 and 任务NPC红 get (213,68,65) with no button; 龙套 gets grey
                // (180,180,180) with the button; the six listed service types get (255,187,11)
                // with no button; any other type is white with the button.
                if (npc.f_type.Equals(JueSeType.野怪) || npc.f_type.Equals(JueSeType.任务NPC红))
                {
                    nameLabel.color = new Color32(213, 68, 65, 255);
                    npcdetailButton.SetActive(false);
                }
                else if (npc.f_type.Equals(JueSeType.龙套))
                {
                    nameLabel.color = new Color32(180, 180, 180, 255);
                    npcdetailButton.SetActive(true);
                }
                else if (
                    npc.f_type.Equals(JueSeType.教头) || npc.f_type.Equals(JueSeType.商人) || npc.f_type.Equals(JueSeType.医生) || npc.f_type.Equals(JueSeType.百晓生) || npc.f_type.Equals(JueSeType.委托人) || npc.f_type.Equals(JueSeType.任务NPC橙))
                {
                    nameLabel.color = new Color32(255, 187, 11, 255);
                    npcdetailButton.SetActive(false);
                }
                else
                {
                    npcdetailButton.SetActive(true);
                    nameLabel.color = new Color32(255, 255, 255, 255);
                }
                // The face prefab is loaded by f_touxiang from Prefabs/Face inside a Resources
                // folder. If no asset has that name, Resources.Load returns null and Instantiate
                // throws.
                Instantiate(Resources.Load("Prefabs/Face/" + npc.f_touxiang), touxiangNode);
                // Returning here skips the hide block below, which only null or excluded npcs
                // reach.
                return;
            }
        }
        touxiangNode.gameObject.SetActive(false);
        nameLabel.transform.parent.gameObject.SetActive(false);
        npcdetailButton.SetActive(false);

    }

    /// <summary>
    /// Restarts the Start conversation after refreshing xingdongli from M_ZhuJue record 0, so the
    /// conversation sees the current value. It neither changes _npc nor rebuilds the other Lua
    /// variables.
    /// </summary>
    public static void BackToStart()
    {
        DialogueManager.StopConversation();
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        DialogueLua.SetVariable("xingdongli", zhujue.f_xingdongli);
        DialogueManager.StartConversation("Start");
    }

    /// <summary>
    /// Main entry for talking to npc. setNPCInfo runs before StartConversation so that every Lua
    /// variable exists when the first entry is evaluated. setNPC runs after the start to draw the
    /// portrait and set _npc.
    /// </summary>
    public static void TalkStart(M_Npc npc)
    {
        DialogueManager.StopConversation();
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        instance.setNPCInfo(npc);
        // An f_old below 20 selects the StartU20 conversation instead of Start: f_old 19 takes
        // StartU20, while f_old 20 takes Start.
        if(zhujue.f_old<20)
        {
            DialogueManager.StartConversation("StartU20");
        }else
        DialogueManager.StartConversation("Start");
        instance.setNPC(npc);
    }


    /// <summary>
    /// Rebuilds every Lua variable the Start conversation needs for npc: the StartWord description,
    /// relationship and role flags, teammate options, sect-leader data and quest variables. It
    /// begins with clearMisson, so mission1 to mission6 are wiped before GameQuest.CheckNPC refills
    /// them at the end. Handlers call it again after a change so that the options reflect the new
    /// values.
    /// </summary>
    void setNPCInfo(M_Npc npc)
    {
        clearMisson();
        // StartWord is assembled with inline markup tags such as [em6]...[/em6]. Each segment
        // closes the tag it opens before the next segment starts.
        string _npcinfo = "这位" + npc.f_sex.ToTalkString() + "身为[em6]";
        // Only 江湖 gets the 一名 wording. Any other sect is followed by the npc's f_diwei.
        if (!npc.f_menpai.Equals(MenPai.江湖))
        {
            _npcinfo += npc.f_menpai.ToShowString() + npc.f_diwei.ToShowString();
        }
        else
        {
            _npcinfo += "一名" + npc.f_menpai.ToShowString() ;
        }
        string tip = "";
        // Only JueSeType.普通 gets the rarity phrase. Its tag number is (int)f_rare + 1, so a rarity
        // with enum value 2 is wrapped as [em3]...[/em3]. NPC_Rare.特殊 switches the noun that
        // follows.
        if (npc.f_type.Equals(JueSeType.普通))
        {
            tip = "拥有[em" + ((int)npc.f_rare + 1) + "]" + npc.f_rare.ToString() + "[/em" + ((int)npc.f_rare + 1) + "]的" + (npc.f_rare.Equals(NPC_Rare.特殊) ? "才华" : "资质") + "，";
        }
        string tip2 = "";
        // The relationship phrase from GetJiaoQing is added only for current teammates.
        if (npc.f_isteammate)
        {
            tip2 = "，与你是[em6]" + npc.f_qinmidu.GetJiaoQing() + "[/em6]";
        }
        // f_likerare is tagged with the same +1 rule as f_rare. The liked categories appended
        // below come from the six f_l_ flags.
        _npcinfo += "[/em6]，善用[em6]" + npc.f_bingqitype.ToShowString() + "[/em6]，"+ tip + "武功[em6]" + npc.f_dengji.ToWuGongDesc() + "[/em6]" + tip2 +"。喜好收集各种[em" + ((int)npc.f_likerare + 1) + "]" + npc.f_likerare.ToString() + "[/em" + ((int)npc.f_likerare + 1) + "]或以上";
        // count only decides whether a 、 separator precedes an entry. With f_l_qin and f_l_cha
        // set, the text becomes [em6]琴谱[/em6]、[em6]茶类[/em6]; with no flag set, the closing 。
        // follows directly.
        int count = 0;
        if (npc.f_l_qin)
        {
            if (count>0)
            {
                _npcinfo += "、";
            }
            _npcinfo += "[em6]琴谱[/em6]";
            count++;
        }
        if (npc.f_l_qi)
        {
            if (count > 0)
            {
                _npcinfo += "、";
            }
            _npcinfo += "[em6]棋谱[/em6]";
            count++;
        }
        if (npc.f_l_shu)
        {
            if (count > 0)
            {
                _npcinfo += "、";
            }
            _npcinfo += "[em6]书法[/em6]";
            count++;
        }
        if (npc.f_l_hua)
        {
            if (count > 0)
            {
                _npcinfo += "、";
            }
            _npcinfo += "[em6]绘画[/em6]";
            count++;
        }
        if (npc.f_l_cha)
        {
            if (count > 0)
            {
                _npcinfo += "、";
            }
            _npcinfo += "[em6]茶类[/em6]";
            count++;
        }
        if (npc.f_l_jiu)
        {
            if (count > 0)
            {
                _npcinfo += "、";
            }
            _npcinfo += "[em6]酒类[/em6]";
            count++;
        }
        _npcinfo += "。";
        DialogueLua.SetVariable("StartWord", _npcinfo);
        DialogueLua.SetVariable("f_isteammate", npc.f_isteammate);
        DialogueLua.SetVariable("f_qinmidu", npc.f_qinmidu);
        // isnpc is false only for 普通 and 龙套; every other type counts as an NPC to the
        // conversation.
        if (npc.f_type.Equals(JueSeType.普通)||npc.f_type.Equals(JueSeType.龙套))
        {
            DialogueLua.SetVariable("isnpc", false);
        }
        else
        {
            DialogueLua.SetVariable("isnpc",true);
        }
        DialogueLua.SetVariable("f_isshangren",npc.f_isshangren);
        DialogueLua.SetVariable("f_isjiaotou", npc.f_isjiaotou);
        DialogueLua.SetVariable("shengchantype", npc.f_shengchantype.ToString());
        DialogueLua.SetVariable("hasqiecuo",npc.f_hasqiecuo);
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        DialogueLua.SetVariable("xingdongli", zhujue.f_xingdongli);
        // hasqingyuan becomes true when at least one M_RenWu names this npc in f_faqijuese, has
        // MissionType.情缘任务, is unfinished and has f_valid set.
        List<M_RenWu> qingyuan = M_RenWu.FindEntities((M_RenWu entity) =>
        {
            if (npc.f_name.Equals(entity.f_faqijuese))
            {
                if (entity.f_missiontype.Equals(MissionType.情缘任务)&&!entity.f_isfinish)
                {
                    return entity.f_valid;
                }
            }
            return false;
        });
        if (qingyuan.Count>0)
        {
            DialogueLua.SetVariable("hasqingyuan", true);
        }
        else
        {
            DialogueLua.SetVariable("hasqingyuan", false);
        }
        // Only 普通 characters get canbeteammate true.
        if (npc.f_type.Equals(JueSeType.普通))
        {
            DialogueLua.SetVariable("canbeteammate", true);
        }
        else
        {
            DialogueLua.SetVariable("canbeteammate", false);
        }

        // fangzhen and menpaiinfo get real values only when M_ZhuJue record 0 holds 掌门 in the
        // npc's own sect and the npc has f_isguanshiren. Every other case writes empty strings, so
        // values from an earlier npc do not carry over.
        if (zhujue.f_diwei.Equals(DiWei.掌门)&& npc.f_menpai.Equals(zhujue.f_menpai))
        {
            if (npc.f_isguanshiren) {
                M_MenPaiInfo menpai = M_MenPaiInfo.GetEntity(0);
                DialogueLua.SetVariable("fangzhen", menpai.f_fangzhen.GetShowName(zhujue.f_menpai));
                DialogueLua.SetVariable("menpaiinfo", ZhuJue.GetMenPaiInfo());
            }
            else
            {
                DialogueLua.SetVariable("fangzhen", "");
                DialogueLua.SetVariable("menpaiinfo", "");
            }
        }
        
        else
        {
            DialogueLua.SetVariable("fangzhen", "");
            DialogueLua.SetVariable("menpaiinfo", "");
        }

        //队友信息
        if (npc.f_isteammate)
        {
            if (npc.f_qinmidu >= 100)
            {
                DialogueLua.SetVariable("xunlianoption", npc.f_bingqitype.GetWuYi() + "训练");
                DialogueLua.SetVariable("wuyi", npc.f_bingqitype.GetWuYi());
                // canxunlian compares the matching mastery of the M_ZhuJue record with
                // f_wuxuexiuwei, the same cap that ConfirmXunLian clamps to. For example,
                // f_daojian 80 with f_wuxuexiuwei 80 gives false, and f_daojian 79 gives true.
                if (npc.f_bingqitype.Equals(BingQiType.刀) || npc.f_bingqitype.Equals(BingQiType.剑))
                {
                    if (zhujue.f_daojian.CompareTo(zhujue.f_wuxuexiuwei) >= 0)
                    {
                        DialogueLua.SetVariable("canxunlian", false);
                    }else
                    DialogueLua.SetVariable("canxunlian", true);
                }
                else
                if (npc.f_bingqitype.Equals(BingQiType.枪) || npc.f_bingqitype.Equals(BingQiType.棍))
                {
                    if (zhujue.f_qiangbang.CompareTo(zhujue.f_wuxuexiuwei) >= 0)
                    {
                        DialogueLua.SetVariable("canxunlian", false);
                    }
                    else
                        DialogueLua.SetVariable("canxunlian", true);
                }
                else
                if (npc.f_bingqitype.Equals(BingQiType.暗器))
                {
                    if (zhujue.f_anqi.CompareTo(zhujue.f_wuxuexiuwei) >= 0)
                    {
                        DialogueLua.SetVariable("canxunlian", false);
                    }
                    else
                        DialogueLua.SetVariable("canxunlian", true);
                }
                else
                {
                    // Every weapon type not matched above, including 拳 and 内功, is judged against
                    // f_quanzhang. This mirrors the final else branch in ConfirmXunLian.
                    if (zhujue.f_quanzhang.CompareTo(zhujue.f_wuxuexiuwei) >= 0)
                    {
                        DialogueLua.SetVariable("canxunlian", false);
                    }
                    else
                        DialogueLua.SetVariable("canxunlian", true);
                }
                
            }
            else
            {
                DialogueLua.SetVariable("xunlianoption", "[em1]" + npc.f_bingqitype.GetWuYi() + "训练[/em1] [em6]<size=30>君子之交</size>[/em6]");
            }
            if (npc.f_qinmidu >= 200)
            {
                DialogueLua.SetVariable("qingjiaooption", "技艺请教");
            }
            else
            {
                DialogueLua.SetVariable("qingjiaooption", "[em1]技艺请教[/em1] [em6]<size=30>莫逆之交</size>[/em6]");
            }
            if (npc.f_qinmidu >= 300)
            {
                DialogueLua.SetVariable("tupooption", npc.f_tupotype.ToString() + "突破");
                DialogueLua.SetVariable("tuposhuxing", npc.f_tupotype.ToString());
            }
            else
            {
                DialogueLua.SetVariable("tupooption", "[em1]" + npc.f_tupotype.ToString() + "突破[/em1] [em6]<size=30>生死之交</size>[/em6]");
            }
        }
        // hastupo is written for every npc, whether or not it is a teammate.
        DialogueLua.SetVariable("hastupo", npc.f_hastupo);

        // Quest variables are applied after everything above, so any key they share with an
        // earlier write overrides it.
        SetVariables(GameQuest.CheckNPC(npc));
        DialogueLua.SetVariable("zhujueold", zhujue.f_old);

    }

    /// <summary>
    /// Resets the six quest-option variables to empty strings. setNPCInfo and several Start methods
    /// call it so that options left by a previous partner cannot appear.
    /// </summary>
    static void clearMisson()
    {
        DialogueLua.SetVariable("mission1", "");
        DialogueLua.SetVariable("mission2", "");
        DialogueLua.SetVariable("mission3", "");
        DialogueLua.SetVariable("mission4", "");
        DialogueLua.SetVariable("mission5", "");
        DialogueLua.SetVariable("mission6", "");
    }

    /// <summary>
    /// Starts the title conversation for npc without touching any Lua variable, so the caller must
    /// already have set whatever the conversation reads. The portrait is set after the start, as in
    /// the other entry points.
    /// </summary>
    public static void StartConversation(M_Npc npc, string title)
    {
        DialogueManager.StopConversation();
        DialogueManager.StartConversation(title);
        instance.setNPC(npc);
    }

    /// <summary>
    /// Opens the detail window for _npc. The button that leads here is visible only for the types
    /// setNPC enables it for.
    /// </summary>
    public void showNPCDetail()
    {
        GameWindow.ShowNPCDetailWindow().init(_npc);
    }

    /// <summary>
    /// Stops the conversation and opens the gift window for _npc. The static overload below is what
    /// stores a chosen gift in _liwu.
    /// </summary>
    public void SongLi()
    {
        DialogueManager.StopConversation();
        GameWindow.ShowSongLiWindow().init(instance._npc);
    }
    /// <summary>
    /// Stores the gift for songliConfirm, then looks up its M_GItem by f_daojuname to show its
    /// f_chnname as liwuname. If no item matches, daoju is null and the access throws before the
    /// SongLi conversation starts.
    /// </summary>
    public static void SongLi(M_XingNang liwu)
    {
        DialogueManager.StopConversation();
        instance._liwu = liwu;
        M_GItem daoju = M_GItem.FindEntity((M_GItem entity) =>
        {
            return entity.f_name.Equals(liwu.f_daojuname);
        });
        DialogueLua.SetVariable("liwuname", daoju.f_chnname);
        DialogueManager.StartConversation("SongLi");
    }
    public void SongLiConfirm()
    {
        instance.songliConfirm();
    }

    /// <summary>
    /// Applies the gift in _liwu to _npc. The liked categories come from the same six f_l_ flags
    /// that setNPCInfo lists. A gift counts as liked when its f_type is among them and its f_rare
    /// is at least f_likerare.
    /// </summary>
    void songliConfirm()
    {
        GameResult.Begin();
        List<ItemType> temp = new List<ItemType>();
        if (_npc.f_l_qin)
        {
            temp.Add(ItemType.琴谱);
        }
        if (_npc.f_l_qi)
        {
            temp.Add(ItemType.棋谱);
        }
        if(_npc.f_l_shu)
        {
            temp.Add(ItemType.书法);
        }
        if (_npc.f_l_hua)
        {
            temp.Add(ItemType.绘画);
        }
        if (_npc.f_l_cha)
        {
            temp.Add(ItemType.茶类);
        }
        if (_npc.f_l_jiu)
        {
            temp.Add(ItemType.酒类);
        }
        if (temp.Contains(_liwu.f_type) && _liwu.f_rare.CompareTo(_npc.f_likerare) >= 0)
        {
            // A liked gift adds 50 plus 25 per rarity step above f_likerare. A gift with enum
            // value 3 for f_likerare 1 adds 50 + 2*25 = 100, and an exact rarity match adds 50.
            // Any other gift adds a flat 25.
            _npc.f_qinmidu += 50+((int)_liwu.f_rare-(int)_npc.f_likerare)*25;
                GameResult.Append("你与" + _npc.f_xing + _npc.f_ming + "的关系变得更为亲密了", ResultType.GOOD);
           
            DialogueLua.SetVariable("islike",true);
            SE.OK2.Play();
        }
        else
        {
            _npc.f_qinmidu += 25;
                GameResult.Append("你与" + _npc.f_xing + _npc.f_ming + "的关系稍微变得更好了", ResultType.GOOD);
           
            DialogueLua.SetVariable("islike", false);
            SE.OK1.Play();
        }
        // One unit of the stack is used. The record is deleted only when its count reaches exactly
        // zero.
        _liwu.f_qty--;
        if(_liwu.f_qty==0)
        _liwu.Delete();
        // The save comes before the refreshes below, which read the updated values and write Lua
        // variables.
        DB.Save();
        // setNPCInfo must run before checkQingYuan. setNPCInfo calls clearMisson and re-applies
        // the quest variables, so running it afterwards would overwrite the variables that
        // checkQingYuan sets.
        setNPCInfo(_npc);
        checkQingYuan();
    }

    /// <summary>
    /// Does two jobs. First, every unfinished MuBiaoType.亲密度 goal gets f_value set to the number of
    /// 普通 characters with f_qinmidu of 300 or more, and f_canget is recomputed only for goals
    /// marked f_iscurrent. Second, it looks for unfinished M_QingYuan entries for _npc whose
    /// f_youhaodu threshold is already reached. If any exist, it creates a quest from the entry
    /// with the lowest threshold and sets beginqingyuan true.
    /// </summary>
    void checkQingYuan()
    {
        List<M_Npc> list = M_Npc.FindEntities((M_Npc entity) =>
        {

            return entity.f_qinmidu.CompareTo(300) >= 0&& entity.f_type.Equals(JueSeType.普通); 

        });
        List<M_MuBiao> qinmiduList = M_MuBiao.FindEntities((M_MuBiao entity) =>
        {
            return entity.f_type.Equals(MuBiaoType.亲密度) && !entity.f_isfinish;
        });
        foreach(M_MuBiao item in qinmiduList)
        {
            item.f_value = list.Count;
            if (item.f_iscurrent)
            {
                if (item.f_value.CompareTo(item.f_qty) >= 0)
                {
                    item.f_canget = true;
                }
                else
                {
                    item.f_canget = false;
                }
            }
        }
        // The goal updates are saved before the M_QingYuan lookup.
        DB.Save();
            List<M_QingYuan> qingyuan = M_QingYuan.FindEntities((M_QingYuan entity) =>
            {
                return entity.f_juesename.Equals(_npc.f_name) && entity.f_youhaodu <= _npc.f_qinmidu && !entity.f_isfinish;
            });
        // The sort is ascending by f_youhaodu, so qingyuan[0] is the lowest threshold reached.
        // With entries at 100 and 300 and f_qinmidu 320, the entry at 100 is chosen.
        qingyuan.Sort((M_QingYuan x, M_QingYuan y) =>
            {
                return x.f_youhaodu - y.f_youhaodu;
        });
        if (qingyuan.Count>0)
        {
            // The new quest's variables go through SetVariables, so they overwrite same-named keys
            // set by the preceding setNPCInfo.
            SetVariables(GameQuest.CreateQuest(new QuestInfo
            {
                npc = _npc,
                questType = qingyuan[0].f_questtype,
                stringParam=qingyuan[0].f_name
            }));
            DialogueLua.SetVariable("beginqingyuan", true);
        }
        else
        {
            DialogueLua.SetVariable("beginqingyuan", false);
        }
    }

    /// <summary>
    /// JiaoYi and MaiMai both stop the conversation and open the same window for _npc, with
    /// different init calls.
    /// </summary>
    public void JiaoYi()
    {
        DialogueManager.StopConversation();
        GameWindow.ShowJiaoYiWindow().initJiaoYi(instance._npc);
    }

    public void MaiMai()
    {
        DialogueManager.StopConversation();
        GameWindow.ShowJiaoYiWindow().initMaiMai(instance._npc);
    }

    /// <summary>
    /// Opens the production window with _npc.f_shengchantype, the same value that setNPCInfo
    /// exposes as shengchantype.
    /// </summary>
    public void ShengChan()
    {
        DialogueManager.StopConversation();
        GameWindow.ShowShengchanWindow().init(instance._npc.f_shengchantype);
    }
    /// <summary>
    /// Builds the invitation requirement text for _npc from its M_GYaoQing rows and sets
    /// canyaoqing. Each row adds one numbered line, with index.ToChnNum starting at 1; a failed
    /// line is wrapped in [em6] and clears canYaoQing. With no rows, canyaoqing is true and the
    /// text is only the opening sentence. Every comparison passes when the value is reached
    /// exactly.
    /// </summary>
    public void YaoQing()
    {
        List<M_GYaoQing> yaoqingList = M_GYaoQing.FindEntities((M_GYaoQing entity) =>
        {
            return entity.f_juesename.Equals(instance._npc.f_name);
        });

        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);

        bool canYaoQing = true;
        string yaoqiu = "只要你能满足以下要求，我便陪你一起闯天涯。";
        int index = 0;
        string tempStr = "";
        foreach (M_GYaoQing yaoQing in yaoqingList)
        {
            index++;
            switch (yaoQing.f_yaoqingtype)
            {
                case (YaoQingType.名声):
                    tempStr = index.ToChnNum()+"、名声达到"+yaoQing.f_intvalue+"。";
                    if (zhujue.f_mingsheng<yaoQing.f_intvalue)
                    {
                        tempStr = "[em6]"+tempStr+"[/em6]";
                        canYaoQing = false;
                    }
                    break;
                case (YaoQingType.地位):
                    tempStr = index.ToChnNum() + "、成为门派的" + yaoQing.f_stringvalue + "。";
                    // f_stringvalue must be a DiWei member name, because Enum.Parse throws
                    // ArgumentException otherwise. The check follows the enum's declared order, so
                    // any DiWei at or after the required one passes.
                    DiWei diwei = (DiWei)Enum.Parse(typeof(DiWei), yaoQing.f_stringvalue);
                    if (zhujue.f_diwei.CompareTo(diwei) < 0)
                    {
                        tempStr = "[em6]" + tempStr + "[/em6]";
                        canYaoQing = false;
                    }
                    break;
                case (YaoQingType.侠义大于):
                    tempStr = index.ToChnNum() + "、侠义值大于" + yaoQing.f_intvalue + "。";
                    if (zhujue.f_xiayi<yaoQing.f_intvalue)
                    {
                        tempStr = "[em6]" + tempStr + "[/em6]";
                        canYaoQing = false;
                    }
                    break;
                // This row fails only when f_xiayi is greater than the value, so an equal value
                // passes.
                case (YaoQingType.侠义小于):
                    tempStr = index.ToChnNum() + "、侠义值小于" + yaoQing.f_intvalue + "。";
                    if (zhujue.f_xiayi>yaoQing.f_intvalue)
                    {
                        tempStr = "[em6]" + tempStr + "[/em6]";
                        canYaoQing = false;
                    }
                    break;
                case (YaoQingType.功力):
                    tempStr = index.ToChnNum() + "、功力达到" + yaoQing.f_intvalue + "。";
                    if (zhujue.f_gongli<yaoQing.f_intvalue)
                    {
                        tempStr = "[em6]" + tempStr + "[/em6]";
                        canYaoQing = false;
                    }
                    break;
                // The four attribute rows compare the base value plus its _plus field. The
                // crafting and gold rows compare the stored value alone.
                case (YaoQingType.膂力):
                    tempStr = index.ToChnNum() + "、膂力达到" + yaoQing.f_intvalue + "。";
                    if (zhujue.f_lvli+zhujue.f_lvli_plus < yaoQing.f_intvalue)
                    {
                        tempStr = "[em6]" + tempStr + "[/em6]";
                        canYaoQing = false;
                    }
                    break;
                case (YaoQingType.根骨):
                    tempStr = index.ToChnNum() + "、根骨达到" + yaoQing.f_intvalue + "。";
                    if (zhujue.f_gengu+zhujue.f_genfu_plus < yaoQing.f_intvalue)
                    {
                        tempStr = "[em6]" + tempStr + "[/em6]";
                        canYaoQing = false;
                    }
                    break;
                case (YaoQingType.体魄):
                    tempStr = index.ToChnNum() + "、体魄达到" + yaoQing.f_intvalue + "。";
                    if (zhujue.f_tipo + zhujue.f_tipo_plus < yaoQing.f_intvalue)
                    {
                        tempStr = "[em6]" + tempStr + "[/em6]";
                        canYaoQing = false;
                    }
                    break;
                case (YaoQingType.身法):
                    tempStr = index.ToChnNum() + "、身法达到" + yaoQing.f_intvalue + "。";
                    if (zhujue.f_shenfa + zhujue.f_shenfa_plus < yaoQing.f_intvalue)
                    {
                        tempStr = "[em6]" + tempStr + "[/em6]";
                        canYaoQing = false;
                    }
                    break;
                case (YaoQingType.挖矿):
                    tempStr = index.ToChnNum() + "、挖矿到" + yaoQing.f_intvalue + "级。";
                    if (zhujue.f_wakuang < yaoQing.f_intvalue)
                    {
                        tempStr = "[em6]" + tempStr + "[/em6]";
                        canYaoQing = false;
                    }
                    break;
                case (YaoQingType.采药):
                    tempStr = index.ToChnNum() + "、采药达到" + yaoQing.f_intvalue + "级。";
                    if (zhujue.f_caiyao < yaoQing.f_intvalue)
                    {
                        tempStr = "[em6]" + tempStr + "[/em6]";
                        canYaoQing = false;
                    }
                    break;
                case (YaoQingType.打猎):
                    tempStr = index.ToChnNum() + "、打猎达到" + yaoQing.f_intvalue + "级。";
                    if (zhujue.f_dalie < yaoQing.f_intvalue)
                    {
                        tempStr = "[em6]" + tempStr + "[/em6]";
                        canYaoQing = false;
                    }
                    break;
                case (YaoQingType.锻造):
                    tempStr = index.ToChnNum() + "、锻造达到" + yaoQing.f_intvalue + "级。";
                    if (zhujue.f_duanzao < yaoQing.f_intvalue)
                    {
                        tempStr = "[em6]" + tempStr + "[/em6]";
                        canYaoQing = false;
                    }
                    break;
                case (YaoQingType.炼丹):
                    tempStr = index.ToChnNum() + "、炼丹达到" + yaoQing.f_intvalue + "级。";
                    if (zhujue.f_liandan < yaoQing.f_intvalue)
                    {
                        tempStr = "[em6]" + tempStr + "[/em6]";
                        canYaoQing = false;
                    }
                    break;
                case (YaoQingType.裁缝):
                    tempStr = index.ToChnNum() + "、裁缝达到" + yaoQing.f_intvalue + "级。";
                    if (zhujue.f_caifeng < yaoQing.f_intvalue)
                    {
                        tempStr = "[em6]" + tempStr + "[/em6]";
                        canYaoQing = false;
                    }
                    break;
                case (YaoQingType.金钱):
                    tempStr = index.ToChnNum() + "、财富达到" + yaoQing.f_intvalue.ToGoldString() + "。";
                    if (zhujue.f_gold < yaoQing.f_intvalue)
                    {
                        tempStr = "[em6]" + tempStr + "[/em6]";
                        canYaoQing = false;
                    }
                    break;
                // Each teammate-count row runs its own query. The M_ZhuJue record itself is not
                // counted.
                case (YaoQingType.队友数量):
                    tempStr = index.ToChnNum() + "、拥有" + yaoQing.f_intvalue + "名或以上队友。";
                    List<M_Npc> tempList = M_Npc.FindEntities((M_Npc entity) =>
                      {
                          return entity.f_isteammate;
                      });
                    if (tempList.Count < yaoQing.f_intvalue)
                    {
                        tempStr = "[em6]" + tempStr + "[/em6]";
                        canYaoQing = false;
                    }
                    break;
                case (YaoQingType.男队友数量):
                    tempStr = index.ToChnNum() + "、拥有" + yaoQing.f_intvalue + "名或以上男性队友。";
                    List<M_Npc> tempList2 = M_Npc.FindEntities((M_Npc entity) =>
                    {
                        return entity.f_isteammate && entity.f_sex.Equals(Sex.男);
                    });
                    if (tempList2.Count < yaoQing.f_intvalue)
                    {
                        tempStr = "[em6]" + tempStr + "[/em6]";
                        canYaoQing = false;
                    }
                    break;
                case (YaoQingType.女队友数量):
                    tempStr = index.ToChnNum() + "、拥有" + yaoQing.f_intvalue + "名或以上女性队友。";
                    List<M_Npc> tempList3 = M_Npc.FindEntities((M_Npc entity) =>
                    {
                        return entity.f_isteammate && entity.f_sex.Equals(Sex.女);
                    });
                    if (tempList3.Count < yaoQing.f_intvalue)
                    {
                        tempStr = "[em6]" + tempStr + "[/em6]";
                        canYaoQing = false;
                    }
                    break;
                // FindEntity yields null when nothing matches (ConfirmCaiJi relies on this), so an
                // unknown f_stringvalue throws at the f_xing access below.
                case (YaoQingType.某人队友):
                    M_Npc tempNpc = null;
                    tempNpc = M_Npc.FindEntity((M_Npc entity) =>
                    {
                        return entity.f_name.Equals(yaoQing.f_stringvalue);
                    });
                    tempStr = index.ToChnNum() + "、将" + tempNpc.f_xing + tempNpc.f_ming + "邀请成为你的队友。";
                    if (!tempNpc.f_isteammate)
                    {
                        tempStr = "[em6]" + tempStr + "[/em6]";
                        canYaoQing = false;
                    }
                    break;
            }

            // Lines are joined with \n beneath the opening sentence, in row order.
            yaoqiu = yaoqiu + "\n" + tempStr;

        }

        // The conversation reads these two values. ConfirmYaoQing writes canyaoqing again only to
        // set it false when the team is full.
        DialogueLua.SetVariable("canyaoqing", canYaoQing);
        DialogueLua.SetVariable("yaoqingyaoqiu", yaoqiu);
    }

    /// <summary>
    /// Adds _npc to the team, unless six teammates already exist; in that case it sets canyaoqing
    /// false and returns with nothing changed. f_cengjingyaoqing marks the npc as invited at least
    /// once and is never cleared in this class. That is why 累计队友 goals count everyone ever invited
    /// rather than the current teammates.
    /// </summary>
    public void ConfirmYaoQing()
    {
        if (M_Npc.FindEntities((M_Npc entity) =>
          {
              return entity.f_isteammate;
          }).Count >= 6)
        {
            DialogueLua.SetVariable("canyaoqing", false);
            return;
        }
        // This list is taken before this npc joins. f_lastchuzhan is set only while fewer than two
        // teammates have it: with one already set, the newcomer becomes the second; with two, it
        // stays false.
        List<M_Npc> templist = M_Npc.FindEntities((M_Npc entity) =>
        {
            return entity.f_isteammate&&entity.f_lastchuzhan;
        });
        instance._npc.f_isteammate = true;
        instance._npc.f_cengjingyaoqing = true;
        if (templist.Count<2)
        {
            instance._npc.f_lastchuzhan = true;
        }
        List<M_Npc> zongmenname = M_Npc.FindEntities((M_Npc entity) =>
        {
            return entity.f_cengjingyaoqing;
        });
        List<M_MuBiao> menpaiManager = M_MuBiao.FindEntities((M_MuBiao entity) =>
        {
            return entity.f_type.Equals(MuBiaoType.累计队友) && !entity.f_isfinish;
        });
        foreach (M_MuBiao item in menpaiManager)
        {
            item.f_value = zongmenname.Count;
            if (item.f_iscurrent)
            {
                if (item.f_value.CompareTo(item.f_qty) >= 0)
                {
                    item.f_canget = true;
                }
                else
                    item.f_canget = false;
            }
        }
        // 队友资质 goals are matched through the rarity's enum name stored in f_param. They get the
        // count of teammates that share _npc's f_rare.
        List<M_Npc> templist1 = M_Npc.FindEntities((M_Npc entity) =>
        {
            return entity.f_isteammate && entity.f_rare.Equals(instance._npc.f_rare);
        });
        List<M_MuBiao> menpaiManager1 = M_MuBiao.FindEntities((M_MuBiao entity) =>
        {
            return entity.f_type.Equals(MuBiaoType.队友资质) && !entity.f_isfinish && instance._npc.f_rare.ToString().Equals(entity.f_param);
        });
        foreach (M_MuBiao item in menpaiManager1)
        {
            item.f_value = templist1.Count;
            if (item.f_iscurrent)
            {
                if (item.f_value.CompareTo(item.f_qty) >= 0)
                {
                    item.f_canget = true;
                }
                else
                    item.f_canget = false;
            }
        }
        // After the save, setNPCInfo rebuilds the options so the teammate entries appear. The
        // variables from the 入队 quest message are then applied on top.
        DB.Save();
        DialogueLua.SetVariable("f_isteammate", instance._npc.f_isteammate);
        instance.setNPCInfo(instance._npc);
        GameResult.Begin();
        GameResult.Append(instance._npc.f_xing + instance._npc.f_ming + "成为了你的队友", ResultType.GOOD);
        SetVariables(GameQuest.ReceiveMsg(new QuestMsg(instance._npc,"入队")));
        DS.setEvent(DS_Event.duiyou);
    }
    /// <summary>
    /// Removes _npc from the team and clears f_lastchuzhan. Only 队友资质 goals are recounted; 累计队友
    /// goals stay as they are because f_cengjingyaoqing remains set. The 离队 quest message is sent,
    /// but its returned info is not passed to SetVariables the way the 入队 one is.
    /// </summary>
    public void GaoBie()
    {
        instance._npc.f_isteammate = false;
        instance._npc.f_lastchuzhan = false;
        List<M_Npc> templist = M_Npc.FindEntities((M_Npc entity) =>
        {
            return entity.f_isteammate && entity.f_rare.Equals(instance._npc.f_rare);
        });
        List<M_MuBiao> menpaiManager = M_MuBiao.FindEntities((M_MuBiao entity) =>
        {
            return entity.f_type.Equals(MuBiaoType.队友资质) && !entity.f_isfinish && instance._npc.f_rare.ToString().Equals(entity.f_param);
        });
        foreach (M_MuBiao item in menpaiManager)
        {
            item.f_value = templist.Count;
            if (item.f_iscurrent)
            {
                if (item.f_value.CompareTo(item.f_qty) >= 0)
                {
                    item.f_canget = true;
                }
                else
                    item.f_canget = false;
            }
        }
        DB.Save();
        DialogueLua.SetVariable("f_isteammate", instance._npc.f_isteammate);
        GameResult.Begin();
        GameResult.Append(instance._npc.f_xing + instance._npc.f_ming + "离开了你的队伍", ResultType.NORMAL);
        DuiYouPage.UpdateCount();

        GameQuest.ReceiveMsg(new QuestMsg(instance._npc, "离队"));
    }

    /// <summary>
    /// Sets one canteach flag per crafting skill. A flag is true only when _npc's level is strictly
    /// higher than that of M_ZhuJue record 0, so equal levels cannot be taught.
    /// </summary>
    public void QingJiao()
    {
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        DialogueLua.SetVariable("canteachwakuang", instance._npc.f_wakuang > zhujue.f_wakuang);
        DialogueLua.SetVariable("canteachcaiyao", instance._npc.f_caiyao > zhujue.f_caiyao);
        DialogueLua.SetVariable("canteachdalie", instance._npc.f_dalie > zhujue.f_dalie);
        DialogueLua.SetVariable("canteachduanzao",instance._npc.f_duanzao > zhujue.f_duanzao);
        DialogueLua.SetVariable("canteachliandan", instance._npc.f_liandan > zhujue.f_liandan);
        DialogueLua.SetVariable("canteachcaifeng", instance._npc.f_caifeng > zhujue.f_caifeng);
    }


    /// <summary>
    /// Applies the teaching chosen in the conversation, read from the Lua variable qijiaojineng. It
    /// spends one xingdongli, raises the matching skill by one and keeps the new level in lv; a
    /// value that matches none of the six names leaves lv at 0. Ungranted recipes of that skill
    /// with f_lv up to lv are then marked f_geted and added as bag records owned by ZhuJue.
    /// </summary>
    public void ConfiemQingJiao()
    {
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        zhujue.f_xingdongli--;
        string jineng = DialogueLua.GetVariable("qijiaojineng").AsString;
        int lv = 0;
        if (jineng.Equals("挖矿"))
        {
            lv = ++zhujue.f_wakuang;
        }else if (jineng.Equals("采药"))
        {
            lv = ++zhujue.f_caiyao;
        }else if (jineng.Equals("打猎"))
        {
            lv = ++zhujue.f_dalie;
        }else if (jineng.Equals("锻造"))
        {
            lv = ++zhujue.f_duanzao;
        }else if (jineng.Equals("炼丹"))
        {
            lv = ++zhujue.f_liandan;
        }else if (jineng.Equals("裁缝"))
        {
            lv = ++zhujue.f_caifeng;
        }

         // The table has six entries, so lv must be 0 to 5 when it indexes the table below. The
         // number shown is the same cap that getCaijilv applies to the team's summed level; for
         // example, lv 3 shows 12.
         int[] nextLvExp = new int[] { 2, 5, 8, 12, 16, 20 };//技艺下个等级所需的累计经验。

        GameResult.Begin();
        GameResult.Append(jineng+"技能等级上升到了"+lv+"级",ResultType.GOOD);
        GameResult.Append("队伍累计等级上限上升到了"+ nextLvExp[lv] + "级", ResultType.GOOD);

        // Recipes are granted cumulatively: reaching lv 3 also grants any unclaimed lv 1 or lv 2
        // recipe of the same type. f_geted keeps a recipe from being granted twice.
        List<M_GQingJiaoPeiFang> peiFangs = M_GQingJiaoPeiFang.FindEntities((M_GQingJiaoPeiFang entity) =>
        {
            return entity.f_type.Equals(jineng) && entity.f_lv <= lv && !entity.f_geted;
        });
        if (peiFangs.Count > 0)
        {
            for (int i = 0; i < peiFangs.Count; i++)
            {
                peiFangs[i].f_geted = true;
                // Each recipe's f_peifangname must name an M_GItem. Otherwise daoju is null and
                // the field reads below throw.
                M_GItem daoju = M_GItem.FindEntity((M_GItem entity) =>
                {
                    return entity.f_name.Equals(peiFangs[i].f_peifangname);
                });

                //创建
                M_XingNang instance = M_XingNang.NewEntity();
                // The local variable named instance, declared just above, shadows the static field
                // within this block. The new record gets a fresh ID string as f_name and a
                // quantity of 1.
                instance.f_name = ID.create().ToString();
                instance.f_juesename = "ZhuJue";
                instance.f_daojuname = daoju.f_name;
                instance.f_qty = 1;
                instance.f_type = daoju.f_type;
                instance.f_rare = daoju.f_rare;
                instance.f_isnew = true;
                GameResult.Append("获得了 " + daoju.f_chnname, ResultType.GOOD);
            }
        }

        // One save covers the skill level, the spent xingdongli, the f_geted flags and the new bag
        // records.
        DB.Save();
        Top.UpdateTop();
        DialogueLua.SetVariable("xingdongli", zhujue.f_xingdongli);

    }

    /// <summary>
    /// Fills up to three teaching slots for _npc. The six slot variables are cleared first. Each
    /// unlearned M_JiaoXue row of _npc is then shown, unless its f_qianzhi names a prerequisite
    /// whose f_islearn is still false. Visible rows take consecutive slots from 1, so a hidden row
    /// leaves no gap. backdialogue gets a conversation title chosen by sect: three sects have their
    /// own title, and every other sect gets Start.
    /// </summary>
    public void XueXiWuGong()
    {
        DialogueLua.SetVariable("jiaoxuewugong1", "");
        DialogueLua.SetVariable("jiaoxuewugong2", "");
        DialogueLua.SetVariable("jiaoxuewugong3", "");
        DialogueLua.SetVariable("wugongname1", "");
        DialogueLua.SetVariable("wugongname2", "");
        DialogueLua.SetVariable("wugongname3", "");
        List<M_JiaoXue> templist = M_JiaoXue.FindEntities((M_JiaoXue entity) =>
        {
            return entity.f_juesename.Equals(instance._npc.f_name) && !entity.f_islearn;
        });
        int index = 1;
        foreach (M_JiaoXue jiaoxue in templist)
        {
            bool showInfo = true;
            if (!string.IsNullOrEmpty(jiaoxue.f_qianzhi))
            {
                // The prerequisite is looked up by f_mijiname across all rows, not just those of
                // _npc. It must exist, or the f_islearn read throws.
                M_JiaoXue qianzhigongfa = M_JiaoXue.FindEntity((M_JiaoXue entity) =>
                {
                    return entity.f_mijiname.Equals(jiaoxue.f_qianzhi);
                });
                if (!qianzhigongfa.f_islearn)
                {
                    showInfo = false;
                }
            }
            if (showInfo)
            {
                M_GItem daoju = M_GItem.FindEntity((M_GItem entity) =>
                {
                    return entity.f_name.Equals(jiaoxue.f_mijiname);
                });

                // jiaoxuewugongN holds the display text with the +1 rarity tag, and wugongnameN
                // holds the key that SelectWuGong reads back.
                DialogueLua.SetVariable("jiaoxuewugong" + index, "[em" + ((int)jiaoxue.f_mijirare + 1) + "]" + daoju.f_chnname + "[/em" + ((int)jiaoxue.f_mijirare + 1) + "]");
                DialogueLua.SetVariable("wugongname" + index, jiaoxue.f_mijiname);
                index++;
            }
        }
        if (instance._npc.f_menpai.Equals(MenPai.长风镖局))
        {
            DialogueLua.SetVariable("backdialogue", "YunBiao");
        }
        else
        if (instance._npc.f_menpai.Equals(MenPai.追魂阁))
        {
            DialogueLua.SetVariable("backdialogue", "ShaShou");
        }
        else
        if (instance._npc.f_menpai.Equals(MenPai.六扇门))
        {
            DialogueLua.SetVariable("backdialogue", "LiuShanMen");
        }
        else
        {
            DialogueLua.SetVariable("backdialogue", "Start");
        }
    }


    /// <summary>
    /// SelectWuGong and TouShiWuGong take the slot number i of a shown entry and run the same
    /// requirement check. The paid and unpaid paths separate only in ConfirmXueXiWuGong, which
    /// receives its own flag.
    /// </summary>
    public void SelectWuGong(int i)
    {
        SelectWuGong(i, false);
    }

    public void TouShiWuGong(int i)
    {
        SelectWuGong(i, true);
    }

    /// <summary>
    /// Builds the requirement text for slot i and stores what ConfirmXueXiWuGong needs. It reads
    /// the item key from wugongname{i}, so XueXiWuGong must have filled that slot first. Each
    /// requirement that applies adds a numbered line in the same style as YaoQing; failed lines are
    /// wrapped in [em6] and clear fuhezizhi. xuexiwugong keeps the key so the confirm step finds
    /// the same M_JiaoXue row.
    /// </summary>
    void SelectWuGong(int i,bool isTouShi)
    {
        string wugong = DialogueLua.GetVariable("wugongname" + i).AsString;
        M_GItem daoju = M_GItem.FindEntity((M_GItem entity) =>
        {
            return entity.f_name.Equals(wugong);
        });
        M_JiaoXue jiaoxue = M_JiaoXue.FindEntity((M_JiaoXue entity) =>
        {
            return entity.f_mijiname.Equals(wugong);
        });
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        bool fuHeZiZhi = true;
        string tempResult = "你只有满足了以下的要求，我才能将这" + daoju.f_chnname + "传授与你。";
        int index = 0;
        string zhenxiaoResult = "";

        // Weapon mastery is required only when f_wuyi is above 0. f_mijitype decides which mastery
        // field of the M_ZhuJue record is compared.
        if (jiaoxue.f_wuyi > 0)
        {
            index++;
            if (jiaoxue.f_mijitype.Equals(BingQiType.拳))
            {
                zhenxiaoResult=index.ToChnNum()+"、拳掌精通达到" + jiaoxue.f_wuyi + "。";

                if (zhujue.f_quanzhang < jiaoxue.f_wuyi)
                {
                    zhenxiaoResult = "[em6]" + zhenxiaoResult + "[/em6]";
                    fuHeZiZhi = false;
                }
            }else if (jiaoxue.f_mijitype.Equals(BingQiType.刀)||jiaoxue.f_mijitype.Equals(BingQiType.剑))
            {
                zhenxiaoResult = index.ToChnNum() + "、刀剑精通达到" + jiaoxue.f_wuyi + "。";

                if (zhujue.f_daojian < jiaoxue.f_wuyi)
                {
                    zhenxiaoResult = "[em6]" + zhenxiaoResult + "[/em6]";
                    fuHeZiZhi = false;
                }
            }
            else if (jiaoxue.f_mijitype.Equals(BingQiType.枪) || jiaoxue.f_mijitype.Equals(BingQiType.棍))
            {
                zhenxiaoResult = index.ToChnNum() + "、枪棒精通达到" + jiaoxue.f_wuyi + "。";

                if (zhujue.f_qiangbang < jiaoxue.f_wuyi)
                {
                    zhenxiaoResult = "[em6]" + zhenxiaoResult + "[/em6]";
                    fuHeZiZhi = false;
                }
            }
            else if (jiaoxue.f_mijitype.Equals(BingQiType.暗器))
            {
                zhenxiaoResult = index.ToChnNum() + "、暗器精通达到" + jiaoxue.f_wuyi + "。";

                if (zhujue.f_anqi < jiaoxue.f_wuyi)
                {
                    zhenxiaoResult = "[em6]" + zhenxiaoResult + "[/em6]";
                    fuHeZiZhi = false;
                }
            }
            else if (jiaoxue.f_mijitype.Equals(BingQiType.内功) || jiaoxue.f_mijitype.Equals(BingQiType.剑))
            {
                zhenxiaoResult = index.ToChnNum() + "、内功精通达到" + jiaoxue.f_wuyi + "。";

                if (zhujue.f_neigong < jiaoxue.f_wuyi)
                {
                    zhenxiaoResult = "[em6]" + zhenxiaoResult + "[/em6]";
                    fuHeZiZhi = false;
                }
            }

            tempResult = tempResult + "\n"+zhenxiaoResult;

        }

        // The attribute requirements compare the base value plus its _plus field, as YaoQing does.
        if (jiaoxue.f_lvli > 0)
        {
            index++;
            zhenxiaoResult = index.ToChnNum() + "、膂力达到" + jiaoxue.f_lvli + "。";
            if (zhujue.f_lvli + zhujue.f_lvli_plus < jiaoxue.f_lvli)
            {
                zhenxiaoResult = "[em6]" + zhenxiaoResult + "[/em6]";
                fuHeZiZhi = false;
            }
            tempResult = tempResult + "\n"+zhenxiaoResult;
        }

        if (jiaoxue.f_gengu > 0)
        {
            index++;

            zhenxiaoResult = index.ToChnNum() + "、根骨达到" + jiaoxue.f_gengu + "。";
            if (zhujue.f_gengu + zhujue.f_genfu_plus < jiaoxue.f_gengu)
            {
                zhenxiaoResult = "[em6]" + zhenxiaoResult + "[/em6]";
                fuHeZiZhi = false;
            }
            tempResult = tempResult + "\n"+zhenxiaoResult;
        }

        if (jiaoxue.f_tipo > 0)
        {
            index++;
            zhenxiaoResult = index.ToChnNum() + "、体魄达到" + jiaoxue.f_tipo + "。";
            if (zhujue.f_tipo + zhujue.f_tipo_plus < jiaoxue.f_tipo)
            {
                zhenxiaoResult = "[em6]" + zhenxiaoResult + "[/em6]";
                fuHeZiZhi = false;
            }
            tempResult = tempResult + "\n"+zhenxiaoResult;
        }

        if (jiaoxue.f_shenfa > 0)
        {
            index++;
            zhenxiaoResult = index.ToChnNum() + "、身法达到" + jiaoxue.f_shenfa + "。";
            if (zhujue.f_shenfa + zhujue.f_shenfa_plus < jiaoxue.f_shenfa)
            {
                zhenxiaoResult = "[em6]" + zhenxiaoResult + "[/em6]";
                fuHeZiZhi = false;
            }
            tempResult = tempResult + "\n"+zhenxiaoResult;
        }
        // f_jigoulv is checked only when _npc belongs to one of the three listed sects. It is
        // compared with that sect's counter on M_JiGou record 0, and a shortfall appends the
        // progress as [current/required].
        if (jiaoxue.f_jigoulv > 0)
        {
            if (instance._npc.f_menpai.Equals(MenPai.六扇门) || instance._npc.f_menpai.Equals(MenPai.长风镖局) || instance._npc.f_menpai.Equals(MenPai.追魂阁))
            {
                M_JiGou struc = M_JiGou.GetEntity(0);
                index++;
                if (instance._npc.f_menpai.Equals(MenPai.六扇门))
                {
                    zhenxiaoResult = index.ToChnNum() + "、完成" + jiaoxue.f_jigoulv + "次六扇门的委托。";
                    if (struc.f_liushanmenexp < jiaoxue.f_jigoulv)
                    {
                        zhenxiaoResult =zhenxiaoResult+ "[" + struc.f_liushanmenexp + "/" + jiaoxue.f_jigoulv+"]";
                        zhenxiaoResult = "[em6]" + zhenxiaoResult + "[/em6]";
                        fuHeZiZhi = false;
                    }
                }
                else if (instance._npc.f_menpai.Equals(MenPai.追魂阁))
                {
                    zhenxiaoResult = index.ToChnNum() + "、完成" + jiaoxue.f_jigoulv + "次追魂阁的委托。";
                    if (struc.f_zhuihungeexp < jiaoxue.f_jigoulv-1)
                    {
                        zhenxiaoResult = zhenxiaoResult + "[" + struc.f_zhuihungeexp + "/" + jiaoxue.f_jigoulv + "]";
                        zhenxiaoResult = "[em6]" + zhenxiaoResult + "[/em6]";
                        fuHeZiZhi = false;
                    }
                }
                else if (instance._npc.f_menpai.Equals(MenPai.长风镖局))
                {
                    zhenxiaoResult = index.ToChnNum() + "、完成" + jiaoxue.f_jigoulv + "次长风镖局的委托。";
                    if (struc.f_biaojuexp < jiaoxue.f_jigoulv-1)
                    {
                        zhenxiaoResult = zhenxiaoResult + "[" + struc.f_biaojuexp + "/" + jiaoxue.f_jigoulv + "]";
                        zhenxiaoResult = "[em6]" + zhenxiaoResult + "[/em6]";
                        fuHeZiZhi = false;
                    }
                }

                tempResult = tempResult + "\n" + zhenxiaoResult;
            }
        }


        // xuexizizhi carries the text and fuhezizhi the pass flag. enoughgold is set
        // independently, so the conversation sees both conditions.
        DialogueLua.SetVariable("xuexizizhi", tempResult);
        DialogueLua.SetVariable("fuhezizhi", fuHeZiZhi);
        //学武功时没有钱
        DialogueLua.SetVariable("enoughgold", zhujue.f_gold >= jiaoxue.f_cost);
        // Spaces are removed from the cost text before it is shown.
        DialogueLua.SetVariable("xuexicost", jiaoxue.f_cost.ToGoldString().Replace(" ",""));
        DialogueLua.SetVariable("xuexipercent", "");
        DialogueLua.SetVariable("xuexiwugong", wugong);
        DialogueLua.SetVariable("xuexiwugongname", daoju.f_chnname);
        // xuexipercent was cleared above and is filled only when some progress exists. f_jindu
        // counts in tenths, so 4 reads as four 成 of the 10 that complete the art.
        if (jiaoxue.f_jindu>0)
        {
            DialogueLua.SetVariable("xuexipercent", "你当前已经领悟了[em6]"+jiaoxue.f_jindu.ToChnNum()+"成[/em6]要诀。");
        }
    }
    /// <summary>
    /// Performs one study session on the art stored in xuexiwugong. The paid path rolls 2 to 5 (int
    /// Random.Range excludes its max), deducts f_cost and records it through DS.setCost; the
    /// isTouShi path rolls 0 to 3 and takes 5 f_xiayi instead. Either way one xingdongli is spent
    /// and the roll is added to f_jindu. Reaching 10 adds the item to the bag and marks the row
    /// learned.
    /// </summary>
    public void ConfirmXueXiWuGong(bool isTouShi)
    {
        string wugong = DialogueLua.GetVariable("xuexiwugong").AsString;
        M_GItem daoju = M_GItem.FindEntity((M_GItem entity) =>
        {
            return entity.f_name.Equals(wugong);
        });
        M_JiaoXue jiaoxue = M_JiaoXue.FindEntity((M_JiaoXue entity) =>
        {
            return entity.f_mijiname.Equals(wugong);
        });
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        int jieguo = 0;
        if (!isTouShi)
        {
            jieguo = UnityEngine.Random.Range(2, 6);
            zhujue.f_gold = zhujue.f_gold - jiaoxue.f_cost;
            // On the paid path, rolls 2 and 3 give xuexijieguo 1, and rolls 4 and 5 give 2.
            if (jieguo <= 3)
            {
                DialogueLua.SetVariable("xuexijieguo", 1);
                SE.OK1.Play();
            }
            else
            {
                DialogueLua.SetVariable("xuexijieguo", 2);
                 SE.OK2.Play();

            }
            DS.setCost(DS_Cost.学习武功, jiaoxue.f_cost);
        }else
        {
            jieguo = UnityEngine.Random.Range(0, 4);
            zhujue.f_xiayi-=5;
            // On the unpaid path, rolls 0 and 1 give xuexijieguo 1, and rolls 2 and 3 give 2.
            if (jieguo <= 1)
            {
                DialogueLua.SetVariable("xuexijieguo", 1);
                SE.OK1.Play();
            }
            else
            {
                DialogueLua.SetVariable("xuexijieguo", 2);
                SE.OK2.Play();

            }
        }
        zhujue.f_xingdongli--;
        jiaoxue.f_jindu = jiaoxue.f_jindu + jieguo;
        
        // Progress is capped at 10. For example, f_jindu 8 plus a roll of 4 becomes 10, completes
        // the art and sets xuexijieguo to 3.
        if (jiaoxue.f_jindu >= 10)
        {
            jiaoxue.f_jindu = 10;
            //创建
            M_XingNang instance = M_XingNang.NewEntity();
            // The local variable instance shadows the static field within this block. The art's
            // item goes to ZhuJue as a new record with a quantity of 1.
            instance.f_name = ID.create().ToString();
            instance.f_daojuname = daoju.f_name;
            instance.f_juesename = "ZhuJue";
            instance.f_type = daoju.f_type;
            instance.f_qty = 1;
            instance.f_rare = daoju.f_rare;
            instance.f_isnew = true;
            jiaoxue.f_islearn = true;
            DialogueLua.SetVariable("xuexijieguo",3);
        }
        // Mastery gain is the roll times (rarity + 1), divided by 3 and rounded. A roll of 4 on
        // rarity value 2 gives 4*3/3 = 4; a roll of 2 on rarity value 0 gives 0.67, which rounds
        // to 1. The product is an int before the float division.
        int getExp = Mathf.RoundToInt(jieguo * ((int)daoju.f_rare + 1) / 3f);
        string wugonginfo = null;
        if (getExp > 0)
        {
            if (jiaoxue.f_mijitype.Equals(BingQiType.拳))
            {
                  // Each branch clamps the gain to the room left below f_wuxuexiuwei. A mastery
                  // already at the cap gains nothing, and wugonginfo stays null.
                  getExp = Mathf.Min(getExp, zhujue.f_wuxuexiuwei - zhujue.f_quanzhang);
                if (getExp > 0)
                {
                    zhujue.f_quanzhang += getExp;
                    wugonginfo = "拳掌精通 +" + getExp;
                }
            }else if (jiaoxue.f_mijitype.Equals(BingQiType.刀)||jiaoxue.f_mijitype.Equals(BingQiType.剑))
            {
                getExp = Mathf.Min(getExp, zhujue.f_wuxuexiuwei - zhujue.f_daojian);
                if (getExp > 0)
                {
                    zhujue.f_daojian += getExp;
                    wugonginfo = "刀剑精通 +" + getExp;
                }
            }
            else if (jiaoxue.f_mijitype.Equals(BingQiType.枪) || jiaoxue.f_mijitype.Equals(BingQiType.棍))
            {
                getExp = Mathf.Min(getExp, zhujue.f_wuxuexiuwei - zhujue.f_qiangbang);
                if (getExp > 0)
                {
                    zhujue.f_qiangbang += getExp;
                    wugonginfo = "枪棒精通 +" + getExp;
                }
            }
            else if (jiaoxue.f_mijitype.Equals(BingQiType.暗器))
            {
                getExp = Mathf.Min(getExp, zhujue.f_wuxuexiuwei - zhujue.f_anqi);
                if (getExp > 0)
                {
                    zhujue.f_anqi += getExp;
                    wugonginfo = "暗器精通 +" + getExp;
                }
            }
            else if (jiaoxue.f_mijitype.Equals(BingQiType.内功)||jiaoxue.f_mijitype.Equals(BingQiType.剑))
            {
                getExp = Mathf.Min(getExp, zhujue.f_wuxuexiuwei - zhujue.f_neigong);
                if (getExp > 0)
                {
                    zhujue.f_neigong += getExp;
                    wugonginfo = "内功精通 +" + getExp;
                }
            }
        }
        DB.Save();
        Top.UpdateTop();
        GameResult.Begin();
        // The message reports completion first; otherwise a zero roll, which only the unpaid path
        // can produce; otherwise the tenths gained.
        if (jiaoxue.f_jindu == 10)
        {
            GameResult.Append("获得了「" + wugong + "」", ResultType.GOOD);
        }
        else if (jieguo == 0)
        {
            GameResult.Append("没有领悟到" + wugong + "的任何要诀", ResultType.BAD);
        }
        else
        {
            GameResult.Append("领悟了" + wugong + "的" + jieguo.ToChnNum() + "成要决", ResultType.NORMAL);
        }
        if (wugonginfo != null)
        {
            GameResult.Append(wugonginfo, ResultType.GOOD);
        }if (isTouShi)
        {
            GameResult.Append("侠义值 -5", ResultType.BAD);
        }
        DialogueLua.SetVariable("xingdongli", zhujue.f_xingdongli);
        // Refreshing the slots after a completion drops the learned entry and shows entries that
        // named it as f_qianzhi.
        XueXiWuGong();
    }

    /// <summary>
    /// Shows the face of M_ZhuJue record 0 from Prefabs/Face/ZhuJue, with a white name and no
    /// detail button. _npc is left unchanged, so ReturnNPCTouXiang can restore the partner's
    /// portrait.
    /// </summary>
    public void ShowZhuJueTouXiang()
    {
        //头像信息
        instance.touxiangNode.removeAllChildren();
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        instance.touxiangNode.gameObject.SetActive(true);
        instance.nameLabel.transform.parent.gameObject.SetActive(true);
        instance.nameLabel.text = zhujue.f_xing + zhujue.f_ming;
        instance.npcdetailButton.SetActive(false);
        instance.nameLabel.color = new Color32(255, 255, 255, 255);
        Instantiate(Resources.Load("Prefabs/Face/ZhuJue"), instance.touxiangNode);
    }
    /// <summary>
    /// Redraws _npc through setNPC, replacing what ShowZhuJueTouXiang put in the node.
    /// </summary>
    public void ReturnNPCTouXiang()
    {
        instance.setNPC(instance._npc);
    }
    /// <summary>
    /// Hides all three portrait elements and empties the node, without changing _npc.
    /// </summary>
    public void RemoveTouXiang()
    {
        instance.touxiangNode.removeAllChildren();
        instance.touxiangNode.gameObject.SetActive(false);
        instance.nameLabel.transform.parent.gameObject.SetActive(false);
        instance.npcdetailButton.SetActive(false);
    }


    /// <summary>
    /// Entry for gathering spots. It clears the four slot pairs and the mission variables, then
    /// lists npc's M_CaiJi rows: caijiN gets the item key that SelectCaiLiao reads back, and
    /// caijinameN the tagged display name, with N starting at 1. Only 挖矿, 采药 and 打猎 set a verb; for
    /// any other type typeStr stays null, which string concatenation renders as empty. The final
    /// setNPC stores npc as _npc, which SelectCaiLiao, ConfirmCaiJi and getCaijilv depend on.
    /// </summary>
    public static void CaiJiStart(M_Npc npc)
    {
        DialogueManager.StopConversation();
        clearMisson();
        DialogueLua.SetVariable("caijiname1", "");
        DialogueLua.SetVariable("caijiname2", "");
        DialogueLua.SetVariable("caijiname3", "");
        DialogueLua.SetVariable("caijiname4", "");

        DialogueLua.SetVariable("caiji1", "");
        DialogueLua.SetVariable("caiji2", "");
        DialogueLua.SetVariable("caiji3", "");
        DialogueLua.SetVariable("caiji4", "");

        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        DialogueLua.SetVariable("xingdongli", zhujue.f_xingdongli);

        string npcinfo;

        JueSeType tempType = npc.f_type;
        string typeStr =null;
        switch (tempType)
        {
            case JueSeType.挖矿:
                typeStr = "开采";
                break;
            case JueSeType.采药:
                typeStr = "采集";
                break;
            case JueSeType.打猎:
                typeStr = "狩猎";
                break;
        }

        npcinfo = "这里能够" + typeStr + "得到材料有";

        List<M_CaiJi> caijiList = M_CaiJi.FindEntities((M_CaiJi entity) =>
        {
            return entity.f_npcname.Equals(npc.f_name);
        });


        // Lower rarity comes first. List.Sort is not stable, so rows with equal rarity have no
        // guaranteed order.
        caijiList.Sort((M_CaiJi x, M_CaiJi y) => {
            return (int)x.f_itemrare - (int)y.f_itemrare;
        });

        for (int i = 0; i < caijiList.Count; i++)
        {
            M_CaiJi caiji = caijiList[i];
            // Every row's f_itemname must match an M_GItem; otherwise item is null and the name
            // access throws.
            M_GItem item = M_GItem.FindEntity((M_GItem entity) =>
            {
                return entity.f_name.Equals(caiji.f_itemname);
            });

            if (i>0)
            {
                npcinfo += "、";
            }
            string chnname = "[em" + ((int)caiji.f_itemrare + 1) + "]" + item.f_chnname + "[/em" + ((int)caiji.f_itemrare + 1) + "]";
            npcinfo += chnname;
            DialogueLua.SetVariable("caiji" + (i + 1), caiji.f_itemname);
            DialogueLua.SetVariable("caijiname" + (i + 1), chnname);
        }
        npcinfo = npcinfo + "。我该" + typeStr + "哪一种呢？";
        npcinfo += "。";
        DialogueLua.SetVariable("StartWord", npcinfo);
        DialogueManager.StartConversation("CaiJiStart");
        instance.setNPC(npc);
    }

    /// <summary>
    /// Tells the conversation whether the team can gather the item in slot i, and stores its key in
    /// cailiao for ConfirmCaiJi. The team level from getCaijilv must reach the row's f_yaoqiulv.
    /// lastcaijitimes receives the remaining f_caijinum either way. Here typeStr is the JueSeType
    /// name itself, and showTitle comes from the same three-case switch as in CaiJiStart.
    /// </summary>
    public void SelectCaiLiao(int i)
    {
        JueSeType tempType = instance._npc.f_type;
        string typeStr = tempType.ToString();
        string showTitle = null;
        switch (tempType)
        {
            case JueSeType.挖矿:
                showTitle = "开采";
                break;
            case JueSeType.采药:
                showTitle = "采集";
                break;
            case JueSeType.打猎:
                showTitle = "狩猎";
                break;
        }

        string cailiao = DialogueLua.GetVariable("caiji"+i).AsString;
        M_GItem daoju = M_GItem.FindEntity((M_GItem entity) =>
        {
            return entity.f_name.Equals(cailiao);
        });
        DialogueLua.SetVariable("cailiao", cailiao);

        // Matching on both the item and the npc name picks this spot's row, even when another spot
        // lists the same item.
        M_CaiJi caiji = M_CaiJi.FindEntity((M_CaiJi entity) =>
         {
             return entity.f_itemname.Equals(cailiao)&&entity.f_npcname.Equals(instance._npc.f_name);
         });

        int caijilv = instance.getCaijilv();
        if (caijilv>=caiji.f_yaoqiulv)
        {
            string tempInfo = "";

            tempInfo ="当前队伍的累计"+ typeStr + "等级是[em6]" + caijilv + "[/em6]级，预计能够"+ showTitle + "到[em6]" + caiji.f_qtymin + "~" + caiji.f_qtymax + "[/em6]份" + daoju.f_chnname+"，还能"+showTitle+"[em6]" + caiji.f_caijinum + "[/em6]次。那么，要开始"+showTitle+"了吗？";
            DialogueLua.SetVariable("fuhecaijizizhi", true);
            DialogueLua.SetVariable("caijizizhi", tempInfo);

        }else
        {
            string tempInfo = "";
            tempInfo = "获取" + daoju.f_chnname + "需要队伍的累计"+typeStr+"等级达到[em6]"+ caiji.f_yaoqiulv + "[/em6]级，但当前等级只有[em6]" + caijilv + "[/em6]级，只能就此作罢了。";
            DialogueLua.SetVariable("fuhecaijizizhi", false);
            DialogueLua.SetVariable("caijizizhi", tempInfo);
        }
        DialogueLua.SetVariable("lastcaijitimes", caiji.f_caijinum);
    }

    /// <summary>
    /// Gathers once from the row chosen in SelectCaiLiao. The quantity is uniform between f_qtymin
    /// and f_qtymax inclusive; the +1 is needed because the int Random.Range excludes its max.
    /// </summary>
    public void ConfirmCaiJi()
    {
        string cailiao = DialogueLua.GetVariable("cailiao").AsString;
        M_GItem daoju = M_GItem.FindEntity((M_GItem entity) =>
        {
            return entity.f_name.Equals(cailiao);
        });

        M_CaiJi caiji = M_CaiJi.FindEntity((M_CaiJi entity) =>
        {
            return entity.f_itemname.Equals(cailiao) && entity.f_npcname.Equals(instance._npc.f_name);
        });
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);

        int getNum = UnityEngine.Random.Range(caiji.f_qtymin, caiji.f_qtymax+1);
        // caijijieguo is 1 below the rounded midpoint and 2 at or above it. For min 2 and max 5,
        // the midpoint 3.5 rounds to 4, so 2 or 3 gives 1, and 4 or 5 gives 2.
        if (getNum<Mathf.RoundToInt((caiji.f_qtymin+caiji.f_qtymax)/2f))
        {
            DialogueLua.SetVariable("caijijieguo", 1);
            SE.OK1.Play();
        }else
        {
             DialogueLua.SetVariable("caijijieguo", 2);
            SE.OK2.Play();
        }
        GameResult.Begin();
        GameResult.Append("获得了「" + daoju.f_chnname + "」×"+ getNum, ResultType.GOOD);

        int[] nextLvExp = new int[] { 2, 5, 8, 12, 16, 20 };//技艺下个等级所需的累计经验。
        // The item type decides which gathering skill earns one exp; other item types earn none
        // and fire no event. A level-up needs the level below 5 and the exp at or above
        // GetCaiJiExp of the current level. The threshold is subtracted, so surplus exp carries
        // over, and the new level of at most 5 stays within nextLvExp's six entries.
        switch (daoju.f_type)
        {
            case ItemType.矿石:
                zhujue.f_wakuang_exp += 1;
                if (zhujue.f_wakuang<5 && zhujue.f_wakuang_exp >= zhujue.f_wakuang.GetCaiJiExp())
                {
                    zhujue.f_wakuang_exp = zhujue.f_wakuang_exp - zhujue.f_wakuang.GetCaiJiExp();
                    zhujue.f_wakuang++;
                    GameResult.Append("挖矿技能等级上升到了" + zhujue.f_wakuang + "级", ResultType.GOOD);
                    GameResult.Append("队伍累计等级上限上升到了" + nextLvExp[zhujue.f_wakuang] + "级", ResultType.GOOD);
                }
                DS.setEvent(DS_Event.wakuang);
                break;
            case ItemType.草药:
                zhujue.f_caiyao_exp += 1;
                if (zhujue.f_caiyao<5 && zhujue.f_caiyao_exp >= zhujue.f_caiyao.GetCaiJiExp())
                {
                    zhujue.f_caiyao_exp = zhujue.f_caiyao_exp - zhujue.f_caiyao.GetCaiJiExp();
                    zhujue.f_caiyao++;
                    GameResult.Append("采药技能等级上升到了" + zhujue.f_caiyao + "级", ResultType.GOOD);
                    GameResult.Append("队伍累计等级上限上升到了" + nextLvExp[zhujue.f_caiyao] + "级", ResultType.GOOD);
                }
                DS.setEvent(DS_Event.caiyao);
                break;
            case ItemType.皮毛:
                zhujue.f_dalie_exp += 1;
                if (zhujue.f_dalie<5 && zhujue.f_dalie_exp >= zhujue.f_dalie.GetCaiJiExp())
                {
                    zhujue.f_dalie_exp = zhujue.f_dalie_exp - zhujue.f_dalie.GetCaiJiExp();
                    zhujue.f_dalie++;
                    GameResult.Append("打猎技能等级上升到了" + zhujue.f_dalie + "级", ResultType.GOOD);
                    GameResult.Append("队伍累计等级上限上升到了" + nextLvExp[zhujue.f_dalie] + "级", ResultType.GOOD);
                }
                DS.setEvent(DS_Event.dalie);
                break;
        }

        // Each gather spends one xingdongli and one of the spot's remaining uses.
        zhujue.f_xingdongli--;

        caiji.f_caijinum--;

        DialogueLua.SetVariable("xingdongli", zhujue.f_xingdongli);

        //背包
        M_XingNang xingnang = M_XingNang.FindEntity((M_XingNang entity) =>
        {
            return entity.f_juesename.Equals("ZhuJue") && entity.f_daojuname.Equals(cailiao);
        });
        // Gathered items stack onto an existing ZhuJue bag record with the same f_daojuname. A new
        // record holding the rolled quantity is created only when none exists.
        if (xingnang == null)
        {
            //创建
            M_XingNang instance = M_XingNang.NewEntity();
            // The local variable instance shadows the static field within this block.
            instance.f_name = ID.create().ToString();
            instance.f_daojuname = cailiao;
            instance.f_type = daoju.f_type;
            instance.f_rare = daoju.f_rare;
            instance.f_qty = getNum;
            instance.f_juesename = "ZhuJue";
        }
        else
        {
            xingnang.f_qty += getNum;
        }
        //更新任务进度

        List<M_MuBiao> caijiList = M_MuBiao.FindEntities((M_MuBiao entity) =>
        {
            return entity.f_type.Equals(MuBiaoType.采集) && !entity.f_isfinish;
        });
        // 采集 goals advance by one per gathering action, not by the quantity obtained.
        foreach (M_MuBiao tempMubiao in caijiList)
        {
            tempMubiao.f_value++;
            if (tempMubiao.f_iscurrent)
            {
                if (tempMubiao.f_value.CompareTo(tempMubiao.f_qty) >= 0)
                {
                    tempMubiao.f_canget = true;
                }
                else
                    tempMubiao.f_canget = false;
            }
        }

        DB.Save();
        Top.UpdateTop();
        // The 采集 quest message uses _npc, the spot that CaiJiStart stored.
        SetVariables(GameQuest.ReceiveMsg(new QuestMsg(_npc, "采集")));
    }
    /// <summary>
    /// Computes the team's gathering level for _npc's f_type: the level of M_ZhuJue record 0 plus
    /// every teammate's level in the same skill, capped at nextLvExp of the record's own level.
    /// Example: f_wakuang 2 gives a cap of 8, and teammates at 3 and 4 make 2+3+4 = 9, reduced to
    /// 8. Any type other than the three gathering types returns 0.
    /// </summary>
    int getCaijilv()
    {
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        int[] nextLvExp = new int[] { 2, 5, 8, 12, 16, 20 };//技艺下个等级所需的累计经验。
        List<M_Npc> tempList =M_Npc.FindEntities((M_Npc entity) =>
        {
            return entity.f_isteammate;
        });
        int temp = 0;
        int temp1 = 0;
        switch (_npc.f_type)
        {
            case JueSeType.挖矿:
                temp = zhujue.f_wakuang;
                temp1 = nextLvExp[zhujue.f_wakuang];
                for (int i = 0; i < tempList.Count; i++)
                {
                    temp += tempList[i].f_wakuang;
                }
                if (temp > temp1)
                {
                    temp = temp1;
                }
                break;
            case JueSeType.采药:
                temp = zhujue.f_caiyao;
                temp1 = nextLvExp[zhujue.f_caiyao];
                for (int i = 0; i < tempList.Count; i++)
                {
                    temp += tempList[i].f_caiyao;
                }
                if (temp > temp1)
                {
                    temp = temp1;
                }
                break;
            case JueSeType.打猎:
                temp = zhujue.f_dalie;
                temp1 = nextLvExp[zhujue.f_dalie];
                for (int i = 0; i < tempList.Count; i++)
                {
                    temp += tempList[i].f_dalie;
                }
                if (temp > temp1)
                {
                    temp = temp1;
                }
                break;
        }
        return temp;
    }

    /// <summary>
    /// Starts the DaZa conversation with dazatype set to the enum name of npc.f_type. ConfirmDaZa
    /// then spends one xingdongli.
    /// </summary>
    public static void DaZaStart(M_Npc npc)
    {
        DialogueManager.StopConversation();
        clearMisson();
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        DialogueLua.SetVariable("xingdongli", zhujue.f_xingdongli);
        DialogueLua.SetVariable("dazatype", npc.f_type.ToString());
        DialogueManager.StartConversation("DaZa");
        instance.setNPC(npc);
    }
    /// <summary>
    /// Only the xingdongli charge happens here. It is saved and the Lua copy refreshed.
    /// </summary>
    public void ConfirmDaZa()
    {
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        zhujue.f_xingdongli--;
        DialogueLua.SetVariable("xingdongli", zhujue.f_xingdongli);
        DB.Save();
        Top.UpdateTop();
    }

    /// <summary>
    /// The four attributes are passed without their _plus bonuses. These are the base values that
    /// ConfirmLianGong raises.
    /// </summary>
    public static void LianGongStart(M_Npc npc)
    {
        DialogueManager.StopConversation();
        clearMisson();
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        DialogueLua.SetVariable("xingdongli", zhujue.f_xingdongli);

        DialogueLua.SetVariable("lvli", zhujue.f_lvli);
        DialogueLua.SetVariable("gengu", zhujue.f_gengu);
        DialogueLua.SetVariable("tipo", zhujue.f_tipo);
        DialogueLua.SetVariable("shenfa", zhujue.f_shenfa);
        DialogueManager.StartConversation("LianGong");
        instance.setNPC(npc);
    }


    /// <summary>
    /// Raises the attribute named in the Lua variable liangong by a getShuXingUp roll based on its
    /// current base value. It then updates that attribute's Lua variable, so a repeated choice
    /// shows the new number. An unrecognised name still spends xingdongli but adds nothing.
    /// GongLi.Count runs before the save.
    /// </summary>
    public void ConfirmLianGong()
    {
        string temp = DialogueLua.GetVariable("liangong").AsString;
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        zhujue.f_xingdongli--;
        DialogueLua.SetVariable("xingdongli", zhujue.f_xingdongli);
        int getNum = 0;
        GameResult.Begin();
        if (temp.Equals("膂力"))
        {
            getNum = getShuXingUp(zhujue.f_lvli);
            zhujue.f_lvli += getNum;
            GameResult.Append("膂力 +" + getNum, ResultType.GOOD);

            DialogueLua.SetVariable("lvli", zhujue.f_lvli);
        }else if (temp.Equals("根骨"))
        {
            getNum = getShuXingUp(zhujue.f_gengu);
            zhujue.f_gengu += getNum;
            GameResult.Append("根骨 +" + getNum, ResultType.GOOD);
            DialogueLua.SetVariable("gengu", zhujue.f_gengu);

        }else if (temp.Equals("体魄"))
        {
            getNum = getShuXingUp(zhujue.f_tipo);
            zhujue.f_tipo += getNum;
            GameResult.Append("体魄 +" + getNum, ResultType.GOOD);
            DialogueLua.SetVariable("tipo", zhujue.f_tipo);

        }else if (temp.Equals("身法"))
        {
            getNum = getShuXingUp(zhujue.f_shenfa);
            zhujue.f_shenfa += getNum;
            GameResult.Append("身法 +" + getNum, ResultType.GOOD);

            DialogueLua.SetVariable("shenfa", zhujue.f_shenfa);
        }
        GongLi.Count(zhujue);
        DB.Save();
        Top.UpdateTop();
    }

    /// <summary>
    /// Gives a smaller gain the higher the current value is, using int Random.Range, whose max is
    /// exclusive. Below 100 gives 25 to 35; 100 to 199 gives 21 to 29; 200 to 299 gives 16 to 24;
    /// 300 to 399 gives 7 to 13; 400 to 499 gives 3 to 7; 500 or more always gives 1.
    /// </summary>
    int getShuXingUp(int value)
    {
        int temp1 = 1;
        int temp2 = 2;
        if (value < 100)
        {
            temp1 = 25;
            temp2 = 36;
        }else if (value<200)
        {
            temp1 = 21;
            temp2 = 30;
        }else if (value<300)
        {
            temp1 = 16;
            temp2 = 25;
        }else if (value<400)
        {
            temp1 = 7;
            temp2 = 14;
        }else if (value<500)
        {
            temp1 = 3;
            temp2 = 8;

        }
        else
        {
            temp1 = 1;
            temp2 = 2;
        }
        return UnityEngine.Random.Range(temp1, temp2);
    }

    /// <summary>
    /// Stops the conversation and hands _npc to GameBattle.QieCuo.
    /// </summary>
    public void QieCuo()
    {
        DialogueManager.StopConversation();
        GameBattle.QieCuo(instance._npc);
    }

    /// <summary>
    /// Reopens the QieCuo conversation with the outcome in iswin. setNPCInfo runs after the start
    /// and rewrites hasqiecuo and the other option variables. setNPC then makes npc the current
    /// _npc, which checkQingYuan needs because it reads _npc.
    /// </summary>
    public static void QieCuoBack(bool isWin, M_Npc npc)
    {
        if (isWin)
        {
            SE.OK2.Play();
        }
        else
        {
            SE.OK1.Play();
        }
        DialogueManager.StopConversation();
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        DialogueLua.SetVariable("iswin", isWin);
        DialogueLua.SetVariable("hasqiecuo", npc.f_hasqiecuo);
        DialogueLua.SetVariable("xingdongli", zhujue.f_xingdongli);
        DialogueManager.StartConversation("QieCuo");
        instance.setNPCInfo(npc);
        instance.setNPC(npc);
        instance.checkQingYuan();
    }

    public void XiJi()
    {
        DialogueManager.StopConversation();
        GameBattle.XiJi(instance._npc);
    }
    /// <summary>
    /// Same shape as QieCuoBack, without the relationship check. xingdongli is written after the
    /// conversation has started.
    /// </summary>
    public static void XiJiBack(bool isWin, M_Npc npc)
    {
        DialogueManager.StopConversation();
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        DialogueLua.SetVariable("iswin", isWin);

        DialogueManager.StartConversation("XiJi");
        DialogueLua.SetVariable("xingdongli", zhujue.f_xingdongli);
        instance.setNPCInfo(npc);
        instance.setNPC(npc);
    }

    /// <summary>
    /// yeguaiqty is npc.f_exp capped at 3: f_exp 5 gives 3, and f_exp 1 gives 1.
    /// </summary>
    public static void YeGuaiStart(M_Npc npc)
    {
        DialogueManager.StopConversation();
        clearMisson();
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        DialogueLua.SetVariable("xingdongli", zhujue.f_xingdongli);

        DialogueLua.SetVariable("yeguainame", npc.f_xing + npc.f_ming);
        DialogueLua.SetVariable("tuijiangongli", npc.f_gongli);
        DialogueLua.SetVariable("yeguaiqty",Mathf.Min(3, npc.f_exp));
        DialogueManager.StartConversation("YeGuai");
        instance.setNPC(npc);
    }

    public  void YeGuai()
    {
        DialogueManager.StopConversation();
        GameBattle.YeGuai(instance._npc);
    }
    /// <summary>
    /// Reopens YeGuaiBack with the outcome. Unlike QieCuoBack, it does not rebuild the setNPCInfo
    /// variables.
    /// </summary>
    public static void YeGuaiBack(bool isWin,M_Npc npc)
    {
        DialogueManager.StopConversation();
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        DialogueLua.SetVariable("iswin", isWin);
        DialogueManager.StartConversation("YeGuaiBack");
        DialogueLua.SetVariable("xingdongli", zhujue.f_xingdongli);
        instance.setNPC(npc);
    }

    /// <summary>
    /// Shows the portrait of M_ZhuJue record 0, not an npc's, before the GameOver conversation.
    /// </summary>
    public static void GameOver()
    {
        DialogueManager.StopConversation();
        instance.ShowZhuJueTouXiang();
        DialogueManager.StartConversation("GameOver");
    }

    public void GameOverEnd()
    {
        DialogueManager.StopConversation();
        GameWindow.ShowGameOverWindow();
    }
    /// <summary>
    /// Opens the same window as GameOverEnd and also calls setIsNewGame(true) on it.
    /// </summary>
    public void NewGameEnd()
    {
        DialogueManager.StopConversation();
        GameWindow.ShowGameOverWindow().setIsNewGame(true);
    }
    /// <summary>
    /// The conversation title comes from GameQuest.CheckNPC. Mission variables are not cleared
    /// first; only the keys that the quest info carries get overwritten.
    /// </summary>
    public static void JiGouStart(M_Npc npc)
    {
        DialogueManager.StopConversation();
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        DialogueLua.SetVariable("xingdongli", zhujue.f_xingdongli);
        QuestDialogueInfo info = GameQuest.CheckNPC(npc);
        SetVariables(info);
        DialogueManager.StartConversation(info.conversation);
            instance.setNPC(npc);
    }

    /// <summary>
    /// Copies each key/value pair of info.variables into Lua. A later write replaces an earlier
    /// value with the same key.
    /// </summary>
    public static void SetVariables(QuestDialogueInfo info)
    {
         foreach(var variable in info.variables)
        {
            DialogueLua.SetVariable(variable.Key,variable.Value);
        }
    }

    /// <summary>
    /// Same as JiGouStart, but with a QuestDialogueInfo prepared by the caller.
    /// </summary>
    public static void StartConversation(M_Npc npc,QuestDialogueInfo info)
    {
        DialogueManager.StopConversation();
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        DialogueLua.SetVariable("xingdongli", zhujue.f_xingdongli);
        SetVariables(info);
        DialogueManager.StartConversation(info.conversation);
        instance.setNPC(npc);
    }
    /// <summary>
    /// When the quest info carries tempNpc, that character's portrait is shown, it becomes _npc
    /// under setNPC's rule, and the detail button is forced off. Otherwise npc itself is shown.
    /// </summary>
    public static void QuestNPCStart(M_Npc npc)
    {
        DialogueManager.StopConversation();
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        DialogueLua.SetVariable("xingdongli", zhujue.f_xingdongli);
        QuestDialogueInfo info = GameQuest.CheckNPC(npc);
        SetVariables(info);
        DialogueManager.StartConversation(info.conversation);
        if (info.tempNpc!=null)
        {
            instance.setNPC(info.tempNpc);
            instance.npcdetailButton.SetActive(false);
        }else
        instance.setNPC(npc);
    }
    public void ToNextYear()
    {
        DialogueManager.StopConversation();
        ZhuJue.ToNextYear();
    }

    /// <summary>
    /// Checks whether M_ZhuJue record 0 may join the sect named by menpai, and sets canjiaru and
    /// the note in menpaifujia. Only three sects carry a rule: two restrict by f_sex, and one
    /// requires f_xiayi of 0 or more. Any other sect is allowed, with an empty note. A failed rule
    /// wraps the note in [em6].
    /// </summary>
    public void choseMenPai(string menpai)
    {
        MenPai tempMenPai = menpai.ToEnum<MenPai>();
        bool canjiaru = true;
        string fujiainfo = "";
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        switch(tempMenPai)
        {
            case (MenPai.少林寺):
                fujiainfo = "<size=36>*少林寺只收男弟子</size>";
                if(zhujue.f_sex.Equals(Sex.女))
                {
                    canjiaru = false;
                    fujiainfo = "[em6]"+fujiainfo+ "[/em6]";
                }
                break;
            case (MenPai.武当派):
                fujiainfo = "<size=36>*加入武当派要求侠义值>=0</size>";
                if(zhujue.f_xiayi<0)
                {
                    canjiaru = false;
                    fujiainfo = "[em6]"+fujiainfo+"[/em6]";
                }
                break;
            case (MenPai.古墓派):
                fujiainfo = "<size=36>*古墓派只收女弟子</size>";
                if (zhujue.f_sex.Equals(Sex.男))
                {
                    canjiaru = false;
                    fujiainfo = "[em6]" + fujiainfo + "[/em6]";
                }
                break;
        }
        DialogueLua.SetVariable("canjiaru", canjiaru);
        DialogueLua.SetVariable("menpaifujia", fujiainfo);
    }

    /// <summary>
    /// The string is converted with ToEnum, and the joining itself happens in ZhuJue.SelectMenPai.
    /// </summary>
    public void SelectMenPai(string menpai)
    {
        DialogueManager.StopConversation();
        ZhuJue.SelectMenPai(menpai.ToEnum<MenPai>());
    }

    public void CheckMianBi()
    {
        DialogueManager.StopConversation();
        ZhuJue.CheckMianBi();
    }

    public static void MianBiConfirm()
    {
        instance.MianBi();
    }

    /// <summary>
    /// Applies the count chengfa read from Lua. f_xiayi rises by 20 per point and xingdongli falls
    /// by the same count, so chengfa 2 gives +40 and -2. The conversation is stopped before moving
    /// to step 3 of ZhuJue.NextYearDialogue.
    /// </summary>
    public  void MianBi()
    {
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        int chengfa = DialogueLua.GetVariable("chengfa").asInt;
        zhujue.f_xiayi = zhujue.f_xiayi + chengfa * 20;
        zhujue.f_xingdongli = zhujue.f_xingdongli - chengfa;
        GameResult.Begin();
        GameResult.Append("行动力 -" + chengfa, ResultType.BAD);
        Top.UpdateTop();
        ZhuJue.UpdateInfo();
        DialogueManager.StopConversation();
        ZhuJue.NextYearDialogue(3);
    }

    /// <summary>
    /// Only reports the items listed in M_ChuanShou for the record's sect and rank. No bag record
    /// is created or changed here.
    /// </summary>
    public void ShowChuanShou()
    {
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        List<M_ChuanShou> templist = M_ChuanShou.FindEntities((M_ChuanShou entity)=>
        {
            return entity.f_menpai.Equals(zhujue.f_menpai) && entity.f_diwei.Equals(zhujue.f_diwei);
        });
        GameResult.Begin();
        foreach(M_ChuanShou chuanshou in templist)
        {
            M_GItem daoju = M_GItem.FindEntity((M_GItem entity) =>
            {
                return entity.f_name.Equals(chuanshou.f_mijiname);
            });
            GameResult.Append("获得了 " + daoju.f_chnname, ResultType.GOOD);
        }
    }

    /// <summary>
    /// Hands the starter weapon and armour to ZhuJue by changing f_juesename on existing bag
    /// records, found by their f_name. f_menpai must be one of the seven listed sects; otherwise
    /// wuqi stays null and the assignment below throws. The result lines use the M_GItem names
    /// looked up through f_daojuname.
    /// </summary>
    public void ShowXinShouZhuangBei()
    {
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        M_XingNang wuqi =null;
        switch (zhujue.f_menpai)
        {
            case MenPai.少林寺://拳套
                wuqi = M_XingNang.FindEntity((M_XingNang entity) =>
                {
                    return entity.f_name.Equals("基础拳套");

                });
                break;
            case MenPai.武当派://剑
                wuqi = M_XingNang.FindEntity((M_XingNang entity) =>
                {
                    return entity.f_name.Equals("基础剑");

                });
                break;
            case MenPai.丐帮://棍
                wuqi = M_XingNang.FindEntity((M_XingNang entity) =>
                {
                    return entity.f_name.Equals("基础棍");
                });
                break;
            case MenPai.古墓派://拳套
                wuqi = M_XingNang.FindEntity((M_XingNang entity) =>
                {
                    return entity.f_name.Equals("基础拳套");

                });
                break;
            case MenPai.逍遥派://暗器
                wuqi = M_XingNang.FindEntity((M_XingNang entity) =>
                {
                    return entity.f_name.Equals("基础暗器");

                });
                break;
            case MenPai.日月神教://剑
                wuqi = M_XingNang.FindEntity((M_XingNang entity) =>
                {
                    return entity.f_name.Equals("基础剑");

                });
                break;
            case MenPai.五毒教://暗器
                wuqi = M_XingNang.FindEntity((M_XingNang entity) =>
                {
                    return entity.f_name.Equals("基础暗器");

                });
                break;
        }
        M_XingNang fangju = M_XingNang.FindEntity((M_XingNang entity) =>
        {
            return entity.f_name.Equals("基础防具");

        });
        wuqi.f_juesename = "ZhuJue";
        fangju.f_juesename = "ZhuJue";
        GameResult.Begin();
        M_GItem wuqidaoju = M_GItem.FindEntity((M_GItem entity) =>
        {
            return entity.f_name.Equals(wuqi.f_daojuname);
        });
        M_GItem fangjudaoju = M_GItem.FindEntity((M_GItem entity) =>
        {
            return entity.f_name.Equals(fangju.f_daojuname);
        });
        GameResult.Append("获得了 「" + wuqidaoju.f_chnname+"」", ResultType.GOOD);
        GameResult.Append("获得了 「" + fangjudaoju.f_chnname + "」", ResultType.GOOD);
    }


    /// <summary>
    /// Settlement price is f_gold * 7 * max(1, |f_qinmidu / 100|), where integer division truncates
    /// toward zero. f_gold 100 with f_qinmidu -250 gives 100*7*2 = 1400; with f_qinmidu -50 the
    /// factor is 1, giving 700. HeJieConfirm recomputes the same formula, so the two must change
    /// together.
    /// </summary>
    public void HeJie()
    {
        int gold = instance._npc.f_gold*7 * Mathf.Max(1, Mathf.Abs(instance._npc.f_qinmidu / 100));
        DialogueLua.SetVariable("hejiegold", gold.ToGoldString().NoSpace());
        if (M_ZhuJue.GetEntity(0).f_gold >= gold)
        {
            DialogueLua.SetVariable("canhejie", true);
        }
        else
            DialogueLua.SetVariable("canhejie", false); 
    }

    /// <summary>
    /// Charges the same price, resets f_qinmidu to 0, saves, and records the cost through
    /// DS.setCost.
    /// </summary>
    public void HeJieConfirm()
    {
        int gold = instance._npc.f_gold * 7 *Mathf.Max(1,Mathf.Abs(instance._npc.f_qinmidu / 100));
        M_ZhuJue.GetEntity(0).f_gold -= gold;
        instance._npc.f_qinmidu = 0;
        DB.Save();
        Top.UpdateTop();
        GameResult.Begin();
        GameResult.Append("失去了 " +gold.ToGoldString(), ResultType.BAD);
        GameResult.Append("你与" + instance._npc.f_xing + instance._npc.f_ming + "过去的恩怨一笔勾销了", ResultType.GOOD);
        DialogueLua.SetVariable("f_qinmidu", instance._npc.f_qinmidu);
        DS.setCost(DS_Cost.和解, gold);
    }

    /// <summary>
    /// Start path for instructors. Instead of calling setNPCInfo, it sets fixed role flags
    /// (f_isjiaotou true, isnpc true, canbeteammate false) and picks one of three special opening
    /// lines by f_name. Unlike ShangRenStart, it does not call StopConversation before starting.
    /// </summary>
    public static void JiaoTouStart(M_Npc npc)
    {
        clearMisson();
        string info = "想要学武功？那你可找对地方了。";
        if (npc.f_name.Equals("杨峥"))
        {
            info = "想要学我们六扇门的武功，就先好好完成六扇门的工作。";
        }else if (npc.f_name.Equals("王威扬"))
        {
            info = "想要学我们长风镖局的武功，就先好好完成镖局的工作。";
        }else if (npc.f_name.Equals("荆无名"))
        {
            info = "想要学我们追魂阁的武功，就先好好完成追魂阁的工作。";
        }
        DialogueLua.SetVariable("StartWord", info);
        DialogueLua.SetVariable("f_isteammate", npc.f_isteammate);
        DialogueLua.SetVariable("f_qinmidu", npc.f_qinmidu);
        DialogueLua.SetVariable("isnpc", true);
        DialogueLua.SetVariable("f_isshangren", npc.f_isshangren);
        DialogueLua.SetVariable("f_isjiaotou", true);
        DialogueLua.SetVariable("isyisheng", false);
        DialogueLua.SetVariable("shengchantype", npc.f_shengchantype.ToString());
        DialogueLua.SetVariable("hasqiecuo", npc.f_hasqiecuo);
        DialogueLua.SetVariable("menpaiinfo", "");
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        DialogueLua.SetVariable("xingdongli", zhujue.f_xingdongli);
        DialogueLua.SetVariable("canbeteammate", false);
        DialogueManager.StartConversation("Start");
        instance.setNPC(npc);
    }
    /// <summary>
    /// Start path for merchants, built the same way as JiaoTouStart but with f_isshangren forced
    /// true. The opening line depends on f_ming or f_name, and isyisheng is true for a single named
    /// character only.
    /// </summary>
    public static void ShangRenStart(M_Npc npc)
    {
        DialogueManager.StopConversation();
        clearMisson();
        string info = "欢迎，有什么事吗？";
        if (npc.f_ming.Equals("小二")||npc.f_ming.Equals("柜"))
        {
            info = "客官，要来点什么吗？";
        }else if (npc.f_name.Equals("库房执事"))
        {
            info = "这里会供应的各种基础装备和丹药以方便本派弟子行走江湖。当你在门派里的地位提高时，供应的东西也会变得更加丰富。";
        }
        DialogueLua.SetVariable("StartWord", info);
        DialogueLua.SetVariable("f_isteammate", npc.f_isteammate);
        DialogueLua.SetVariable("f_qinmidu", npc.f_qinmidu);
        DialogueLua.SetVariable("isnpc", true);
        DialogueLua.SetVariable("f_isshangren", true);
        DialogueLua.SetVariable("f_isjiaotou", false);
        DialogueLua.SetVariable("shengchantype", npc.f_shengchantype.ToString());
        DialogueLua.SetVariable("hasqiecuo", npc.f_hasqiecuo);
        DialogueLua.SetVariable("menpaiinfo", "");
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        DialogueLua.SetVariable("xingdongli", zhujue.f_xingdongli);
        if (npc.f_name.Equals("胡青藤"))
        {
            DialogueLua.SetVariable("isyisheng", true);
        }
        else
            DialogueLua.SetVariable("isyisheng", false);
        DialogueLua.SetVariable("canbeteammate", false);
        DialogueManager.StartConversation("Start");
        instance.setNPC(npc);
    }
    public  void SaveGame()
    {
        DB.Save();
    }

    /// <summary>
    /// The tutorial starters pass a TutorListen value to GameTutor.StartTutor. StartXingNangTutor
    /// calls ZhuJue.showXingNangButton first.
    /// </summary>
    public void StartLianGongTutor()
    {
        GameTutor.StartTutor(TutorListen.练功);
    }

    public void StartXingNangTutor()
    {
        ZhuJue.showXingNangButton();
        GameTutor.StartTutor(TutorListen.行囊);
    }

    public void StartRenWuTutor()
    {
        GameTutor.StartTutor(TutorListen.门派任务);
    }

    public void TutorNext()
    {
        GameTutor.Next();
    }

    /// <summary>
    /// Picks the tutorial teammate by the record's sect, falling back to the first name for any
    /// sect not listed, and starts DuiYouJieShao with that name in the teammate variable. The
    /// teammate must exist, or the f_xing access throws. The speaker is the same-sect character
    /// with f_isguanshiren; if there is none, setNPC receives null and hides the portrait.
    /// </summary>
    public void DuiYouTutorTalk()
    {
        DialogueManager.StopConversation();
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        string duiyouname = "清业";
        switch(zhujue.f_menpai)
        {
            case MenPai.少林寺:
                duiyouname ="清业";
                break;
            case MenPai.武当派:
                duiyouname = "谷虚";
                break;
            case MenPai.丐帮:
                duiyouname = "苏粲";
                break;
            case MenPai.古墓派:
                duiyouname = "陆从霜";
                break;
            case MenPai.逍遥派:
                duiyouname = "薛杜若";
                break;
            case MenPai.日月神教:
                duiyouname = "王丞";
                break;
            case MenPai.五毒教:
                duiyouname = "唐绮玉";
                break;
        }

        M_Npc npc = M_Npc.FindEntity((M_Npc entity) =>
        {
            return entity.f_name.Equals(duiyouname);
        });

        QuestDialogueInfo questInfo = new QuestDialogueInfo();
        questInfo.conversation = "DuiYouJieShao";
        questInfo.variables["teammate"] = npc.f_xing + npc.f_ming;
        StartConversation(M_Npc.FindEntity((M_Npc entity) =>
        {
            return entity.f_menpai.Equals(zhujue.f_menpai) && entity.f_isguanshiren;
        }), questInfo);
    }

    /// <summary>
    /// Picks the same teammate as DuiYouTutorTalk, then runs a reduced copy of setNPCInfo. The
    /// description omits the rarity and relationship phrases, and no sect-leader or teammate-option
    /// variables are set. DuiYouTutorTalk then starts with the teammate's portrait.
    /// </summary>
    public void DuiYouTutorTalkStart()
    {
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        string duiyouname = "清业";
        switch (zhujue.f_menpai)
        {
            case MenPai.少林寺:
                duiyouname = "清业";
                break;
            case MenPai.武当派:
                duiyouname = "谷虚";
                break;
            case MenPai.丐帮:
                duiyouname = "苏粲";
                break;
            case MenPai.古墓派:
                duiyouname = "陆从霜";
                break;
            case MenPai.逍遥派:
                duiyouname = "薛杜若";
                break;
            case MenPai.日月神教:
                duiyouname = "王丞";
                break;
            case MenPai.五毒教:
                duiyouname = "唐绮玉";
                break;
        }
        M_Npc npc = M_Npc.FindEntity((M_Npc entity) =>
        {
            return entity.f_name.Equals(duiyouname);
        });
        DialogueManager.StopConversation();
        clearMisson();
        string _npcinfo = "这位" + npc.f_sex.ToTalkString() + "身为[em6]";
        // The 江湖 test is written the other way round from setNPCInfo, but produces the same
        // wording.
        if (npc.f_menpai.Equals(MenPai.江湖))
        {
            _npcinfo += "一名" + npc.f_menpai.ToShowString();
        }
        else
        {
            _npcinfo += npc.f_menpai.ToShowString() + npc.f_diwei.ToShowString();
        }
        _npcinfo += "[/em6]，武功[em6]" + npc.f_dengji.ToWuGongDesc() + "[/em6]。喜好收集各种[em" + ((int)npc.f_likerare + 1) + "]" + npc.f_likerare.ToString() + "[/em" + ((int)npc.f_likerare + 1) + "]或以上";
        int count = 0;
        if (npc.f_l_qin)
        {
            if (count > 0)
            {
                _npcinfo += "、";
            }
            _npcinfo += "[em6]琴谱[/em6]";
            count++;
        }
        if (npc.f_l_qi)
        {
            if (count > 0)
            {
                _npcinfo += "、";
            }
            _npcinfo += "[em6]棋谱[/em6]";
            count++;
        }
        if (npc.f_l_shu)
        {
            if (count > 0)
            {
                _npcinfo += "、";
            }
            _npcinfo += "[em6]书法[/em6]";
            count++;
        }
        if (npc.f_l_hua)
        {
            if (count > 0)
            {
                _npcinfo += "、";
            }
            _npcinfo += "[em6]绘画[/em6]";
            count++;
        }
        if (npc.f_l_cha)
        {
            if (count > 0)
            {
                _npcinfo += "、";
            }
            _npcinfo += "[em6]茶类[/em6]";
            count++;
        }
        if (npc.f_l_jiu)
        {
            if (count > 0)
            {
                _npcinfo += "、";
            }
            _npcinfo += "[em6]酒类[/em6]";
            count++;
        }
        _npcinfo += "。";
        DialogueLua.SetVariable("StartWord", _npcinfo);
        DialogueLua.SetVariable("f_isteammate", npc.f_isteammate);
        DialogueLua.SetVariable("f_qinmidu", npc.f_qinmidu);
        if (npc.f_type.Equals(JueSeType.普通) || npc.f_type.Equals(JueSeType.龙套))
        {
            DialogueLua.SetVariable("isnpc", false);
        }
        else
        {
            DialogueLua.SetVariable("isnpc", true);
        }
        DialogueLua.SetVariable("f_isshangren", npc.f_isshangren);
        DialogueLua.SetVariable("f_isjiaotou", npc.f_isjiaotou);
        DialogueLua.SetVariable("shengchantype", npc.f_shengchantype.ToString());
        DialogueLua.SetVariable("hasqiecuo", npc.f_hasqiecuo);
        DialogueLua.SetVariable("xingdongli", zhujue.f_xingdongli);

        List<M_RenWu> qingyuan = M_RenWu.FindEntities((M_RenWu entity) =>
        {
            if (npc.f_name.Equals(entity.f_faqijuese))
            {
                if (entity.f_missiontype.Equals(MissionType.情缘任务) && !entity.f_isfinish)
                {
                    return entity.f_valid;
                }
            }
            return false;
        });
        if (qingyuan.Count > 0)
        {
            DialogueLua.SetVariable("hasqingyuan", true);
        }
        else
        {
            DialogueLua.SetVariable("hasqingyuan", false);
        }
        if (npc.f_type.Equals(JueSeType.普通))
        {
            DialogueLua.SetVariable("canbeteammate", true);
        }
        else
        {
            DialogueLua.SetVariable("canbeteammate", false);
        }

        SetVariables(GameQuest.CheckNPC(npc));
        DialogueLua.SetVariable("zhujueold", zhujue.f_old);

        DialogueManager.StartConversation("DuiYouTutorTalk");
        instance.setNPC(npc);
    }

    public void StartDuiYouTutor()
    {
        GameTutor.StartTutor(TutorListen.队友);
    }
    public void StarZhuanQianTutor()
    {
        GameTutor.StartTutor(TutorListen.赚钱);
    }

    /// <summary>
    /// After a sect task, it saves and refreshes. It fires DS_Event.suishu when f_old is a multiple
    /// of 10, such as 20 or 30.
    /// </summary>
    public void MenPaiRenWuEnd()
    {
        DB.Save();
        ZhuJue.UpdateInfo();
        Top.UpdateTop();
        if (M_ZhuJue.GetEntity(0).f_old%10==0)
        {
            DS.setEvent(DS_Event.suishu);
        }
    }
    public void StartQuestionSelect(string name)
    {
        StartQuestion.Select(name);
    }

    public void StartQuestionEnd()
    {
        SE.DanYao.Play();
        StartQuestion.End();
        DB.Save();
        Top.UpdateTop();
        ZhuJue.UpdateInfo();
    }

    public void NextYear2()
    {
        ZhuJue.NextYear2();
    }

    /// <summary>
    /// True while the dialogue system reports an active conversation.
    /// </summary>
    public static bool isShowing()
    {
        return DialogueManager.isConversationActive;
    }

    public void NextYearDialogue(int step)
    {
        ZhuJue.NextYearDialogue(step);
    }

    public void SelectChengHao(int index)
    {
        MuBiaoOption.SelectChengHao(index);
    }

    /// <summary>
    /// Pre-check for healing. With no uncured M_ShangBing at all, it sets isjiankang true and
    /// returns. Otherwise only uncured records with f_nianxian above 0 are priced, at 500, 1200 or
    /// 2000 per record by f_chengdu; one 轻伤 plus one 致命伤 costs 2500. If none qualify, canzhiliao is
    /// false even though isjiankang is false.
    /// </summary>
    public void zhiliao1()
    {
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        List<M_ShangBing> templist = M_ShangBing.FindEntities((M_ShangBing entity) =>
        {
            return !entity.f_iscure;
        });
        if (templist.Count == 0)
        {
            DialogueLua.SetVariable("isjiankang", true);
            return;
        }
        else
        {
            DialogueLua.SetVariable("isjiankang", false);
        }

        templist = M_ShangBing.FindEntities((M_ShangBing entity) =>
        {
            return !entity.f_iscure&& entity.f_nianxian > 0;
        });
        if (templist.Count > 0)
        {
            DialogueLua.SetVariable("canzhiliao", true);
            int cost = 0;
            foreach (M_ShangBing entity in templist)
            {
                switch (entity.f_chengdu)
                {
                    case ShangBingChengDu.轻伤:
                        cost= cost + 500;
                        break;
                    case ShangBingChengDu.重伤:
                        cost = cost + 1200;
                        break;
                    case ShangBingChengDu.致命伤:
                        cost = cost + 2000;
                        break;
                }
            }
            DialogueLua.SetVariable("cost", cost.ToGoldString().NoSpace());
            DialogueLua.SetVariable("enoughgold", zhujue.f_gold >= cost);
        }
        else
        {
            DialogueLua.SetVariable("canzhiliao", false);
        }
    }
    /// <summary>
    /// Heals every priced record, using the same cost table as zhiliao1 so that the charge matches
    /// the quoted price. Gold and one xingdongli are deducted once for the whole batch. isjiankang
    /// is recomputed afterwards, and records with f_nianxian 0 can keep it false; a 治疗 quest
    /// message follows. With nothing to heal, only GameResult.Begin runs.
    /// </summary>
    public void zhiliao3()
    {
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        GameResult.Begin();
        List<M_ShangBing> templist = M_ShangBing.FindEntities((M_ShangBing entity) =>
        {
            return !entity.f_iscure && entity.f_nianxian > 0;
        });
        if (templist.Count > 0)
        {
            DialogueLua.SetVariable("canzhiliao", true);
            int cost = 0;
            foreach (M_ShangBing entity in templist)
            {
                GameResult.Append(entity.f_buwei.ToString() + "的" + entity.f_type.ToString()+"治好了", ResultType.GOOD);

                switch (entity.f_chengdu)
                {
                    case ShangBingChengDu.轻伤:
                        cost = cost + 500;
                        break;
                    case ShangBingChengDu.重伤:
                        cost = cost + 1200;
                        break;
                    case ShangBingChengDu.致命伤:
                        cost = cost + 2000;
                        break;
                }
                ShangBing.ZhiYu(entity);
            }
            zhujue.f_gold -= cost;
            zhujue.f_xingdongli--;
            GameResult.Append("失去了" + cost.ToGoldString().NoSpace(), ResultType.BAD);
            DB.Save();
            Top.UpdateTop();
            DS.setCost(DS_Cost.治疗, cost);
            DialogueLua.SetVariable("xingdongli", zhujue.f_xingdongli);

            templist = M_ShangBing.FindEntities((M_ShangBing entity) =>
            {
                return !entity.f_iscure;
            });
            DialogueLua.SetVariable("isjiankang", templist.Count <= 0);

            GameQuest.ReceiveMsg(new QuestMsg("治疗"));
        }
    }

    public void YiWangWuGong(bool isYiWang)
    {
       WuGongPage.YiWangConfirm(isYiWang);
    }

    public void GetFengLu()
    {
        ZhuJue.GetFengLu();
    }

    /// <summary>
    /// Re-applies the quest variables for _npc without clearing the mission variables first.
    /// </summary>
    public void CheckQuest()
    {
        SetVariables(GameQuest.CheckNPC(instance._npc));
    }

    /// <summary>
    /// PlayAds and NoAds forward to Ads. The two ad starters below set the AdsType before calling
    /// PlayAds.
    /// </summary>
    public void PlayAds()
    {
        Ads.play();
    }

    public void NoAds()
    {
        Ads.noPlay();
    }

    public void PlayHeJieAds()
    {
        Ads.SetCurrentAds(AdsType.和解);
        PlayAds();
    }

    /// <summary>
    /// Handles the settlement ad's result. On completion, f_qinmidu is reset to 0 at no gold cost
    /// and HeJieAds starts; otherwise the Start conversation restarts.
    /// </summary>
    public static void HeJieAdsBack( bool isFinish)
    {
        DialogueManager.StopConversation();
        if (isFinish)
        {
            instance._npc.f_qinmidu = 0;
            DB.Save();
            GameResult.Begin();
            GameResult.Append("你与" + instance._npc.f_xing + instance._npc.f_ming + "过去的恩怨一笔勾销了", ResultType.GOOD);
            DialogueLua.SetVariable("f_qinmidu", instance._npc.f_qinmidu);
            DialogueManager.StartConversation("HeJieAds");
        }else
        {
            DialogueManager.StartConversation("Start");
        }
    }

    public void MianBiAds()
    {
        Ads.SetCurrentAds(AdsType.面壁);
        PlayAds();
    }

    /// <summary>
    /// Training with a teammate. It spends one xingdongli, then adds 15 to 24 mastery (int
    /// Random.Range excludes 25) in the field matching _npc.f_bingqitype, clamped to the room below
    /// f_wuxuexiuwei. The branches mirror the canxunlian check in setNPCInfo, which is refreshed at
    /// the end. Example: f_wuxuexiuwei 100 and f_daojian 90 with a roll of 20 gives +10.
    /// </summary>
    public void ConfirmXunLian()
    {
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        zhujue.f_xingdongli--;
        int getNum = UnityEngine.Random.Range(15, 25);
        GameResult.Begin();
        if (instance._npc.f_bingqitype.Equals(BingQiType.刀)|| instance._npc.f_bingqitype.Equals(BingQiType.剑))
        {
            getNum = Mathf.Min(getNum, zhujue.f_wuxuexiuwei - zhujue.f_daojian);
            zhujue.f_daojian += getNum;
            GameResult.Append("刀剑精通 +" + getNum, ResultType.GOOD);

        }else if (instance._npc.f_bingqitype.Equals(BingQiType.枪)|| instance._npc.f_bingqitype.Equals(BingQiType.棍))
        {
            getNum = Mathf.Min(getNum, zhujue.f_wuxuexiuwei - zhujue.f_qiangbang);

            zhujue.f_qiangbang += getNum;
            GameResult.Append("枪棒精通 +" + getNum, ResultType.GOOD);

        }else if(instance._npc.f_bingqitype.Equals(BingQiType.暗器))
        {
            getNum = Mathf.Min(getNum, zhujue.f_wuxuexiuwei - zhujue.f_anqi);
            zhujue.f_anqi += getNum;
            GameResult.Append("暗器精通 +" + getNum, ResultType.GOOD);

        }else
        {
            getNum = Mathf.Min(getNum, zhujue.f_wuxuexiuwei - zhujue.f_quanzhang);
            zhujue.f_quanzhang += getNum;
            GameResult.Append("拳掌精通 +" + getNum, ResultType.GOOD);
        }
        GongLi.Count(zhujue);
        DB.Save();
        Top.UpdateTop();
        instance.setNPCInfo(instance._npc);
        DialogueLua.SetVariable("xingdongli", zhujue.f_xingdongli);
    }


    /// <summary>
    /// Breakthrough with _npc. f_rare picks a pair of numbers: the gain for M_ZhuJue record 0 and
    /// the bonus for the npc, from 6/20 for 平庸 up to 18/60 for 超凡, with 卓越 and 特殊 both at 15/50.
    /// The record's gain is clamped so the attribute stays at most 999 plus its f_*_max_plus, while
    /// the npc's _plus bonus is not clamped. f_hastupo and the Lua hastupo are both set true, and
    /// both characters go through GongLi.Count before the save.
    /// </summary>
    public void ConfirmTuPo()
    {
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        zhujue.f_xingdongli--;
        int temp1 = 6;
        int temp2 = 20;
        switch (instance._npc.f_rare)
        {
            case NPC_Rare.平庸:
                temp1 = 6;
                temp2 = 20;
                break;
            case NPC_Rare.良好:
                temp1 = 9;
                temp2 = 30;
                break;
            case NPC_Rare.出众:
                temp1 = 12;
                temp2 = 40;
                break;
            case NPC_Rare.卓越:
                temp1 = 15;
                temp2 = 50;
                break;
            case NPC_Rare.特殊:
                temp1 = 15;
                temp2 = 50;
                break;
            case NPC_Rare.超凡:
                temp1 = 18;
                temp2 = 60;
                break;
        }
        GameResult.Begin();
        switch (instance._npc.f_tupotype)
        {
            case ShuXingType.膂力:
                // Example: f_lvli 990 with f_lvli_max_plus 0 leaves room for 9, so a 15-point gain
                // adds 9. At or above the limit nothing is added and no line is shown for the
                // record.
                temp1 = Mathf.Min(temp1, 999 +zhujue.f_lvli_max_plus - zhujue.f_lvli);
                if (temp1 > 0)
                {
                    zhujue.f_lvli += temp1;
                    GameResult.Append("膂力 +" + temp1, ResultType.GOOD);
                }
                instance._npc.f_lvli_plus += temp2;
                GameResult.Append(instance._npc.f_xing + instance._npc.f_ming + "的膂力 +" + temp2, ResultType.GOOD);
                break;
            case ShuXingType.根骨:
                temp1 = Mathf.Min(temp1, 999 + zhujue.f_gengu_max_plus - zhujue.f_gengu);
                if (temp1 > 0)
                {
                    zhujue.f_gengu += temp1;
                    GameResult.Append("根骨 +" + temp1, ResultType.GOOD);
                }
                instance._npc.f_gengu_plus += temp2;
                GameResult.Append(instance._npc.f_xing + instance._npc.f_ming + "的根骨 +" + temp2, ResultType.GOOD);
                break;
            case ShuXingType.体魄:
                temp1 = Mathf.Min(temp1, 999 + zhujue.f_tipo_max_plus - zhujue.f_tipo);
                if (temp1 > 0)
                {
                    zhujue.f_tipo += temp1;
                    GameResult.Append("体魄 +" + temp1, ResultType.GOOD);
                }
                instance._npc.f_tipo_plus += temp2;
                GameResult.Append(instance._npc.f_xing + instance._npc.f_ming + "的体魄 +" + temp2, ResultType.GOOD);
                break;
            case ShuXingType.身法:
                temp1 = Mathf.Min(temp1, 999 + zhujue.f_shenfa_max_plus - zhujue.f_shenfa);
                if (temp1 > 0)
                {
                    zhujue.f_shenfa += temp1;
                    GameResult.Append("身法 +" + temp1, ResultType.GOOD);
                }
                instance._npc.f_shenfa_plus += temp2;
                GameResult.Append(instance._npc.f_xing + instance._npc.f_ming + "的身法 +" + temp2, ResultType.GOOD);
                break;
        }
        instance._npc.f_hastupo = true;
        GongLi.Count(zhujue);
        GongLi.Count(instance._npc);
        DB.Save();
        Top.UpdateTop();
        DialogueLua.SetVariable("hastupo", true);
        DialogueLua.SetVariable("xingdongli", zhujue.f_xingdongli);
    }
}
