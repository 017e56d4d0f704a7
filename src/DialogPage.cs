/*
 * Runs a dialogue panel through one static instance. Awake registers it and hides the portrait
 * node and the name label's parent. The static SetNPC later shows both, sets the label text and
 * instantiates a portrait prefab under the portrait node.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 对话页面
/// </summary>
public class DialogPage : MonoBehaviour {
    /// <summary>
    /// 头像位置
    /// </summary>
    public Transform touxiangNode;
    /// <summary>
    /// 角色名
    /// </summary>
    public Text nameLabel;

    private static DialogPage instance;

    private void Awake() {
        instance = this;
        init();
    }

    private void OnDestroy() {
        instance = null;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    private void init() {
        touxiangNode.gameObject.SetActive(false);
        nameLabel.transform.parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// 设置NPC
    /// </summary>
    /// <param name="npc"></param>
    private void setNPC(M_Npc npc) {        
        touxiangNode.gameObject.SetActive(true);
        nameLabel.transform.parent.gameObject.SetActive(true);

        nameLabel.text = "令狐冲";

        Instantiate(Resources.Load("Prefabs/" + "ZhuJue"), touxiangNode);
    }

    /// <summary>
    /// Needs an awake DialogPage in the scene, because instance is null before Awake and again
    /// after OnDestroy.
    /// </summary>
    public static void SetNPC(M_Npc npc) {
        instance.setNPC(npc);
    }

}
