/*
 * Formats one Text label in three ways: from a plain string, from a ShangBingType heading, or from
 * an M_ShangBing row that combines body part, severity, duration and effect values.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShangBingLabel : MonoBehaviour
{
    public Text nameLabel;

    public void init(string jiankang)
    {
        nameLabel.text = jiankang;
        nameLabel.transform.localPosition = Vector3.zero;
        // Only this overload sets a colour. The other two keep whatever colour the label already
        // has.
        nameLabel.color = new Color32(50, 50, 50, 255);
    }

    public void init(ShangBingType type)
    {
        nameLabel.text = type.ToString() + "：";
        nameLabel.transform.localPosition = Vector3.zero;
    }

    public void init(M_ShangBing shangBing)
    {
        // A duration of zero or less is shown as "永久". For example, f_nianxian 3 gives "3年".
        string nianxian = "永久";
        if (shangBing.f_nianxian > 0)
        {
            nianxian = shangBing.f_nianxian + "年";
        }

        nameLabel.text = shangBing.f_buwei.ToString() + shangBing.f_chengdu.ToShowString(shangBing.f_type) + "（" + nianxian + "）：";

        ShuXingType shuxing = shangBing.f_buwei.GetShuXing();
        // Values equal to 0 are left out, and types other than the two shown add nothing after the
        // colon. For example, 外伤 with value1 -5 and value2 0 appends only the attribute name
        // followed by "-5".
        switch (shangBing.f_type)
        {
            case ShangBingType.外伤:
                if (shangBing.f_value1 != 0)
                {
                    nameLabel.text += shuxing.ToString() + shangBing.f_value1;
                }

                if (shangBing.f_value2 != 0)
                {
                    nameLabel.text += "，" + shuxing.ToString() + "最大值" + shangBing.f_value2;
                }
                break;
            case ShangBingType.内伤:
                if (shangBing.f_value1 != 0)
                {
                    nameLabel.text += shuxing.ToString() + "最大值" + shangBing.f_value1;
                }

                if (shangBing.f_value2 != 0)
                {
                    nameLabel.text += "，寿命" + shangBing.f_value2;
                }
                break;
        }
    }
}
