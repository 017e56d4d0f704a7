/*
 * Lays out and drives the battle board. initLayer spawns a chess piece and a timeline avatar for
 * the protagonist, each teammate and each opponent, and the other methods then move, rotate,
 * highlight and update them as the battle reports events. The protagonist is the first entry of
 * _qiZis, and a faded copy of it previews the planned destination and facing. A player turn runs
 * zhujueAction, then dragging the piece, then setAttackArea, then aiming the attack area, and ends
 * either with onGroundEndDrag sending the action upwards or with cheXiao undoing it. Static Tutor
 * methods drive the same steps through the live instance.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class BattleContent : MonoBehaviour
{
    public GameObject chexiao_button;
    public GameObject skip_button;
    public Image background;
    public Transform battle_ground;
    public Transform hps_node;
    public Transform heads_node;
    public GameObject headPrefab;
    public Sprite[] background_sprs;
    public GameObject chessPrefab;
    public AttackArea attackArea;
    public RectTransform moveArea;
    public GameObject cancel_drag;
    public GameObject cancel_drag_light;
    /// <summary>
    /// Pieces in spawn order: protagonist at index 0, then teammates, then opponents; code that
    /// indexes [0] relies on the protagonist being first.
    /// </summary>
    private List<QiZi> _qiZis;
    /// <summary>
    /// Timeline avatars, one per piece, re-sorted every frame to set their draw order.
    /// </summary>
    private List<TouXiangKuang> _touXiangs;
    /// <summary>
    /// Second copy of the protagonist drawn faded; it shows where the protagonist will move and
    /// which way it will face before the action is confirmed.
    /// </summary>
    private QiZi _zhuJueFade;
    /// <summary>
    /// True only between setAttackArea and the end or undo of aiming; the drag and cancel handlers
    /// check it first and do nothing otherwise.
    /// </summary>
    private bool canDragAttackArea = false;
    private ZhaoShi _zhZhaoShi;
    /// <summary>
    /// Running count of targets inside the attack area, fed by countZhuJueAttackArea and read as
    /// hasTarget when the action is confirmed.
    /// </summary>
    private int _hitNum = 0;
    /// <summary>
    /// Set while the pointer is over the cancel zone during aiming; decides whether ending the drag
    /// confirms the action or restarts aiming.
    /// </summary>
    private bool _isDragCancel = false;

    public bool isTutor = false;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so the static Tutor entry points do nothing when no
    /// board exists.
    /// </summary>
    private static BattleContent instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    /// <summary>
    /// Orders avatars so the acting one (scale 0.5, against 0.35 set by updateLine) is drawn on
    /// top; among equal scales the one further right is on top, and on equal position the lower ID
    /// is on top, because the sort puts higher IDs first.
    /// </summary>
    void Update()
    {
        if (_touXiangs != null && _touXiangs.Count > 0)
        {
            _touXiangs.Sort(delegate (TouXiangKuang x, TouXiangKuang y) {
                if (x.transform.localScale.x.CompareTo(y.transform.localScale.x) != 0)
                {
                    return x.transform.localScale.x.CompareTo(y.transform.localScale.x);
                }
                if (x.transform.localPosition.x.CompareTo(y.transform.localPosition.x) != 0)
                {
                    return x.transform.localPosition.x.CompareTo(y.transform.localPosition.x);
                }
                return y.ID.CompareTo(x.ID);
            });
            // Later siblings draw over earlier ones, so the sorted index becomes the draw order.
            for (int i = 0; i < _touXiangs.Count; i++)
            {
                _touXiangs[i].transform.SetSiblingIndex(i);
            }
        }
    }

    /// <summary>
    /// Static entry points let a tutorial replay the player's gestures; each forwards to the live
    /// instance.
    /// </summary>
    public static void TutorAttackAreaBeginDrag()
    {
        if (instance == null)
        {
            return;
        }
        instance.onGroundBeganDrag();
    }
    
    /// <summary>
    /// Aims at the current pointer right away, so the area faces the pointer from the first frame
    /// of the drag.
    /// </summary>
    public void onGroundBeganDrag()
    {
        if (canDragAttackArea)
        {
            onGoundDrag();
            showHideCancelDrag(true);
        }
    }

    /// <summary>
    /// pos must be in the same space as the attack area's local position, unlike onGoundDrag, which
    /// compares world positions.
    /// </summary>
    public static void TutorAttackAreaDrag(Vector3 pos)
    {
        if (instance == null)
        {
            return;
        }
        Vector3 x1 = instance.attackArea.transform.localPosition;
        instance.onGroundDrag(x1, pos);
    }

    public void onGoundDrag()
    {
        // World positions of the area and the pointer; only their x and y are used.
        Vector3 x1 = attackArea.transform.position;
        Vector3 x2 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        onGroundDrag(x1, x2);
    }

    /// <summary>
    /// Turns the attack area and the preview's arrow to the signed angle of the vector x1→x2 from
    /// the +x axis; x2 straight above x1 gives 90 degrees, straight below gives -90.
    /// </summary>
    void onGroundDrag(Vector3 x1, Vector3 x2)
    {
        if (canDragAttackArea)
        {   
            //択出来起始点到鼠标位置的向量
            //（攻击区放在起始点，区域的方向向右，所以这里的起始向量是（1，0，0））
            float angle = VectorAngle(new Vector2(x2.x - x1.x, x2.y - x1.y), new Vector2(1, 0));
            attackArea.transform.localRotation = Quaternion.Euler(0, 0, angle);
            _zhuJueFade.direction.transform.localRotation = Quaternion.Euler(0, 0, angle);
        }
    }

    public static void TutorAttackAreaEndDrag()
    {
        if (instance == null)
        {
            return;
        }
        instance.onGroundEndDrag();
    }

    public void onGroundEndDrag()
    {
        if (canDragAttackArea)
        {
            // setAttackArea hid the real piece's arrow; it reappears on either outcome.
            _qiZis[0].direction.gameObject.SetActive(true);
            canDragAttackArea = false;
            showHideCancelDrag(false);
            for (int i = 0; i < _qiZis.Count; i++)
            {
                _qiZis[i].shine.SetActive(false);
                _qiZis[i].canShine = false;
            }
            // Confirm: hides the preview and sends the planned destination, move and facing
            // upwards; hasTarget is true only when at least one target was counted.
            if (!_isDragCancel)
            {
                attackArea.gameObject.SetActive(false);
                _zhuJueFade.gameObject.SetActive(false);
                BattleAction battleAction = new BattleAction();
                battleAction.destination = _zhuJueFade.transform.localPosition;
                battleAction.zhaoShi = _zhZhaoShi;
                battleAction.attackRotation = _zhuJueFade.direction.transform.localEulerAngles;
                battleAction.hasTarget = _hitNum > 0;
                SendMessageUpwards("zhuJueActionConfirm", battleAction);
            }
            else
            {
                // Cancel: resets the preview's facing to the real piece's and re-runs
                // setAttackArea, which clears the cancel flag and the hit count and re-enables
                // aiming.
                _zhuJueFade.direction.transform.localEulerAngles = _qiZis[0].direction.transform.localEulerAngles;
                setAttackArea(_zhZhaoShi);
            }
        }
    }

    public void countZhuJueAttackArea(int i)
    {
        // Adds i to the hit count without going below zero: with 2 and i = -1 the result is max(1,
        // 0, -1) = 1; with 0 and i = -1 it stays 0.
        _hitNum = Mathf.Max(new int[] { _hitNum + i, 0, i });
    }

    //returns the angle between two vectors
    float VectorAngle(Vector2 from, Vector2 to)
    {
        // Signed angle in degrees from 'to' to 'from', in -180..180. The cross product's z is
        // negative when 'from' lies counter-clockwise of 'to', and the angle then stays positive:
        // from (0,1) to (1,0) gives z = -1 and returns 90.
        Vector3 cross = Vector3.Cross(from, to);
        float angle = Vector2.Angle(from, to);
        return cross.z > 0 ? -angle : angle;
    }

    public void startRound()
    {
        // Locks all input while a round plays out: no undo, no move area, no pressing or dragging
        // of pieces and no aiming.
        chexiao_button.SetActive(false);
        moveArea.gameObject.SetActive(false);
        for (int i = 0; i < _qiZis.Count; i++)
        {
            _qiZis[i].canPress = false;
            _qiZis[i].canDrag = false;
            
        }
        canDragAttackArea = false;
    }
    public void initLayer(BattleJueSe zhujue, BattleJueSe[] duiyou, BattleJueSe[] duishou, BattleBackGround backGround)
    {
        // Must run before the other methods, since it creates the lists they read; the protagonist
        // is added first so that it sits at index 0.
        _qiZis = new List<QiZi>();
        _touXiangs = new List<TouXiangKuang>();
        // Free columns for random placement: rList1 is shared by the protagonist and the teammates
        // and rList2 by the opponents, so pieces on one side never share a column.
        List<int> rList1 = new List<int> { 0, 1, 2, 3, 4 };
        List<int> rList2 = new List<int> { 0, 1, 2, 3, 4 };

        GameObject chess;
        chess = Instantiate(chessPrefab, battle_ground);
        QiZi qiZi = chess.GetComponent<QiZi>();

        // Tutorial battles use fixed spots, with the protagonist below and each opponent above;
        // the protagonist then takes no column from rList1.
        if (isTutor)
        {
            chess.transform.localPosition = new Vector3(0, -150, 0);
        }
        else
        {
            chess.transform.localPosition = randomQiZiPosition(rList1, -340);
        }
        
        qiZi.init(zhujue, BattleJueSeType.ZhuJue, hps_node);
        _qiZis.Add(qiZi);

        //渐隐棋子，用于移动目标位置预告
        GameObject fade_chess = Instantiate(chessPrefab, battle_ground);
        _zhuJueFade = fade_chess.GetComponent<QiZi>();
        _zhuJueFade.transform.localPosition = chess.transform.localPosition;
        _zhuJueFade.init(zhujue, BattleJueSeType.ZhuJue, hps_node);
        _zhuJueFade.setFade();

        GameObject touxiang = Instantiate(headPrefab, heads_node);
        // Every avatar starts at the left end of the timeline, and updateLine moves it later.
        touxiang.transform.localPosition = new Vector3(-250, 0, 0);
        TouXiangKuang txk = touxiang.GetComponent<TouXiangKuang>();
        txk.init(zhujue.touXiang, BattleJueSeType.ZhuJue, zhujue.ID);
        _touXiangs.Add(txk);

        for (int i = 0; i < duiyou.Length; i++)
        {
            chess = Instantiate(chessPrefab, battle_ground);
            qiZi = chess.GetComponent<QiZi>();

            chess.transform.localPosition = randomQiZiPosition(rList1, -340);
            qiZi.init(duiyou[i], BattleJueSeType.DuiYou, hps_node);
            _qiZis.Add(qiZi);

            touxiang = Instantiate(headPrefab, heads_node);
            touxiang.transform.localPosition = new Vector3(-250, 0, 0);
            txk = touxiang.GetComponent<TouXiangKuang>();
            txk.init(duiyou[i].touXiang, BattleJueSeType.DuiYou, duiyou[i].ID);
            _touXiangs.Add(txk);
        }

        for (int i = 0; i < duishou.Length; i++)
        {
            chess = Instantiate(chessPrefab, battle_ground);
            qiZi = chess.GetComponent<QiZi>();

            if (isTutor)
            {
                chess.transform.localPosition = new Vector3(0, 150, 0);
            }
            else
            {
                chess.transform.localPosition = randomQiZiPosition(rList2, 120);
            }
            qiZi.init(duishou[i], BattleJueSeType.DuiShou, hps_node);
            _qiZis.Add(qiZi);

            touxiang = Instantiate(headPrefab, heads_node);
            touxiang.transform.localPosition = new Vector3(-250, 0, 0);
            txk = touxiang.GetComponent<TouXiangKuang>();
            txk.init(duishou[i].touXiang, BattleJueSeType.DuiShou, duishou[i].ID);
            _touXiangs.Add(txk);
        }

        // The background enum value is used directly as the sprite index.
        background.sprite = background_sprs[(int)backGround];
    }

    Vector3 randomQiZiPosition(List<int> rList, int iy)
    {
        // Picks and removes a random free column, then returns a point inside that column's cell:
        // x = -360 + column * 144 + 0..143, y = iy + 0..199. Column 2 with offsets 10 and 50 and
        // iy -340 gives (-62, -290).
        int index = Random.Range(0, rList.Count);
        int ix1 = Random.Range(0, 150-6);
        int ix2 = Random.Range(0, 200);
        Vector3 result = new Vector3(-360 + rList[index] * 144 + ix1, iy + ix2, 0);
        rList.RemoveAt(index);
        return result;
    }

    public void updateLine(BattleJueSe jueSe)
    {
        TouXiangKuang txk = getTouXiangByID(jueSe.ID);
        // Places the avatar along the timeline by jindu: x = -250 + jindu, clamped to -250..250,
        // so jindu 600 gives 250. The scale below returns it to the idle size.
        float posx = -250f + jueSe.jindu;
        if (posx > 250)
        {
            posx = 250;
        }
        if (posx < -250)
        {
            posx = -250;
        }
        txk.transform.localPosition = new Vector3(posx, 0, 0);
        txk.transform.localScale = new Vector3(0.35f, 0.35f, 1);
    }

    public void jueSeAction(BattleJueSe jueSe)
    {
        // Enlarges the acting character's avatar, and Update then draws it on top.
        getTouXiangByID(jueSe.ID).transform.localScale = new Vector3(0.5f, 0.5f, 1);
    }

    TouXiangKuang getTouXiangByID(int id)
    {
        for (int i = 0; i < _touXiangs.Count; i++)
        {
            if (_touXiangs[i].ID.CompareTo(id) == 0)
            {
                return _touXiangs[i];
            }
        }
        return null;
    }

    QiZi getQiZi(int id)
    {
        for (int i = 0; i < _qiZis.Count; i++)
        {
            if (_qiZis[i].ID.CompareTo(id) == 0)
            {
                return _qiZis[i];
            }
        }
        return null;
    }

    public void zhujueAction(BattleJueSe zhujue)
    {
        // Starts the protagonist's turn: only the protagonist can be dragged, but every piece can
        // be pressed.
        showMoveArea(zhujue);
        
        chexiao_button.SetActive(false);
        QiZi qiZi = getQiZi(zhujue.ID);
        qiZi.canDrag = true;
        qiZi.SetAsLastSibling();
        for (int i = 0; i < _qiZis.Count; i++)
        {
            _qiZis[i].canPress = true;
        }
    }

    void showMoveArea(BattleJueSe zhujue)
    {
        moveArea.gameObject.SetActive(true);
        moveArea.localPosition = getQiZi(zhujue.ID).transform.localPosition;
        // The move area is a square with sides of moveRange * 2, centred on the protagonist;
        // zhuJueDrag treats half its width as the move radius.
        moveArea.sizeDelta = new Vector2(zhujue.moveRange * 2, zhujue.moveRange * 2);
    }

    public static void TutorPosBeginDrag()
    {
        if (instance == null)
        {
            return;
        }
        instance.zhuJueBeginDrag();
    }
    
    public void zhuJueBeginDrag()
    {
        // Shows the preview on top, at the protagonist's current place and facing, and the preview
        // is what gets dragged.
        _zhuJueFade.gameObject.SetActive(true);
        _zhuJueFade.transform.SetAsLastSibling();
        _zhuJueFade.transform.localPosition = _qiZis[0].transform.localPosition;
        _zhuJueFade.direction.transform.localEulerAngles = _qiZis[0].direction.transform.localEulerAngles;
    }

    public static void TutorPosDrag(Vector3 pos)
    {
        if (instance == null)
        {
            return;
        }
        instance.zhuJueDrag(pos);
    }

    public void zhuJueDrag()
    {
        // Converts the pointer from screen space to world space and then to battle_ground local
        // space, matching the pieces' local positions.
        Vector3 x1 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        Vector3 x3 = battle_ground.InverseTransformPoint(x1);

        zhuJueDrag(x3);
    }
    //起始点到鼠标位置的向量
    void zhuJueDrag(Vector3 pos)
    {
        // Moves the preview to pos. The preview is pulled back onto the move circle only when pos
        // lies more than 20 units beyond it, and is then clamped to -450..450 on each axis. With
        // the protagonist at (0,0), width 400 and pos (300,0): 300 > 220, so the preview lands at
        // (200,0).
        float posx = pos.x;
        float posy = pos.y;

        if (Vector2.Distance(pos, _qiZis[0].transform.localPosition) > moveArea.rect.width / 2 + 20)
        {
            float angle = VectorAngle(new Vector2(pos.x - _qiZis[0].transform.localPosition.x, pos.y - _qiZis[0].transform.localPosition.y), new Vector2(1, 0));
            // Degrees become radians through 3.14/180, and the point is placed on the circle along
            // the pointer's direction.
            posx = _qiZis[0].transform.localPosition.x + (moveArea.rect.width / 2) * Mathf.Cos(angle * 3.14f / 180);
            posy = _qiZis[0].transform.localPosition.y + (moveArea.rect.width / 2) * Mathf.Sin(angle * 3.14f / 180);
        }
        if (posx > 450)
        {
            posx = 450;
        }
        if (posx < -450)
        {
            posx = -450;
        }
        if (posy > 450)
        {
            posy = 450;
        }
        if (posy < -450)
        {
            posy = -450;
        }
        _zhuJueFade.transform.localPosition = new Vector3(posx, posy, 0);
    }

    public static void TutorPosEndDrag()
    {
        if (instance == null)
        {
            return;
        }
        instance.zhuJueEndDrag();
    }

    public void zhuJueEndDrag()
    {
        // Only notifies the parent; the preview stays where the drag left it.
        SendMessageUpwards("zhujueDragFinish");
    }
    
    public void setAttackArea(ZhaoShi zhaoShi)
    {
        // Enters aiming: records the move, resets the hit count and the cancel flag, ends dragging
        // and places the attack area on the preview (the planned destination), facing the
        // protagonist's current direction.
        _hitNum = 0;
        _zhZhaoShi = zhaoShi;
        _isDragCancel = false;

        moveArea.gameObject.SetActive(false);
        _qiZis[0].canDrag = false;

        // Deactivated first so that it is activated again after the new move is set, even when it
        // was already visible.
        attackArea.gameObject.SetActive(false);
        attackArea.setAttackArea(zhaoShi);
        attackArea.gameObject.SetActive(true);

        // The preview is inactive when the player did not drag; it is then placed on the
        // protagonist, so aiming starts from where the protagonist stands.
        if (!_zhuJueFade.gameObject.activeSelf)
        {
            _zhuJueFade.gameObject.SetActive(true);
            _zhuJueFade.transform.SetAsLastSibling();
            _zhuJueFade.transform.localPosition = _qiZis[0].transform.localPosition;
            _zhuJueFade.direction.transform.localEulerAngles = _qiZis[0].direction.transform.localEulerAngles;
            _qiZis[0].direction.gameObject.SetActive(false);
        }
        attackArea.transform.localPosition =  _zhuJueFade.transform.localPosition;
        attackArea.transform.localEulerAngles = _qiZis[0].direction.transform.localEulerAngles;
        chexiao_button.SetActive(true);
        canDragAttackArea = true;
        // Only opponents may shine as possible targets.
        for (int i = 0; i < _qiZis.Count; i++)
        {
            if (_qiZis[i].type == BattleJueSeType.DuiShou)
            {
                _qiZis[i].canShine = true;
            }
        }
    }
    public void qiziAction(BattleJueSe jueSe)
    {
        QiZi qiZi = getQiZi(jueSe.ID);
        // Brings the acting piece to the front of the board's draw order.
        qiZi.SetAsLastSibling();
    }
    public void cheXiao()
    {
        // Undoes the planned turn: hides the move area, the attack area and the preview, restores
        // the arrow, asks the parent to restart the protagonist's action and turns off all
        // highlights.
        moveArea.gameObject.SetActive(false);
        attackArea.gameObject.SetActive(false);
        canDragAttackArea = false;
        _zhuJueFade.gameObject.SetActive(false);
        _qiZis[0].direction.gameObject.SetActive(true);
        SendMessageUpwards("zhuJueAction");
        for (int i = 0; i < _qiZis.Count; i++)
        {
            _qiZis[i].canShine = false;
            _qiZis[i].shine.SetActive(false);
        }
    }

    public void jueSeMove(BattleJueSe jueSe, BattleAction action, float time)
    {
        // Tweens the matching piece to action.destination over time after turning its arrow toward
        // it; every other piece gets a tween to its own current spot with the same duration.
        for (int i = 0; i < _qiZis.Count; i++)
        {
            QiZi qiZi = _qiZis[i];
            if (_qiZis[i].ID == jueSe.ID)
            {
                //本想让移动过去的棋子有一个旋转方向的动作，这里因为android老出问题，使用计算向量的方式来转化方向
                float angle = VectorAngle(new Vector2(action.destination.x - qiZi.transform.localPosition.x, action.destination.y - qiZi.transform.localPosition.y), new Vector2(1, 0));
                qiZi.direction.transform.localRotation = Quaternion.Euler(0, 0, angle);
                qiZi.transform.DOLocalMove(action.destination, time);
            }
            else
            {
                qiZi.transform.DOLocalMove(qiZi.transform.localPosition, time);
            }
        }
    }

    public void jueSeRotate(BattleJueSe jueSe)
    {
        getQiZi(jueSe.ID).direction.transform.localEulerAngles = jueSe.rotaion;
    }


    public Vector3 getJueSeWorldPos(BattleJueSe jueSe)
    {
        // World position of the piece, with z set to 0.
        Vector3 v1 = getQiZi(jueSe.ID).transform.position;
        return new Vector3(v1.x, v1.y, 0);
    }

    public void showAttackingArea(BattleJueSe jueSe, ZhaoShi zhaoShi)
    {
        // Replays an attack from a piece: places and turns the area like the piece and marks only
        // the attacker's enemies as hittable. Moves at or after 火球术 in SlashFXType pass 0.7
        // instead of 0.1 to stopSimulateForSeconds.
        attackArea.setAttackArea(zhaoShi);
        attackArea.gameObject.SetActive(true);
        QiZi qiZi = getQiZi(jueSe.ID);
        float time = 0.1f;
        if (zhaoShi.slashFX >= SlashFXType.火球术)
        {
            time = 0.7f;
        }
        attackArea.stopSimulateForSeconds(time);
        attackArea.transform.localPosition = qiZi.transform.localPosition;
        attackArea.transform.localEulerAngles = qiZi.direction.transform.localEulerAngles;
        // Opponents hit the protagonist and the teammates; any other attacker hits the opponents.
        if (jueSe.jueSeType == BattleJueSeType.DuiShou)
        {
            for (int i = 0; i < _qiZis.Count; i++)
            {
                if (_qiZis[i].type == BattleJueSeType.DuiYou || _qiZis[i].type == BattleJueSeType.ZhuJue)
                {
                    _qiZis[i].canBeHit = true;
                }
            }
        }
        else
        {
            for (int i = 0; i < _qiZis.Count; i++)
            {
                if (_qiZis[i].type == BattleJueSeType.DuiShou)
                {
                    _qiZis[i].canBeHit = true;
                }
            }
        }
    }

    public void hideAttackingArea()
    {
        // Clears the hittable flags set by showAttackingArea on every piece.
        attackArea.gameObject.SetActive(false);
        for (int i = 0; i < _qiZis.Count; i++)
        {
            _qiZis[i].canBeHit = false;
        }
    }

    public void beHurtSe(BattleJueSe jueSe, ZhaoShi zhaoShi)
    {
        getQiZi(jueSe.ID).playHurtSe(zhaoShi);
    }

    public void beHurtUpdate(BattleJueSe jueSe)
    {
        QiZi qiZi = getQiZi(jueSe.ID);
        // A dead character's piece plays its death and its avatar is hidden from the timeline;
        // Update still includes the hidden avatar in its sort.
        if(jueSe.isDead)
        {
            qiZi.dead(jueSe);
            getTouXiangByID(jueSe.ID).gameObject.SetActive(false);
        }
        else
        {
            qiZi.updateStatus(jueSe);
        }
    }

    public void jueSeShanBi(BattleJueSe jueSe)
    {
        QiZi qiZi = getQiZi(jueSe.ID);

        // Dodge: the piece's avatar frame moves to (-30,-30) in 0.2 s and then back to (0,0) in
        // 0.6 s.
        Sequence s = DOTween.Sequence();
        s.Append(qiZi.touxiangKuang.DOLocalMove(new Vector3(-30,-30,0), 0.2f));
        s.Append(qiZi.touxiangKuang.DOLocalMove(new Vector3(0,0,0), 0.6f));
    }

    public void updateJueSeStatus(BattleJueSe jueSe)
    {
        QiZi qiZi = getQiZi(jueSe.ID);
        qiZi.updateStatus(jueSe);
    }

    public void ResetJueSePos()
    {
        for(int i = 0; i < _qiZis.Count; i++)
        {
            _qiZis[i].resetJueSePostion();
        }
    }

    void showHideCancelDrag(bool isShow)
    {
        // Shows or hides the cancel zone; its highlight always starts off.
        cancel_drag.SetActive(isShow);
        cancel_drag_light.SetActive(false);
    }

    void showHideCancelDragLight(bool isShow)
    {
        cancel_drag_light.SetActive(isShow);
    }

    public static void TutorCancelIn()
    {
        if (instance == null)
        {
            return;
        }
        instance.dragCancelIn();
    }
    public void dragCancelIn()
    {
        // Entering the cancel zone while aiming marks the drag as cancelled and lights the zone;
        // dragCancelExit reverses both.
        if (canDragAttackArea)
        {
            _isDragCancel = true;
            showHideCancelDragLight(true);
        }
    }
    
    public static void TutorCancelExit()
    {
        if (instance == null)
        {
            return;
        }
        instance.dragCancelExit();
    }
    public void dragCancelExit()
    {
        if(canDragAttackArea)
        {
            _isDragCancel = false;
            showHideCancelDragLight(false);
        }
    }
}
