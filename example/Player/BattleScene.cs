// Scenes/BattleScene: BattleLayer (the battle's controller) with its pieces as children, so the
// pieces' SendMessageUpwards reach it: BattleContent (the board, its chess-piece and portrait
// prefabs), BattleSkills (the move buttons), BattleEffect, BattleResult (hidden until the end);
// DialogPage for the battle's dialogues. Recipe: the battle helper's notes (BattleLayer's callers).
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

static class BattleScene
{
    public static void Create()
    {
        var layer = Build.Make<BattleLayer>(null);
        var content = layer.battleContent;
        var chess = Build.Prefab<QiZi>();
        Array.Resize(ref chess.hurtClips, Enum.GetValues(typeof(BingQiType)).Length);
        Label(chess.shine, "◎");
        //血条和血量跟着hp节点（init时放到hps_node下）
        chess.hpBar.parent.SetParent(chess.hp, false);
        chess.hpText.transform.parent.SetParent(chess.hp, false);
        content.chessPrefab = chess.gameObject;
        content.headPrefab = Build.Prefab<TouXiangKuang>().gameObject;
        Press(content.chexiao_button, content.cheXiao);
        Press(content.skip_button, layer.zhuJueSkip);
        Label(content.chexiao_button, "撤销");
        Label(content.skip_button, "跳过");
        content.cancel_drag.SetActive(false);
        content.cancel_drag_light.SetActive(false);

        var skills = layer.battleSkills;
        skills.zhaoShiPrafab = Build.Prefab<ZhaoShiButton>().gameObject;
        Press(skills.button_pre, skills.previousZhaoShi);
        Press(skills.button_next, skills.nextZhaoShi);

        //挥砍特效在火球术之前，之后是大招
        var effect = layer.battleEffect;
        effect.hurtTextPrefabs = Engine.Prefab(() => new GameObject("hurtText", typeof(Text)));
        effect.hitFXPrefabs = Prefabs("hitFX", Math.Max(48, Enum.GetValues(typeof(FXType)).Length));
        effect.slashFXPrefabs = Prefabs("slashFX", (int)SlashFXType.火球术);
        effect.daZhaoPrefabs = Prefabs("daZhao", Enum.GetValues(typeof(SlashFXType)).Length - (int)SlashFXType.火球术);
        effect.zhaoShiName.transform.parent.gameObject.SetActive(false);
        effect.blackBack.gameObject.SetActive(false);

        var result = layer.battleResult;
        Press(result.ads_button, result.playAds);
        var confirm = Build.Node(result.transform, "confirm");
        Press(confirm, layer.exitBattle);
        Label(confirm, "确定");
        result.gameObject.SetActive(false);
        Build.Make<DialogPage>(null);
    }

    /// <summary>A button wired in the scene to `call`.</summary>
    static void Press(GameObject go, UnityAction call) => go.AddComponent<Button>().onClick.AddListener(call);

    /// <summary>What the button or mark shows (its art, as text).</summary>
    static void Label(GameObject go, string text) => go.AddComponent<Text>().text = text;

    static GameObject[] Prefabs(string name, int count)
    {
        var prefabs = new GameObject[count];
        for (int i = 0; i < count; i++) prefabs[i] = Engine.Prefab(() => new GameObject(name + i));
        return prefabs;
    }
}
