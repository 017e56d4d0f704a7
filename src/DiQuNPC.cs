/*
 * Shows an NPC in the current area with a portrait and a name colour chosen by its JueSeType, and
 * routes a talk action to the handler for that type. init must run before the first Update,
 * because Update reads the stored NPC every frame. Update hides the entry once the NPC is deleted
 * or has escaped, and turns the name white when the type is 普通.
 */
using UnityEngine;
using UnityEngine.UI;

/**
 * 地区NPC
 */ 
public class DiQuNPC : MonoBehaviour {

    public Transform touXiangNode;
    public Text nameLabel;
    /// <summary>
    /// Set only by init; both Update and talk read it.
    /// </summary>
    private M_Npc _npc;

    void Update()
    {
        // Once the object is inactive Unity stops calling Update on it, so the entry does not
        // reappear by itself.
        if (_npc.IsDeleted || _npc.f_isescape)
        {
            gameObject.SetActive(false);
            return;
        }

        // The type is re-checked every frame, so a 普通 NPC's name goes back to white; the Equals
        // test avoids reassigning the colour each frame.
        if (_npc.f_type.Equals(JueSeType.普通))
        {
            if (!nameLabel.color.Equals(Color.white))
            {
                nameLabel.color = Color.white;
            }
        }
    }

    public void init(M_Npc npc)
    {
        _npc = npc;
        // The portrait prefab is loaded by the NPC's f_touxiang name from Resources/Prefabs/Face
        // and parented under touXiangNode.
        Instantiate(Resources.Load("Prefabs/Face/" + npc.f_touxiang), touXiangNode);

        nameLabel.text = npc.f_xing + npc.f_ming;

        // Colour groups: red for 野怪 and the red quest types, grey for 龙套, gold for 宝箱, blue for
        // the training and chore types, orange for the service and orange quest types, white for
        // the rest.
        if (npc.f_type.Equals(JueSeType.野怪) || npc.f_type.Equals(JueSeType.任务NPC红) || npc.f_type.Equals(JueSeType.任务互动红))
        {
            nameLabel.color = new Color32(213, 68, 65, 255);
        }
        else if (npc.f_type.Equals(JueSeType.龙套))
        {
            nameLabel.color = new Color32(180, 180, 180, 255);
        }
        else if (npc.f_type.Equals(JueSeType.宝箱))
        {
            nameLabel.color = new Color32(237, 222, 105, 255);
        }
        else if (npc.f_type.Equals(JueSeType.练功) || npc.f_type.Equals(JueSeType.练武) || npc.f_type.Equals(JueSeType.挖矿)
            || npc.f_type.Equals(JueSeType.采药) || npc.f_type.Equals(JueSeType.打猎) || npc.f_type.Equals(JueSeType.砍柴)
            || npc.f_type.Equals(JueSeType.挑水) || npc.f_type.Equals(JueSeType.打扫))
        {
            nameLabel.color = new Color32(53, 166, 240, 255);
        }
        else if (npc.f_type.Equals(JueSeType.商人) || npc.f_type.Equals(JueSeType.医生) || npc.f_type.Equals(JueSeType.百晓生) || npc.f_type.Equals(JueSeType.任务NPC橙)
            || npc.f_type.Equals(JueSeType.任务互动橙) || npc.f_type.Equals(JueSeType.委托人) || npc.f_type.Equals(JueSeType.教头))
        {
            nameLabel.color = new Color32(255, 187, 11, 255);
        }
        else
        {
            nameLabel.color = new Color32(255, 255, 255, 255);
        }

    }

    /// <summary>
    /// Dispatches by type to the matching dialogue, page or MiJing starter and falls back to
    /// TalkStart; the tutorial advances after every branch.
    /// </summary>
    public void talk()
    {
        if (_npc.f_type.Equals(JueSeType.挖矿) || _npc.f_type.Equals(JueSeType.采药) || _npc.f_type.Equals(JueSeType.打猎))
        {
            GameDialogue.CaiJiStart(_npc);
        }
        else if (_npc.f_type.Equals(JueSeType.砍柴) || _npc.f_type.Equals(JueSeType.挑水) || _npc.f_type.Equals(JueSeType.打扫))
        {
            GameDialogue.DaZaStart(_npc);
        }
        else if (_npc.f_type.Equals(JueSeType.练功))
        {
            GameDialogue.LianGongStart(_npc);
        }
        else if (_npc.f_type.Equals(JueSeType.练武))
        {
            GamePage.ShowWuGong();
        }
        else if (_npc.f_type.Equals(JueSeType.野怪))
        {
            GameDialogue.YeGuaiStart(_npc);
        }
        else if(_npc.f_type.Equals(JueSeType.委托人))
        {
            GameDialogue.JiGouStart(_npc);
        }
        else if (_npc.f_type.Equals(JueSeType.任务NPC红) || _npc.f_type.Equals(JueSeType.任务NPC橙) || _npc.f_type.Equals(JueSeType.任务互动橙) || _npc.f_type.Equals(JueSeType.任务互动红))
        {
            GameDialogue.QuestNPCStart(_npc);
        }
        else if (_npc.f_type.Equals(JueSeType.教头))
        {
            GameDialogue.JiaoTouStart(_npc);
        }
        else if (_npc.f_type.Equals(JueSeType.商人))
        {
            GameDialogue.ShangRenStart(_npc);
        }
        else if (_npc.f_type.Equals(JueSeType.百晓生))
        {
            GameMiJing.TalkStart(_npc);
        }
        else
        {
            GameDialogue.TalkStart(_npc);
        }
        GameTutor.Next();
    }
}
