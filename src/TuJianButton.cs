/*
 * Passes this button's liansuoname up the hierarchy to a showLiansuoInfo receiver when its toggle
 * turns on.
 */
using UnityEngine;

public class TuJianButton : MonoBehaviour
{
    public string liansuoname;

    public void select(bool isOn)
    {
        if (isOn)
        {
            SendMessageUpwards("showLiansuoInfo", liansuoname);
        }
    }
}
