/*
 * A single tutorial page that loads its speaker's face prefab and passes its button presses to
 * GameTutor.
 */
using UnityEngine;

public class TutorPage : MonoBehaviour
{
    public Transform touxiangNode;
    public Teacher teacher;

    void Start()
    {
        M_Npc npc = null;
        switch(teacher)
        {
            case Teacher.郭教头:
                npc = M_Npc.FindEntity(entity => entity.f_name.Equals("郭教头"));
                break;
            case Teacher.掌门:
                var zhuJue = M_ZhuJue.GetEntity(0);
                // 掌门 resolves to the NPC of the player's sect with f_isguanshiren set.
                npc = M_Npc.FindEntity(entity => entity.f_menpai.Equals(zhuJue.f_menpai) && entity.f_isguanshiren);
                break;
            case Teacher.唐寅:
                npc = M_Npc.FindEntity(entity => entity.f_name.Equals("唐寅"));
                break;
        }
        // The face prefab is loaded from Resources at "Prefabs/Face/" plus the NPC's f_touxiang.
        Instantiate(Resources.Load("Prefabs/Face/" + npc.f_touxiang), touxiangNode);
    }

    public void Next()
    {
        GameTutor.Next();
    }

    public void Skip()
    {
        GameTutor.Skip();
    }
}
