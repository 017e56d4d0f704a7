/*
 * Presents battle feedback: a move-name banner, hit, slash and charge effects spawned under
 * FX_node, and floating damage text spawned under Hurt_node. Prefabs are picked by casting a
 * move's enum fields to array indices, so each array must be ordered to match its enum. The
 * methods share only these fields and need no call order, except that showAttackCharge returns a
 * delay the caller can wait out.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BattleEffect : MonoBehaviour
{
    public Transform FX_node;
    public Transform Hurt_node;
    public Text zhaoShiName;
    public GameObject hurtTextPrefabs;
    public Image blackBack;
    public GameObject[] hitFXPrefabs;
    public GameObject[] slashFXPrefabs;
    public GameObject xuliPrefab;
    public GameObject[] daZhaoPrefabs;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //显示招式名称
    public void showZhaoShiName(ZhaoShi zhaoShi)
    {
        // The name Text's parent object is toggled, so the whole banner shows or hides with it.
        zhaoShiName.transform.parent.gameObject.SetActive(true);
        zhaoShiName.text = zhaoShi.name;
    }

    //隐藏招式名称
    public void hideZhaoShiName()
    {
        zhaoShiName.transform.parent.gameObject.SetActive(false);
    }

    //显示招式击中特效
    public void showHurt(Vector3 pos, ZhaoShi zhaoShi)
    {
        // The int value of zhaoShiFX must lie within hitFXPrefabs.
        GameObject fx = Instantiate(hitFXPrefabs[(int)zhaoShi.zhaoShiFX], FX_node);
        fx.transform.position = pos;
    }

    //显示招式挥砍特效
    public void showSlashFX(Vector3 pos, Vector3 rotation, ZhaoShi zhaoShi) {
        // Values past the end of slashFXPrefabs continue into daZhaoPrefabs, e.g. with 5 slash
        // prefabs, slashFX 7 spawns daZhaoPrefabs[2].
        if ((int)zhaoShi.slashFX > slashFXPrefabs.Length - 1) {
            // These effects are not given pos or rotation, and the black backdrop is shown behind
            // them.
            GameObject fx = Instantiate(daZhaoPrefabs[(int)zhaoShi.slashFX - slashFXPrefabs.Length], FX_node);
            blackBack.gameObject.SetActive(true);
            // Alpha 200 of 255 dims the scene; the callback given to scheduleOnce with 0.7 fades
            // it to zero over 0.5 seconds.
            blackBack.color = new Color32(0, 0, 0, 200);
            this.scheduleOnce(() => {
                blackBack.DOFade(0.0f, 0.5f);
            }, 0.7f);
        } else {
            GameObject fx = Instantiate(slashFXPrefabs[(int)zhaoShi.slashFX], FX_node);
            fx.transform.position = pos;
            fx.transform.eulerAngles = rotation;
        }
    }

    //显示回血图标
    public void showRegHp(Vector3 pos) {
        // Index 47 requires hitFXPrefabs to hold at least 48 entries.
        GameObject hit = Instantiate(hitFXPrefabs[47], FX_node);
        hit.transform.position = pos;
    }

    //显示角色伤害
    public void showDamage(BattleJueSe jueSe, AttackResult result) {
        GameObject hurt = Instantiate(hurtTextPrefabs, Hurt_node);
        Text hurtText = hurt.GetComponent<Text>();
        if (result.damageType == DamageType.ShanBi) {
            hurtText.text = "<color=#adefed>闪避</color>";
        } else if (result.damageType == DamageType.ZhongDu) {
            hurtText.text = "<color=#29e732><size=32>毒</size></color>" + result.Damage.ToString();
        } else if (result.damageType == DamageType.HuiFu) {
            hurtText.text = "<color=#1efe33><size=48>+" + result.Damage.ToString() + "</size></color>";
        } else {
            string damageString = result.Damage.ToString();
            // Side and back hits add a coloured prefix; any other side shows only the number.
            if (result.side == AttackSide.CeMian) {
                damageString = "<color=#ffa84b><size=32>侧</size></color>" + damageString;
            } else if (result.side == AttackSide.BeiMian) {
                damageString = "<color=#ff5252><size=32>背</size></color>" + damageString;
            }
            hurtText.text = damageString;
        }

        // Starting at zero scale lets the sequence pop the text to 1.2 in 0.05 seconds, then
        // settle to 1 over 0.2.
        hurt.transform.localScale = Vector3.zero;
        // jueSe.pos is used as a position local to Hurt_node.
        hurt.transform.localPosition = new Vector3(jueSe.pos.x, jueSe.pos.y + 50, 0);
        DOTween.Sequence().Append(hurt.transform.DOScale(new Vector3(1.2f, 1.2f, 1), 0.05f)).Append(hurt.transform.DOScale(Vector3.one, 0.2f));
        hurt.transform.DOLocalMoveY(jueSe.pos.y + 150, 1.0f);
        // The text rises 100 units over one second and is destroyed at 1.2 seconds, after both
        // tweens end.
        Destroy(hurt, 1.2f);
    }

    //显示蓄力
    public float showAttackCharge(Vector3 pos, ZhaoShi zhaoShi) {
        float waitTime = 0;
        if ((int)zhaoShi.rare > 0) {
            GameObject xuliGO = Instantiate(xuliPrefab, FX_node);
            xuliGO.transform.position = pos;
            // Only moves whose rare value is above zero spawn the charge effect and return 0.3;
            // all others return 0.
            waitTime = 0.3f;
        }
        return waitTime;
    }
}
