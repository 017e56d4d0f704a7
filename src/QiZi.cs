/*
 * Each piece on the battle board shows one battle character and keeps the screen in step with that
 * character's data. init links the piece to a BattleJueSe, copies the piece's board position into
 * it and moves the hp bar under a shared hps node. Update then keeps the bar over the piece.
 * updateStatus and dead redraw the piece from the character's numbers. Clicks toggle an info
 * panel. Attack-area changes and drags are sent up the hierarchy by message name, so a parent must
 * define countZhuJueAttackArea, zhuJueBeginDrag, zhuJueDrag and zhuJueEndDrag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 战斗棋子：棋盘（battle_ground）上的一个角色，位置即BattleJueSe.pos
/// </summary>
public class QiZi : MonoBehaviour, IPointerClickHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    /// <summary>
    /// 朝向箭头
    /// </summary>
    public GameObject direction;
    /// <summary>
    /// 在攻击范围内时的闪光
    /// </summary>
    public GameObject shine;
    /// <summary>
    /// 头像框
    /// </summary>
    public TouXiangKuang touXiang;
    /// <summary>
    /// 血条节点，init时放到hps_node下，跟随棋子
    /// </summary>
    public Transform hp;
    /// <summary>
    /// 血条（按血量比例缩放x）
    /// </summary>
    public Transform hpBar;
    public Text hpText;
    public Text buffText;
    /// <summary>
    /// 点击棋子时显示的角色信息
    /// </summary>
    public GameObject info;
    public Text infoText;
    /// <summary>
    /// 受击音效，按兵器类型取
    /// </summary>
    public AudioSource hurtSe;
    public AudioClip[] hurtClips;

    //闪避时晃动的头像框
    public Transform touxiangKuang { get { return touXiang.transform; } }
    public int ID { get; set; }
    public BattleJueSeType type { get; set; }
    public bool canPress { get; set; }
    public bool canDrag { get; set; }
    public bool canShine { get; set; }
    public bool canBeHit { get; set; }

    private BattleJueSe _jueSe;
    /// <summary>
    /// Mirrors whether shine is on, so inArea only reacts to real changes.
    /// </summary>
    private bool _isInArea = false;
    /// <summary>
    /// Set only when a drag began while canDrag was true, so a drag already under way still ends
    /// even if canDrag changes.
    /// </summary>
    private bool _isDrag = false;

    void Update()
    {
        // hp was moved under hpsNode by init and no longer moves with this piece, so its position
        // is copied every frame; it is null after setFade.
        if (hp != null)
        {
            hp.localPosition = transform.localPosition;
        }
        // Turns off the shine left by an earlier inArea(true) once the piece can neither shine nor
        // be hit.
        if (_isInArea && !canShine && !canBeHit)
        {
            _isInArea = false;
            shine.SetActive(false);
        }
    }

    void OnDestroy()
    {
        // hp is no longer a child of this piece, so it has to be destroyed by hand.
        if (hp != null)
        {
            Destroy(hp.gameObject);
        }
    }

    public void init(BattleJueSe jueSe, BattleJueSeType jueSeType, Transform hpsNode)
    {
        _jueSe = jueSe;
        ID = jueSe.ID;
        type = jueSeType;
        // The position the piece was laid out at becomes the character's board position;
        // resetJueSePostion later moves the piece back to it.
        jueSe.pos = transform.localPosition;
        direction.transform.localEulerAngles = jueSe.rotaion;
        touXiang.init(jueSe.touXiang);
        touXiang.setBattleJueSeType(jueSeType);
        touXiang.ID = jueSe.ID;
        shine.SetActive(false);
        info.SetActive(false);
        hp.SetParent(hpsNode);
        hp.localPosition = transform.localPosition;
        updateStatus(jueSe);
    }

    //渐隐棋子：主角移动目标位置的预告
    public void setFade()
    {
        touXiang.back.color = new Color32(255, 255, 255, 100);
        // hp is nulled after destroying it so Update, OnDestroy and SetAsLastSibling skip the bar.
        Destroy(hp.gameObject);
        hp = null;
        gameObject.SetActive(false);
    }

    public void SetAsLastSibling()
    {
        transform.SetAsLastSibling();
        if (hp != null)
        {
            // Raises the bar too, because it lives under a different parent.
            hp.SetAsLastSibling();
        }
    }

    public void playHurtSe(ZhaoShi zhaoShi)
    {
        // The weapon enum's index picks the clip; no sound plays when the index is past the end of
        // hurtClips or the SE setting is off.
        int index = (int)zhaoShi.bingQi;
        if (index < hurtClips.Length && DB.LoadES2ToBool(DBKey.SE))
        {
            hurtSe.clip = hurtClips[index];
            hurtSe.Play();
        }
    }

    public void dead(BattleJueSe jueSe)
    {
        updateStatus(jueSe);
        shine.SetActive(false);
        info.SetActive(false);
        canBeHit = false;
        hp.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    public void updateStatus(BattleJueSe jueSe)
    {
        // The float cast avoids integer division. For example, 30 hp of 120 scales the bar to
        // 0.25.
        hpBar.localScale = new Vector3((float)jueSe.hp / jueSe.maxhp, 1, 1);
        hpText.text = jueSe.hp + "/" + jueSe.maxhp;
        var buffs = "";
        foreach (var b in jueSe.buffList)
        {
            // Each buff appears as its type name followed by its layer count, for example two
            // layers of a buff give "Name2".
            buffs += b.BuffType.ToString() + b.layer + " ";
        }
        buffText.text = buffs.Trim();
    }

    public void resetJueSePostion()
    {
        transform.localPosition = _jueSe.pos;
        direction.transform.localEulerAngles = _jueSe.rotaion;
    }

    //攻击范围覆盖/离开棋子（代替物理触发）
    public void inArea(bool isIn)
    {
        // Returning on repeated calls keeps each +1 sent upwards matched by a single -1.
        if (isIn == _isInArea)
        {
            return;
        }
        _isInArea = isIn;
        shine.SetActive(isIn);
        if (canShine)
        {
            SendMessageUpwards("countZhuJueAttackArea", isIn ? 1 : -1);
        }
    }

    //点击显示角色信息
    public void OnPointerClick(PointerEventData eventData)
    {
        if (!canPress)
        {
            return;
        }
        // A second click on an open panel closes it instead of rebuilding it.
        if (info.activeSelf)
        {
            info.SetActive(false);
            return;
        }
        var str = _jueSe.name + " 体力" + _jueSe.hp + "/" + _jueSe.maxhp + " 真气" + _jueSe.zhenqi + "/" + _jueSe.maxzhenqi;
        foreach (var b in _jueSe.buffList)
        {
            str += "\n" + b.BuffType.ToString() + "：" + b.getDesc();
        }
        infoText.text = str;
        info.SetActive(true);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (canDrag)
        {
            _isDrag = true;
            SendMessageUpwards("zhuJueBeginDrag");
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (_isDrag)
        {
            SendMessageUpwards("zhuJueDrag");
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (_isDrag)
        {
            _isDrag = false;
            SendMessageUpwards("zhuJueEndDrag");
        }
    }
}
