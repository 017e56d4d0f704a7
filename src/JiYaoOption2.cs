/*
 * Fills the same task fields as JiYaoOption, but shows the time limit in its own qixianLabel.
 */
using UnityEngine;
using UnityEngine.UI;

public class JiYaoOption2 : MonoBehaviour
{
    public Text titleLabel;
    public Text rewardLabel;
    public Text descLabel;
    public Text qixianLabel;

    public Sprite zhuxianSprite;
    public Image back;

    public void init(M_RenWu entity)
    {
        // A f_qixian of zero or less keeps the fixed fallback text; any positive value gets the
        // fixed suffix appended.
        string qixianstr = "无";
        if (entity.f_qixian > 0)
        {
            qixianstr = entity.f_qixian + "年";
        }
        titleLabel.text = entity.f_renwuname;
        qixianLabel.text = "期限：" + qixianstr;
        rewardLabel.text = entity.f_reward;
        descLabel.text = entity.f_detail;

        // Other mission types leave the existing background sprite in place.
        if (entity.f_missiontype.Equals(MissionType.主线任务))
        {
            back.sprite = zhuxianSprite;
        }
    }

}
