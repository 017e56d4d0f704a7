/*
 * Animated pointer for the battle tutorial that feeds its local position to BattleContent each
 * frame. Start and OnDestroy report the start and end of a simulated drag when hasBeginDrag or
 * hasEndDrag is set. With isStopDestory, it destroys itself once its Animation stops.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TutorBattlePoint : MonoBehaviour
{
    public BattleTutorPointType type;
    public bool hasBeginDrag;
    public bool hasEndDrag;

    public bool isStopDestory;

    void Start()
    {
        if(hasBeginDrag)
        {
            // Only 位置 and 攻击范围 report the drag start.
            if(type.Equals(BattleTutorPointType.位置))
            {
                BattleContent.TutorPosBeginDrag();
            }
            else if(type.Equals(BattleTutorPointType.攻击范围))
            {
                BattleContent.TutorAttackAreaBeginDrag();
            }
        }
    }

    void Update()
    {
        if(type.Equals(BattleTutorPointType.位置))
        {
            BattleContent.TutorPosDrag(transform.localPosition);
        }
        else
        {
            BattleContent.TutorAttackAreaDrag(transform.localPosition);
            // A fixed local rectangle, x from -320 to 320 and y from -866 to -586, exclusive,
            // counts as the cancel zone; e.g. (0, -700) is inside.
            if(transform.localPosition.x > -320 && transform.localPosition.x < 320
            && transform.localPosition.y > -866 && transform.localPosition.y < -586)
            {
                BattleContent.TutorCancelIn();
            }
            else
            {
                BattleContent.TutorCancelExit();
            }
        }

        if(isStopDestory && !GetComponent<Animation>().isPlaying)
        {
            Destroy(gameObject);
        }
    }

    private void OnDestroy()
    {
        // Runs however the object is destroyed, including by the isStopDestory check.
        if(hasEndDrag)
        {
            if(type.Equals(BattleTutorPointType.位置))
            {
                BattleContent.TutorPosEndDrag();
            }
            else if(type.Equals(BattleTutorPointType.攻击范围))
            {
                BattleContent.TutorAttackAreaEndDrag();
            }
        }
    }
}
