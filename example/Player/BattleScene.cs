// Scenes/BattleScene: BattleLayer (the battle's controller) with its pieces as children, so the
// pieces' SendMessageUpwards reach it: BattleContent (the ground, its chess-piece and portrait
// prefabs), BattleSkills (the move buttons), BattleEffect, BattleResult (hidden until the end);
// DialogPage for the battle's dialogues.
using System;
using UnityEngine;
using UnityEngine.UI;

static class BattleScene
{
    public static void Create()
    {
        var layer = Build.Make<BattleLayer>(null);
        layer.battleContent.chessPrefab = Build.Prefab<QiZi>().gameObject;
        layer.battleContent.headPrefab = Build.Prefab<TouXiangKuang>().gameObject;
        layer.battleSkills.zhaoShiPrafab = Build.Prefab<ZhaoShiButton>().gameObject;
        var effect = layer.battleEffect;
        effect.hurtTextPrefabs = Engine.Prefab(() => new GameObject("hurtText", typeof(Text)));
        effect.hitFXPrefabs = Prefabs("hitFX", Math.Max(48, Enum.GetValues(typeof(FXType)).Length));
        layer.battleResult.gameObject.SetActive(false);
        Build.Make<DialogPage>(null);
    }

    static GameObject[] Prefabs(string name, int count)
    {
        var prefabs = new GameObject[count];
        for (int i = 0; i < count; i++) prefabs[i] = Engine.Prefab(() => new GameObject(name + i));
        return prefabs;
    }
}
