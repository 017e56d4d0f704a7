/*
 * Plain data records: BattleAction carries one move-and-strike order into BattleLayer.doAction,
 * and BattleJueSe.attack returns an AttackResult for each hit.
 */
using UnityEngine;

/// <summary>
/// 一次行动：移动到的位置、使用的招式、攻击方向
/// </summary>
public class BattleAction
{
    public Vector3 destination;
    public ZhaoShi zhaoShi;
    public Vector3 attackRotation;
    public bool hasTarget;
}

/// <summary>
/// 一次攻击（或回复）的结果
/// </summary>
public class AttackResult
{
    public DamageType damageType;
    public int Damage;
    public AttackSide side;
}
