/// <summary>
/// 邀请入队条件，顺序同 GameDialogue 的条件 switch
/// </summary>
public enum YaoQingType
{
    /// <summary>
    /// Adding or reordering members changes their underlying values.
    /// </summary>
    名声,
    地位,
    侠义大于,
    侠义小于,
    功力,
    膂力,
    根骨,
    体魄,
    身法,
    挖矿,
    采药,
    打猎,
    锻造,
    炼丹,
    裁缝,
    金钱,
    队友数量,
    男队友数量,
    女队友数量,
    某人队友
}
