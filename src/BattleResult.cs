/*
 * Shows the end-of-battle panel and records the outcome in ScenesParam.battleInfo. A win in a 袭击
 * or 野怪 battle also sets the NPC's f_isescape. A loss swaps in the failure sprites and shows the
 * ad button unless this is a rebattle or Ads.HasGaoShou() is false. playAds plays the 高手 ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleResult : MonoBehaviour
{
    public Image zi;
    public Image shi;
    public Sprite shibai_zi;
    public Sprite shibai_shi;
    public GameObject ads_button;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void showResult(bool isWin)
    {
        ScenesParam.battleInfo.isWin = isWin;

        if((ScenesParam.battleInfo.type.Equals(BattleType.袭击) || ScenesParam.battleInfo.type.Equals(BattleType.野怪)) & isWin)
        {
            ScenesParam.battleInfo.npc.f_isescape = true;
        }

        ads_button.SetActive(!isWin);
        if (!isWin)
        {
            zi.sprite = shibai_zi;
            shi.sprite = shibai_shi;
            if(ScenesParam.battleParams.isReBattle || !Ads.HasGaoShou())
            {
                ads_button.SetActive(false);
            }
        }
        this.gameObject.SetActive(true);
    }

    public void playAds()
    {
        Ads.SetCurrentAds(AdsType.高手);
        Ads.play();
    }
}
