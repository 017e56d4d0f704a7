using UnityEngine;

/// <summary>
/// Has no behaviour: Start and Update are both empty.
/// </summary>
public class TouXiang : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
