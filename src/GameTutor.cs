/*
 * Runs a step-by-step tutorial as a persistent singleton canvas that shows one TutorPage prefab at
 * a time. StartTutor picks the page array for a topic, sends a DS tutor event numbered 1 to 6 and
 * shows page 0. Pages call Next or Skip; after the last page, or on Skip, tutorFinish clears the
 * tutorial and starts the follow-up for that topic. isShowing lets other code see whether a
 * tutorial is open.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameTutor : MonoBehaviour
{
    static GameTutor instance;

    public TutorPage[] LianGong;
    public TutorPage[] XingNang;
    public TutorPage[] MenPaiRenWu;
    public TutorPage[] ZhanDou;
    public TutorPage[] DuiYou;
    public TutorPage[] ZhuanQian;

    /// <summary>
    /// The pages of the running tutorial; null means none is showing.
    /// </summary>
    TutorPage[] _currentTutor;
    int _index;
    /// <summary>
    /// Remembered topic that tutorFinish uses to choose the follow-up.
    /// </summary>
    TutorListen _listen;

    private void Awake()
    {
        // Same persist-or-destroy singleton setup as Ads.
        if(instance == null)
        {
            instance = this;
            if(transform.parent != null)
            {
                transform.SetParent(null);
            }
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void Update()
    {
        if(GetComponent<Canvas>().worldCamera != Camera.main)
        {
            GetComponent<Canvas>().worldCamera = Camera.main;
        }
    }

    public static void StartTutor(TutorListen listen)
    {
        // Does nothing when no instance exists yet.
        if(instance == null) return;

        switch(listen)
        {
            case TutorListen.练功:
                DS.setTutorEvent(1);
                instance._currentTutor = instance.LianGong;
                break;
            case TutorListen.行囊:
                DS.setTutorEvent(2);
                instance._currentTutor = instance.XingNang;
                break;
            case TutorListen.门派任务:
                DS.setTutorEvent(3);
                instance._currentTutor = instance.MenPaiRenWu;
                break;
            case TutorListen.战斗:
                DS.setTutorEvent(4);
                instance._currentTutor = instance.ZhanDou;
                break;
            case TutorListen.队友:
                DS.setTutorEvent(5);
                instance._currentTutor = instance.DuiYou;
                break;
            case TutorListen.赚钱:
                DS.setTutorEvent(6);
                instance._currentTutor = instance.ZhuanQian;
                break;
        }
        instance._index = 0;
        instance._listen = listen;
        // The previous page is removed from under this transform before the first page is created
        // there.
        instance.transform.removeAllChildren();
        var page = instance._currentTutor[instance._index];
        if(page != null)
        {
            Instantiate(page, instance.transform);
        }
    }

    public static void Next()
    {
        if(instance == null) return;

        if(instance._currentTutor != null)
        {
            // Moving past the last page clears the tutorial and runs the follow-up.
            instance._index++;
            instance.transform.removeAllChildren();
            if(instance._index < instance._currentTutor.Length)
            {
                var page = instance._currentTutor[instance._index];
                // A null entry still takes an index but shows no page.
                if(page != null)
                {
                    Instantiate(page, instance.transform);
                }
            }
            else
            {
                instance._currentTutor = null;
                instance._index = 0;
                instance.tutorFinish();
            }
        }
    }

    public static void Skip()
    {
        instance.transform.removeAllChildren();
        // Clearing _currentTutor first makes isShowing false while the follow-up runs, exactly as
        // after the last page.
        instance._currentTutor = null;
        instance.tutorFinish();
    }

    void tutorFinish()
    {
        if(instance == null) return;

        // 练功 and 门派任务 have no follow-up.
        if(_listen.Equals(TutorListen.行囊))
        {
            GamePage.Reset();
            GamePage.ShowZhuJue();
            var zhuJue = M_ZhuJue.GetEntity(0);
            // The speaker is the NPC of the player's sect with f_isguanshiren set.
            var npc = M_Npc.FindEntity(entity => entity.f_menpai.Equals(zhuJue.f_menpai) && entity.f_isguanshiren);
            var info = new QuestDialogueInfo();
            info.conversation = "XingNangTutorFinish";
            info.variables["menpai"] = zhuJue.f_menpai.ToString();
            GameDialogue.StartConversation(npc, info);
        }
        else if(_listen.Equals(TutorListen.队友))
        {
            var zhuJue = M_ZhuJue.GetEntity(0);
            var npc = M_Npc.FindEntity(entity => entity.f_menpai.Equals(zhuJue.f_menpai) && entity.f_isguanshiren);
            var info = new QuestDialogueInfo();
            info.conversation = "ZhuanQianTutor";
            GameDialogue.StartConversation(npc, info);
        }
        else if(_listen.Equals(TutorListen.赚钱))
        {
            ZhuJue.NextYearDialogue(1);
        }
        else if(_listen.Equals(TutorListen.战斗))
        {
            // After the battle tutorial, play returns to the main scene.
            SceneManager.LoadScene("Scenes/MainScene");
        }
    }

    public static bool isShowing()
    {
        if(instance == null) return false;

        return instance._currentTutor != null;
    }
}
