/*
 * Renders a task record into a single rich-text title line, with the name in bold and the time
 * limit at size 30, plus reward and detail labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class JiYaoOption : MonoBehaviour
{
    public Text titleLabel;
    public Text rewardLabel;
    public Text descLabel;

    public Sprite zhuxianSprite;
    public Image back;

    public void init(M_RenWu entity)
    {
        // A f_qixian of zero or less keeps the fixed fallback text; any positive value gets the
        // fixed suffix appended.
        string qixianstr = "无";
        if(entity.f_qixian > 0)
        {
            qixianstr = entity.f_qixian + "年";
        }
        titleLabel.text = "<b>"+entity.f_renwuname+"</b>   <size=30>期限：" + qixianstr + "</size>";
        rewardLabel.text = entity.f_reward;
        descLabel.text = entity.f_detail;

        // Only main-line tasks swap the background, and other tasks keep whatever sprite back
        // already has.
        if (entity.f_missiontype.Equals(MissionType.主线任务))
        {
            back.sprite = zhuxianSprite;
        }
    }

}
