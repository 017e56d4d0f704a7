using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TouXiangKuang : MonoBehaviour
{
    /// <summary>
    /// 背景底色
    /// </summary>
    public Image back;
    /// <summary>
    /// 头像节点
    /// </summary>
    public Transform node;

    /// <summary>
    /// 头像ID
    /// </summary>
    public int ID { get; set; }

    /// <summary>
    /// 背景颜色表，对应详见BattleJueSeType
    /// </summary>
    Color32[] _backColors = new Color32[3] {
        new Color32(22, 128, 247, 255),
        new Color32(4, 205, 0, 255),
        new Color32(255, 73, 77, 255)
    };

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void init(string touXiang)
    {
        // The name must match a prefab under Resources/Prefabs/Face; a missing one makes
        // Resources.Load return null and Instantiate throw.
        Instantiate(Resources.Load("Prefabs/Face/" + touXiang), node);
    }

    public void init(string touXiang, BattleJueSeType battleJueSeType, int id)
    {
        init(touXiang);
        // The enum value indexes _backColors directly, so only 0, 1 or 2 work; any other value
        // throws IndexOutOfRangeException.
        back.color = _backColors[(int)battleJueSeType];
        this.ID = id;
        // Shrinks x and y to 0.35 and keeps z at 1.
        transform.localScale = new Vector3(0.35f, 0.35f, 1);
    }

    /// <summary>
    /// 设置战斗角色类型
    /// </summary>
    /// <param name="battleJueSeType"></param>
    public void setBattleJueSeType(BattleJueSeType battleJueSeType)
    {
        // The same index rule applies: only enum values 0 to 2 have a colour.
        back.color = _backColors[(int)battleJueSeType];
    }
}
