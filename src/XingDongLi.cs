/*
 * Shows one action-point pip for the slot at currentIndex. It is on below the current value, off
 * from the current value up to the maximum, and hidden beyond both.
 */
using UnityEngine;
using UnityEngine.UI;

public class XingDongLi : MonoBehaviour
{
    public Sprite on;
    public Sprite off;

    private Image _image;

    private void Awake()
    {
        _image = GetComponent<Image>();
    }

    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void updateXingDongLi(int currentIndex, int xingdongli, int maxXingdongli)
    {
        // For example, with current 3 and max 5, indices 0–2 are on, 3–4 are off and 5 and above
        // are hidden. With current 7 and max 5, indices 0–6 stay on.
        if(currentIndex >= maxXingdongli && currentIndex >= xingdongli)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
            if (currentIndex >= xingdongli)
            {
                _image.sprite = off;
            }
            else
            {
                _image.sprite = on;
            }
        }
    }
}
