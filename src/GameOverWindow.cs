/*
 * Builds the end-of-life summary for the protagonist: a biography text, a score capped at 10 drawn
 * as partly filled stars, and jingmai points. The points are added to a stored total and put in
 * ScenesParam.startInfo. Start also runs a fade sequence on the back image and reveals the window
 * after it. setIsNewGame must be called before Start runs, or the copied flag stays false. close
 * resets quests and stored data, then returns to the start scene.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameOverWindow : MonoBehaviour {
    public Text nameLabel;
    public Text detailLabel;
    public Image back;
    public GameObject windowNode;
    public RectTransform[] Stars;
    public Text pointText;

    private bool _isNewGame;
    // Start is called before the first frame update
    void Start()
    {
        M_ZhuJue zj = M_ZhuJue.GetEntity(0);
        nameLabel.text = zj.f_xing+zj.f_ming;
        string detail = "";
        // The rank is left out for 江湖, and the title appears in quotes only when one is set.
        detail += zj.f_menpai.ToShowString()+(zj.f_menpai.Equals(MenPai.江湖) ? "" : zj.f_diwei.ToShowString())+(string.IsNullOrEmpty(zj.f_chenghao) ? "" : "“"+zj.f_chenghao+"”")+zj.f_xing+zj.f_ming;
        detail += "闯荡江湖多年后与世长辞，享年"+zj.f_old+"岁。";
        detail += "\n\n";
        if(!zj.f_menpai.Equals(MenPai.江湖)) {
            detail += zj.f_xing+zj.f_ming+"14岁时便拜入了"+zj.f_menpai.ToShowString()+"门下，一直以来勤练武功，为门派争光，不负韶华。";
            detail += "\n\n";
        }
        detail += zj.f_xing+zj.f_ming+"为人"+getXiaYiDetail(zj.f_xiayi)+"，喜好"+getJiaoYouDetail()+"，在江湖上"+getMingShengDetail(zj.f_mingsheng)+"。";
        detailLabel.text = detail;

        // Piecewise linear in f_gongli, with each band adding 2 stars. For example, 20000 gives 6
        // + 8000/24000*2 ≈ 6.67. Above 36000 the score is capped at 10.
        float stars = 0;
        if(zj.f_gongli > 36000) {
            stars = 8+(zj.f_gongli-36000)/44000f*2f;
            if(stars > 10) {
                stars = 10;
            }
        }else if(zj.f_gongli > 12000) {
            stars = 6+(zj.f_gongli-12000)/24000f*2f;
        }else if(zj.f_gongli > 5000) {
            stars = 4+(zj.f_gongli-5000)/7000f*2f;
        }else if(zj.f_gongli > 500) {
            stars = 2+(zj.f_gongli-500)/4500f*2f;
        }else {
            stars = 0+(zj.f_gongli-0)/500f*2f;
        }

        // Truncates to one decimal, so 6.67 shows as "6.6".
        pointText.text = (Mathf.Floor(stars*10)*0.1f).ToString("0.0");

        // Each star covers 2 points at a full width of 68. With 6.67, stars 0 to 2 are full and
        // star 3 gets (6.67-6)/2*68 ≈ 22.7.
        for(int i=0; i<Stars.Length; i++) {
            if(stars > (i+1)*2) {
                Stars[i].sizeDelta = new Vector2(68, Stars[i].sizeDelta.y);
            }else if(stars <= i*2) {
                Stars[i].sizeDelta = new Vector2(0, Stars[i].sizeDelta.y);
            }else {
                Stars[i].sizeDelta = new Vector2((stars-i*2)/2f*68, Stars[i].sizeDelta.y);
            }
        }

        // One point per 80 gongli, rounded, with a minimum of 1, so 20000 gives 250.
        int point = Mathf.RoundToInt(zj.f_gongli/80f);
        if(point <= 0) {
            point = 1;
        }
        int exPoint = DB.LoadES2ToInt(DBKey.JingMaiPoint);
        exPoint += point;
        DB.SaveES2(DBKey.JingMaiPoint, exPoint);
        ScenesParam.startInfo = new ScenesParam.StartInfo(point);
        ScenesParam.startInfo.isNewGame = _isNewGame;

        Sequence sequence = DOTween.Sequence();
        sequence.Append(back.DOFade(0.5f, 1.6f));
        sequence.Append(back.DOFade(0, 0.5f));
        sequence.Append(back.DOFade(0.6f, 1.8f));
        sequence.Append(back.DOFade(0, 0.5f));
        sequence.Append(back.DOFade(1, 3f));

        // The fades last 1.6+0.5+1.8+0.5+3 = 7.4 seconds, so the window appears just after they
        // end.
        this.scheduleOnce(()=>{
            windowNode.SetActive(true);
        }, 7.5f);
        
        DS.setEvent(DS_Event.siwang);
    }

    public void setIsNewGame(bool isNewGame) {
        _isNewGame = isNewGame;
    }

    private string getXiaYiDetail(int xiayi) {
        if(xiayi > 33) {
            return "侠肝义胆";
        }else if(xiayi < -33) {
            return "放荡不羁";
        }
        return "逍遥自得";
    }

    private string getMingShengDetail(int mingsheng) {
        if(mingsheng > 50) {
            return "声名显赫";
        }
        return "深藏不露";
    }

    private string getJiaoYouDetail() {
        if(M_Npc.FindEntities(entity=>entity.f_isteammate).Count>=3) {
            return "结交天下豪杰";
        }
        return "独来独往";
    }

    public void close() {
        GameQuest.Reset();
        DB.Clear();
        DB.Save();
        SceneManager.LoadScene("Scenes/StartScene");
    }
}
