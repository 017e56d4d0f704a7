using UnityEngine;

/// <summary>
/// 招式攻击范围：放在棋盘（battle_ground）上，位置为出招点，z旋转为出招方向（0度向右，逆时针为正）
/// 扇形：半径在[min,max]内（isFill时从0起）且与方向的夹角不超过angle的一半
/// 矩形：从出招点沿方向向前width长、横向heigth宽
/// </summary>
public class AttackArea : MonoBehaviour
{
    /// <summary>
    /// 扇形范围图
    /// </summary>
    public RectTransform squald;
    /// <summary>
    /// 矩形范围图
    /// </summary>
    public RectTransform square;

    private ZhaoShiAttackArea _area;
    private bool _isSimulate = true;

    void Update()
    {
        if (!_isSimulate || _area == null)
        {
            return;
        }
        //范围覆盖到的棋子（代替物理触发）
        foreach (var qiZi in getQiZis())
        {
            qiZi.inArea((qiZi.canShine || qiZi.canBeHit) && isCover(qiZi.transform.localPosition));
        }
    }

    void OnDisable()
    {
        //范围隐藏时，棋子都离开范围
        foreach (var qiZi in getQiZis())
        {
            qiZi.inArea(false);
        }
    }

    //场景里的棋子（与范围同在棋盘坐标里）
    QiZi[] getQiZis()
    {
        Transform root = transform;
        while (root.parent != null)
        {
            root = root.parent;
        }
        return root.GetComponentsInChildren<QiZi>();
    }

    public void setAttackArea(ZhaoShi zhaoShi)
    {
        _area = zhaoShi.attackArea;
        if (_area.areaType == AttackAreaType.Squald)
        {
            squald.gameObject.SetActive(true);
            square.gameObject.SetActive(false);
            squald.sizeDelta = new Vector2(_area.squaldParam.max * 2, _area.squaldParam.max * 2);
        }
        else
        {
            squald.gameObject.SetActive(false);
            square.gameObject.SetActive(true);
            square.sizeDelta = new Vector2(_area.squareParam.width, _area.squareParam.heigth);
            square.localPosition = new Vector3(_area.squareParam.width / 2f, 0, 0);
        }
    }

    //出招时先停一会儿再判定覆盖
    public void stopSimulateForSeconds(float time)
    {
        _isSimulate = false;
        Invoke("startSimulate", time);
    }

    void startSimulate()
    {
        _isSimulate = true;
    }

    public bool isCover(Vector3 pos)
    {
        return isCover(_area, transform.localPosition, transform.localEulerAngles.z, pos);
    }

    //pos是否在以origin为出招点、朝rotation方向的范围内
    public static bool isCover(ZhaoShiAttackArea area, Vector3 origin, float rotation, Vector3 pos)
    {
        Vector2 v = new Vector2(pos.x - origin.x, pos.y - origin.y);
        if (area.areaType == AttackAreaType.Squald)
        {
            float distance = Vector2.Distance(origin, pos);
            if (distance > area.squaldParam.max)
            {
                return false;
            }
            if (!area.squaldParam.isFill && distance < area.squaldParam.min)
            {
                return false;
            }
            if (area.squaldParam.angle >= 360 || distance < 0.01f)
            {
                return true;
            }
            float angle = Mathf.Abs(VectorAngle(v, new Vector2(1, 0)) - rotation) % 360f;
            if (angle > 180f)
            {
                angle = 360f - angle;
            }
            return angle <= area.squaldParam.angle / 2f;
        }
        else
        {
            float rad = rotation * 3.1415927f / 180f;
            float forward = v.x * Mathf.Cos(rad) + v.y * Mathf.Sin(rad);
            float side = -v.x * Mathf.Sin(rad) + v.y * Mathf.Cos(rad);
            return forward >= 0 && forward <= area.squareParam.width && Mathf.Abs(side) <= area.squareParam.heigth / 2f;
        }
    }

    //returns the angle between two vectors
    public static float VectorAngle(Vector2 from, Vector2 to)
    {
        Vector3 cross = Vector3.Cross(from, to);
        float angle = Vector2.Angle(from, to);
        return cross.z > 0 ? -angle : angle;
    }
}
