/// <summary>
/// ES2 存档键，以名字存（ExtensionMethods.ToKeyString），不看序号。
/// </summary>
public enum DBKey
{
    /// <summary>
    /// Save keys are stored by name, so renaming any member here makes existing saves lose that
    /// value.
    /// </summary>
    SavePath,
    BackUpPath,
    PlayID,
    IsClear,
    BGM,
    SE,
    CDKEY,
    JingMaiPoint,
    人生,
    冲穴,
    引导,
    门派未完成,
    武功数,
    运镖,
    悬赏,
    密令,
    挖矿,
    采药,
    打猎,
    锻造,
    炼丹,
    裁缝,
    秘境,
    广告_行动力,
    广告_钱,
    广告_真气,
    广告_高手,
    广告_洗髓丹,
    广告_丹药,
    广告_负面,
    广告_和解
}
