/*
 * Start turns ScenesParam.battleParams into BattleJueSe objects numbered from 0 (ZhuJue, then each
 * DuiYou, then each DuiShou), hands them to BattleContent and BattleSkills, and registers this
 * object as their IBattleJueSeCall. Update advances Rounding only while the queue is empty; a
 * character whose progress runs out calls jueSeAction to join _actionList, and nextAction takes
 * one at a time, holding _isAction until that turn ends. Player input methods are ignored unless
 * _isZhuJueRound is set, while AI turns resolve at once; both finish in the doAction coroutine,
 * which moves, strikes through attackSteps, replays counters gathered by addCounter and tests for
 * the end. The static helpers reach the live instance through a field set in Awake and cleared in
 * OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 战斗场景：按ScenesParam.battleParams布阵，每帧推进各角色的进度（Rounding），进度到头的角色行动：
/// 主角由玩家通过BattleContent/BattleSkills操作，队友和对手由AI选点出招。
/// 对手全倒则胜，主角倒下则败，显示结果后回到MainScene（GameBattle按ScenesParam.battleInfo结算）。
/// </summary>
public class BattleLayer : MonoBehaviour, IBattleJueSeCall
{
    /// <summary>
    /// Scene references assigned in the Inspector; Start and the action coroutines dereference them
    /// without null checks.
    /// </summary>
    public BattleContent battleContent;
    public BattleSkills battleSkills;
    public BattleEffect battleEffect;
    public BattleResult battleResult;
    /// <summary>
    /// 主角真气
    /// </summary>
    public Text zhenqi_text;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy; the static helpers do nothing while it is null.
    /// </summary>
    private static BattleLayer instance;

    /// <summary>
    /// _jueSes holds every character in creation order, so each one's ID equals its index in the
    /// list.
    /// </summary>
    private BattleJueSe _zhuJue;
    private BattleJueSe[] _duiYous;
    private BattleJueSe[] _duiShous;
    private List<BattleJueSe> _jueSes;
    //进度到头、等待行动的角色
    private List<BattleJueSe> _actionList;
    //被攻击后的反击
    private List<BattleJueSe> _counterJueSes;
    /// <summary>
    /// Parallel to _counterJueSes: entry i is the action that character i will perform; addCounter
    /// fills both lists together and doAction clears both together.
    /// </summary>
    private List<BattleAction> _counterActions;
    //有角色在行动时进度暂停
    private bool _isAction = false;
    //等待玩家操作
    private bool _isZhuJueRound = false;
    /// <summary>
    /// True while queued counters are being played, so addCounter ignores new counters and a
    /// counter can't trigger another counter.
    /// </summary>
    private bool _isCounter = false;
    /// <summary>
    /// Set once by checkOver; after that Update never advances progress again and exitBattle is
    /// allowed to leave the scene.
    /// </summary>
    private bool _isOver = false;
    /// <summary>
    /// The skill chosen during the current player turn; only selectZhaoShiFin sets it, after its
    /// cost and weapon checks, and zhuJueRound clears it.
    /// </summary>
    private ZhaoShi _zhZhaoShi;

    /// <summary>
    /// Used for the move tween length, the wait after moving, and the pause at the end of every
    /// action, so changing it alters all three.
    /// </summary>
    const float MOVE_TIME = 0.3f;

    void Awake()
    {
        // Runs before Start, so the static helpers already work while characters are being built.
        instance = this;
    }

    void OnDestroy()
    {
        // Cleared so static calls made after the scene unloads are ignored.
        instance = null;
    }

    void Start()
    {
        var param = ScenesParam.battleParams;
        // Incremented after each construction, so with 2 allies and 3 opponents the IDs are 0 for
        // ZhuJue, 1–2 for allies and 3–5 for opponents.
        var id = 0;
        _jueSes = new List<BattleJueSe>();
        _actionList = new List<BattleJueSe>();
        _counterJueSes = new List<BattleJueSe>();
        _counterActions = new List<BattleAction>();

        _zhuJue = new BattleJueSe(param.zhuJue, id++, BattleJueSeType.ZhuJue, this);
        _jueSes.Add(_zhuJue);
        // Empty duiYou or duiShou arrays are allowed; the loops simply add nothing.
        _duiYous = new BattleJueSe[param.duiYou.Length];
        for (int i = 0; i < param.duiYou.Length; i++)
        {
            _duiYous[i] = new BattleJueSe(param.duiYou[i], id++, BattleJueSeType.DuiYou, this);
            _jueSes.Add(_duiYous[i]);
        }
        _duiShous = new BattleJueSe[param.duiShou.Length];
        for (int i = 0; i < param.duiShou.Length; i++)
        {
            _duiShous[i] = new BattleJueSe(param.duiShou[i], id++, BattleJueSeType.DuiShou, this);
            _jueSes.Add(_duiShous[i]);
        }
        //看广告后，真气开场即满
        if (param.isMaxZhenQi)
        {
            _zhuJue.zhenqi = _zhuJue.maxzhenqi;
            _zhuJue.zhenqiF = _zhuJue.maxzhenqi;
        }
        // onInitFinish runs only after every character exists, because each call receives the
        // complete ZhuJue, ally and opponent sets.
        foreach (var jueSe in _jueSes)
        {
            jueSe.onInitFinish(_zhuJue, _duiYous, _duiShous);
        }

        battleContent.isTutor = param.isTutor;
        battleContent.initLayer(_zhuJue, _duiYous, _duiShous, param.backGround);
        battleSkills.initLayer(_zhuJue);
        // Initial UI state: no attack area, the skip button hidden until the player's turn, and
        // the result panel hidden.
        battleContent.hideAttackingArea();
        battleContent.startRound();
        battleContent.skip_button.SetActive(false);
        battleResult.gameObject.SetActive(false);
        foreach (var jueSe in _jueSes)
        {
            battleContent.updateLine(jueSe);
        }
        // _isZhuJueRound is still false here, so this refreshes the skill bar through
        // updateRoundingSkill.
        updateTopZhenqi();
    }

    //每帧推进进度，进度到头的角色依次行动
    void Update()
    {
        // While a character is acting, or once the battle is over, no progress advances at all.
        if (_isOver || _isAction)
        {
            return;
        }
        // Progress advances only when nobody is waiting, so every character who runs out in the
        // same frame is queued before any of them acts.
        if (_actionList.Count == 0)
        {
            foreach (var jueSe in _jueSes)
            {
                if (!jueSe.isDead)
                {
                    jueSe.Rounding();
                }
            }
        }
        // At most one turn starts per frame; if the popped character can't act, _isAction stays
        // false and the next queued one is tried on the following frame.
        if (_actionList.Count > 0)
        {
            nextAction();
        }
    }

    void nextAction()
    {
        //超出越多越先行动
        _actionList.Sort((x, y) => y.actionYouxianji.CompareTo(x.actionYouxianji));
        var jueSe = _actionList[0];
        _actionList.RemoveAt(0);
        //倒下或被封穴的不行动
        if (!jueSe.canAction())
        {
            // The skipped character has already been removed from the queue and must run out its
            // progress again to get another turn.
            return;
        }
        // Set before the turn starts; for the player it stays true through the whole wait for
        // input, which freezes everyone's progress.
        _isAction = true;
        battleContent.qiziAction(jueSe);
        if (jueSe.jueSeType == BattleJueSeType.ZhuJue)
        {
            zhuJueRound();
        }
        else
        {
            aiAction(jueSe);
        }
    }

    //---------------主角---------------
    void zhuJueRound()
    {
        // Every public player-input method checks this flag, so UI calls outside the player's turn
        // are ignored.
        _isZhuJueRound = true;
        // Cleared so a re-entry through zhuJueAction starts with no skill chosen.
        _zhZhaoShi = null;
        battleContent.zhujueAction(_zhuJue);
        battleSkills.zhuJueAction(_zhuJue);
        battleContent.skip_button.SetActive(true);
        //战斗教学演示：主角第一次行动时开始战斗引导，引导页上的指针代为拖动
        if (ScenesParam.battleParams.isTutor && !GameTutor.isShowing())
        {
            // The isShowing check keeps a re-entered turn (for example after an undo) from
            // starting the tutorial a second time.
            GameTutor.StartTutor(TutorListen.战斗);
        }
    }

    //撤销后重新操作
    public void zhuJueAction()
    {
        // Re-enters the turn only while it is still the player's; after confirm or skip this does
        // nothing.
        if (_isZhuJueRound)
        {
            zhuJueRound();
        }
    }

    //选择招式，显示攻击范围
    public void selectZhaoShiFin(ZhaoShi zhaoShi)
    {
        // Rejected calls leave any previously chosen skill and its shown area unchanged.
        if (!_isZhuJueRound || zhaoShi == null)
        {
            return;
        }
        // A skill is refused if it costs more than the current zhenqi (cost 30 with zhenqi 20
        // fails) or if its weapon differs from the held one; 内功 skills skip the weapon check.
        if (zhaoShi.cost > _zhuJue.zhenqi || (zhaoShi.bingQi != BingQiType.内功 && zhaoShi.bingQi != _zhuJue.bingqi))
        {
            return;
        }
        _zhZhaoShi = zhaoShi;
        battleContent.setAttackArea(zhaoShi);
    }

    //移动完，在新位置显示招式范围（未选招式时用排在第一的；用不了时用基础招式）
    public void zhujueDragFinish()
    {
        // Called after the player drags ZhuJue to a new spot, so the attack area is redrawn from
        // the new position.
        if (!_isZhuJueRound)
        {
            return;
        }
        if (_zhZhaoShi == null)
        {
            battleSkills.selectZhaoShi(0);
            // If _zhZhaoShi is still null after asking BattleSkills for slot 0, falls back to the
            // character's first skill; that goes through the same checks, so when it also fails no
            // area is shown.
            if (_zhZhaoShi == null)
            {
                selectZhaoShiFin(_zhuJue.zhaoshi[0]);
            }
        }
        else
        {
            battleContent.setAttackArea(_zhZhaoShi);
        }
    }

    //确定方向，出招
    public void zhuJueActionConfirm(BattleAction action)
    {
        if (!_isZhuJueRound)
        {
            return;
        }
        // Cleared before the coroutine starts so a second tap can't launch a second action.
        _isZhuJueRound = false;
        battleContent.skip_button.SetActive(false);
        // The BattleAction from the UI is used as given; _zhZhaoShi isn't consulted here.
        StartCoroutine(doAction(_zhuJue, action));
    }

    //跳过：原地调息
    public void zhuJueSkip()
    {
        if (!_isZhuJueRound)
        {
            return;
        }
        _isZhuJueRound = false;
        battleContent.skip_button.SetActive(false);
        // The UI undo runs before the stay-in-place action is built.
        battleContent.cheXiao();
        BattleAction action = new BattleAction();
        // Destination equals the current position, so doAction's distance test (over 1 unit) skips
        // the move, and with hasTarget false and zhaoShi null the turn only calls
        // actionFinish(null).
        action.destination = _zhuJue.pos;
        action.attackRotation = _zhuJue.rotaion;
        action.hasTarget = false;
        StartCoroutine(doAction(_zhuJue, action));
    }

    //---------------AI---------------
    void aiAction(BattleJueSe jueSe)
    {
        // The skill is picked first, and candidate points are then scored for that one skill only.
        var zhaoShi = jueSe.getAIZhaoShi();
        var aIPoints = getAIPoints(jueSe, zhaoShi);
        // Candidates are ordered by the character's own AIcomparison before getAIBattleAction
        // chooses; with no living opponents the list is empty.
        aIPoints.Sort(jueSe.AIcomparison);
        StartCoroutine(doAction(jueSe, jueSe.getAIBattleAction(aIPoints, zhaoShi)));
    }

    //移动范围内的候选点，及从每个点出招对各对手的情况
    List<AIPoint> getAIPoints(BattleJueSe jueSe, ZhaoShi zhaoShi)
    {
        // Builds one AIPoint per candidate position, each with an AITarget for every living
        // opponent.
        List<AIPoint> aIPoints = new List<AIPoint>();
        List<BattleJueSe> duiShous = getDuiShou(jueSe);
        if (duiShous.Count == 0)
        {
            // No living opponents: an empty list, which also keeps the average below from dividing
            // by zero.
            return aIPoints;
        }
        //最近的对手为主目标
        BattleJueSe mainTarget = duiShous[0];
        // Strict less-than keeps the earlier character in _jueSes order when two opponents are
        // equally close.
        foreach (var d in duiShous)
        {
            if (Vector2.Distance(jueSe.pos, d.pos) < Vector2.Distance(jueSe.pos, mainTarget.pos))
            {
                mainTarget = d;
            }
        }
        // The candidates are the current spot plus 3 rings of 8 directions, 25 points in all.
        List<Vector3> points = new List<Vector3>();
        points.Add(jueSe.pos);
        for (int r = 1; r <= 3; r++)
        {
            for (int a = 0; a < 8; a++)
            {
                // a × 45 degrees converted to radians (3.1415927 ≈ π), giving directions 0°, 45°,
                // … 315°.
                float rad = a * 45 * 3.1415927f / 180f;
                // The rings sit at a third, two thirds and all of moveRange: with moveRange 150
                // the radii are 50, 100 and 150.
                float x = jueSe.pos.x + jueSe.moveRange * r / 3f * Mathf.Cos(rad);
                float y = jueSe.pos.y + jueSe.moveRange * r / 3f * Mathf.Sin(rad);
                // Each axis is clamped to −450…450 and z is 0, so near an edge several candidates
                // can collapse onto the same clamped point.
                points.Add(new Vector3(Mathf.Max(-450, Mathf.Min(450, x)), Mathf.Max(-450, Mathf.Min(450, y)), 0));
            }
        }
        foreach (var point in points)
        {
            AIPoint aIPoint = new AIPoint();
            aIPoint.point = point;
            aIPoint.targets = new List<AITarget>();
            float sum = 0;
            foreach (var d in duiShous)
            {
                AITarget target = new AITarget();
                target.targetID = d.ID;
                // Reference comparison against the nearest opponent chosen above; exactly one
                // target per point is marked as main.
                target.isMainTarget = d == mainTarget;
                target.distance = Vector2.Distance(point, d.pos);
                // Direction from the candidate point toward the opponent, measured against the +x
                // axis.
                target.yourAngles = AttackArea.VectorAngle(new Vector2(d.pos.x - point.x, d.pos.y - point.y), new Vector2(1, 0));
                target.HitAngles = getHitAngles(point, d);
                // The skill decides the hit from this candidate point, not from the character's
                // current position.
                target.isHit = zhaoShi.isHit(point, d.pos, jueSe);
                aIPoint.targets.Add(target);
                sum += target.distance;
                if (target.isHit)
                {
                    aIPoint.hitNums++;
                }
                if (target.isMainTarget)
                {
                    aIPoint.isHitMainTarget = target.isHit;
                    aIPoint.mainTargetDistance = target.distance;
                    aIPoint.mainTargetHitAngles = target.HitAngles;
                }
            }
            // Count is at least 1 here because of the early return.
            aIPoint.avgDistance = sum / duiShous.Count;
            aIPoints.Add(aIPoint);
        }
        return aIPoints;
    }

    //从p打向jueSe时，与jueSe朝向的夹角（0正面，180背面）
    float getHitAngles(Vector3 p, BattleJueSe jueSe)
    {
        // Angle of the line from the target toward the attacker point, against the +x axis.
        var value = AttackArea.VectorAngle(new Vector2(p.x - jueSe.pos.x, p.y - jueSe.pos.y), new Vector2(1, 0));
        // Difference from the target's facing z, made positive and wrapped to 0–360, then folded
        // to 0–180: a line angle of 30 with facing 300 gives |30−300| = 270, folded to 90, a side
        // hit.
        value = Mathf.Abs(value - jueSe.rotaion.z) % 360f;
        if (value > 180f)
        {
            value = 360f - value;
        }
        return value;
    }

    List<BattleJueSe> getDuiShou(BattleJueSe jueSe)
    {
        List<BattleJueSe> list = new List<BattleJueSe>();
        foreach (var j in _jueSes)
        {
            // Sides are split only by being DuiShou or not, so ZhuJue and DuiYou fight together:
            // opponents get living ZhuJue and allies, everyone else gets living DuiShou; the dead
            // are excluded.
            if (!j.isDead && (j.jueSeType == BattleJueSeType.DuiShou) != (jueSe.jueSeType == BattleJueSeType.DuiShou))
            {
                list.Add(j);
            }
        }
        return list;
    }

    //---------------行动---------------
    //移动、转向、出招（无目标时只移动），反击，回合结束
    IEnumerator doAction(BattleJueSe jueSe, BattleAction action)
    {
        // Both panels are put into their round state at the start of every action, player or AI.
        battleContent.startRound();
        battleSkills.startRound();
        // Movement under 1 unit is ignored; pos is updated immediately, so game logic already sees
        // the new spot while the tween plays.
        if (Vector2.Distance(jueSe.pos, action.destination) > 1f)
        {
            battleContent.jueSeMove(jueSe, action, MOVE_TIME);
            jueSe.pos = action.destination;
            yield return new WaitForSeconds(MOVE_TIME);
        }
        // Facing is applied after the move, so the character turns once it arrives.
        jueSe.rotaion = action.attackRotation;
        battleContent.ResetJueSePos();
        // Stays null for a move-only turn and is passed as such to actionFinish.
        ZhaoShi zhaoShi = null;
        // A strike needs both hasTarget and a skill; either missing makes the turn move-only.
        if (action.hasTarget && action.zhaoShi != null)
        {
            zhaoShi = action.zhaoShi;
            // Applied before any hit of this skill is resolved.
            jueSe.useZhaoShi(zhaoShi);
            // The nested routine is stepped by hand so its waits become this coroutine's waits and
            // everything stays in one coroutine.
            var steps = attackSteps(jueSe, action);
            while (steps.MoveNext())
            {
                yield return steps.Current;
            }
            // Counters recorded during the main attack are now replayed; this flag makes
            // addCounter ignore any counter they would cause.
            _isCounter = true;
            for (int i = 0; i < _counterJueSes.Count; i++)
            {
                var counter = _counterJueSes[i];
                // A counter is skipped if its owner died, or if the original attacker has already
                // fallen to an earlier counter.
                if (counter.isDead || jueSe.isDead)
                {
                    continue;
                }
                // The counter only turns; it doesn't move, and attackSteps tests coverage from the
                // queued action's destination.
                counter.rotaion = _counterActions[i].attackRotation;
                battleContent.jueSeRotate(counter);
                var counterSteps = attackSteps(counter, _counterActions[i]);
                while (counterSteps.MoveNext())
                {
                    yield return counterSteps.Current;
                }
            }
            // Both parallel lists are emptied together so the next action starts with no stale
            // counters.
            _counterJueSes.Clear();
            _counterActions.Clear();
            _isCounter = false;
        }
        // When the battle ends the coroutine stops here: actionFinish isn't called and _isAction
        // stays true, which is harmless because _isOver already halts Update.
        if (checkOver())
        {
            yield break;
        }
        if (!jueSe.isDead)
        {
            // Only a living actor finishes its turn; a non-null result is treated as regeneration
            // and shown.
            var re = jueSe.actionFinish(zhaoShi);
            if (re != null)
            {
                showRegenration(jueSe, re);
            }
        }
        if (jueSe.jueSeType == BattleJueSeType.ZhuJue)
        {
            battleSkills.updateRoundingSkill(jueSe);
        }
        // A short pause before progress resumes; clearing _isAction is what lets Update run
        // Rounding again.
        yield return new WaitForSeconds(MOVE_TIME);
        _isAction = false;
    }

    //出招：蓄力、范围、刀光，判定范围内的对手
    IEnumerator attackSteps(BattleJueSe jueSe, BattleAction action)
    {
        var zhaoShi = action.zhaoShi;
        // The acting character is highlighted again, which matters for counters, whose owner
        // wasn't highlighted by nextAction.
        battleContent.qiziAction(jueSe);
        battleEffect.showZhaoShiName(zhaoShi);
        var pos = battleContent.getJueSeWorldPos(jueSe);
        // The returned charge time is waited out only when positive; 0 means no charge.
        var wait = battleEffect.showAttackCharge(pos, zhaoShi);
        if (wait > 0)
        {
            yield return new WaitForSeconds(wait);
        }
        battleContent.showAttackingArea(jueSe, zhaoShi);
        battleEffect.showSlashFX(pos, jueSe.rotaion, zhaoShi);
        yield return new WaitForSeconds(zhaoShi.slashFX >= SlashFXType.火球术 ? 0.7f : 0.1f);
        // Targets are the opponents still alive at hit time, and coverage is tested from
        // action.destination and action.attackRotation.z rather than from jueSe.pos.
        foreach (var defender in getDuiShou(jueSe))
        {
            if (!AttackArea.isCover(zhaoShi.attackArea, action.destination, action.attackRotation.z, defender.pos))
            {
                continue;
            }
            var re = jueSe.attack(defender, action);
            // A dodge only plays the dodge animation; any other result plays the hurt sound and
            // hit effect, and the number is shown in both cases.
            if (re.damageType == DamageType.ShanBi)
            {
                battleContent.jueSeShanBi(defender);
            }
            else
            {
                battleContent.beHurtSe(defender, zhaoShi);
                battleEffect.showHurt(battleContent.getJueSeWorldPos(defender), zhaoShi);
            }
            battleEffect.showDamage(defender, re);
            // Death is handled right after the hit that caused it, and onDead may return a
            // regeneration result to display.
            if (defender.isDead)
            {
                var reg = defender.onDead();
                if (reg != null)
                {
                    showRegenration(defender, reg);
                }
            }
            battleContent.beHurtUpdate(defender);
        }
        // The attacker's status is refreshed once, after all defenders are resolved.
        battleContent.updateJueSeStatus(jueSe);
        // Holds the attack area on screen for 0.6s before hiding it.
        yield return new WaitForSeconds(0.6f);
        battleContent.hideAttackingArea();
        battleEffect.hideZhaoShiName();
    }

    //对手全倒则胜，主角倒下则败
    bool checkOver()
    {
        // True when every opponent is dead, which includes an empty opponent array.
        var isWin = true;
        foreach (var d in _duiShous)
        {
            if (!d.isDead)
            {
                isWin = false;
            }
        }
        // The battle continues only while some opponent lives and ZhuJue is alive.
        if (!isWin && !_zhuJue.isDead)
        {
            return false;
        }
        _isOver = true;
        // The outcome is ZhuJue being alive, so when the last opponent and ZhuJue fall in the same
        // action the result is a loss.
        StartCoroutine(showResult(!_zhuJue.isDead));
        return true;
    }

    /// <summary>
    /// Locks the board and skills, waits 1s, then opens the result panel.
    /// </summary>
    IEnumerator showResult(bool isWin)
    {
        battleContent.startRound();
        battleSkills.disableAllSkill();
        yield return new WaitForSeconds(1f);
        battleResult.showResult(isWin);
    }

    //结果界面的确定：回到MainScene结算
    public void exitBattle()
    {
        // Ignored until checkOver has ended the battle.
        if (_isOver)
        {
            SceneManager.LoadScene("Scenes/MainScene");
        }
    }

    //---------------IBattleJueSeCall---------------
    public void jueSeAction(BattleJueSe jueSe)
    {
        // The marker is refreshed on every call, but the Contains check keeps a character from
        // being queued twice.
        battleContent.jueSeAction(jueSe);
        if (!_actionList.Contains(jueSe))
        {
            _actionList.Add(jueSe);
        }
    }

    public void updateTopZhenqi()
    {
        // Shows current over maximum, for example "40/100".
        zhenqi_text.text = _zhuJue.zhenqi + "/" + _zhuJue.maxzhenqi;
        // During the player's turn the skill bar is rebuilt as for a fresh turn so affordability
        // follows the new zhenqi; otherwise only the waiting display is refreshed.
        if (_isZhuJueRound)
        {
            battleSkills.zhuJueAction(_zhuJue);
        }
        else
        {
            battleSkills.updateRoundingSkill(_zhuJue);
        }
    }

    public void updateJueSeStatus(BattleJueSe jueSe)
    {
        battleContent.updateJueSeStatus(jueSe);
    }

    public void updateRound(BattleJueSe jueSe)
    {
        battleContent.updateLine(jueSe);
    }

    public void buffOnRouding(BattleJueSe jueSe, BuffType buffType, object buffParam)
    {
        // Only an AttackResult payload produces a damage number; any other payload, or null, just
        // refreshes the status display.
        AttackResult result = buffParam as AttackResult;
        if (result != null)
        {
            battleEffect.showDamage(jueSe, result);
        }
        battleContent.updateJueSeStatus(jueSe);
    }

    //---------------被动调用---------------
    public static void JueSeRotate(BattleJueSe jueSe)
    {
        if (instance != null)
        {
            instance.battleContent.jueSeRotate(jueSe);
        }
    }

    public static void addCounter(BattleJueSe jueSe, BattleAction action)
    {
        // Dropped when no battle is live or while counters are already being replayed; otherwise
        // both parallel lists grow together.
        if (instance != null && !instance._isCounter)
        {
            instance._counterJueSes.Add(jueSe);
            instance._counterActions.Add(action);
        }
    }

    public static void showRegenration(BattleJueSe jueSe, AttackResult result)
    {
        if (instance != null)
        {
            // Plays the heal effect at the character, shows the result number, and refreshes its
            // status bar.
            instance.battleEffect.showRegHp(instance.battleContent.getJueSeWorldPos(jueSe));
            instance.battleEffect.showDamage(jueSe, result);
            instance.battleContent.updateJueSeStatus(jueSe);
        }
    }
}
