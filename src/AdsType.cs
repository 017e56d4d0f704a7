/// <summary>
/// 广告种类，顺序同 Ads.GetIOSID 的编号（行动力 = 0 … 和解 = 7），面壁（编号借用 6）在最后
/// </summary>
public enum AdsType
{
    行动力,
    银两,
    真气,
    高手,
    洗髓丹,
    丹药,
    事件负面,
    和解,
    面壁
}
