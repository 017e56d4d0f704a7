// Scenes/MainScene: the singletons the game reaches through `instance` (GamePage with its page
// prefabs, GameWindow with its window prefabs, GameMiddle, Top, GameDialogue, GameOption, LoadScene),
// the Dialogue Manager object whose scripts the conversations call (GameDialogue, QuestDialogue),
// GameQuest (loads the open quests), GameBattle (applies a battle's result on return) and BackButton.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the main scene's long-lived objects in code with Build.Make, then hand-wires what generic
/// filling can't know: the page prefabs, nesting that lets one node hide a group of widgets, and
/// toggle groups. Build.Prefab returns one cached object per type, so an edit made through
/// Build.Prefab&lt;X&gt;() or through a prefab-named field changes the very prefab that GamePage or
/// GameWindow holds. RegisterPrefabs adds path-keyed factories for the hero portrait and for each
/// region map.
/// </summary>
static class MainScene
{
    public static void Create()
    {
        Build.Make<GameQuest>(null);
        Build.Make<GameBattle>(null);
        //GamePage的Awake会恢复地区页并与NPC对话，对话框要先醒来
        var dialogue = Build.Make<GameDialogue>(null, "Dialogue Manager");
        // These scripts are added straight to the object rather than through Build.Make, so
        // Companions and Fill never run for them; the Canvas is therefore added here by hand.
        dialogue.gameObject.AddComponent<QuestDialogue>();
        dialogue.gameObject.AddComponent<Canvas>();
        dialogue.gameObject.AddComponent<DialogueCanvas>();

        var page = Build.Make<GamePage>(null);
        // Make already gave each prefab-named GameObject field an empty prefab (the name pattern
        // also matches the preafab spelling), so these lines overwrite them with the pages' cached
        // prefabs.
        page.JiYao_Prefab = Build.Prefab<JiYaoPage>().gameObject;
        page.ZhuJue_Prefab = Build.Prefab<ZhuJue>().gameObject;
        page.DaDiTu_Prefab = Build.Prefab<JiangHuPage>().gameObject;
        page.DuiYou_Prefab = Build.Prefab<DuiYouPage>().gameObject;
        page.DiQu_Prefab = Build.Prefab<DiQuPage>().gameObject;
        page.WuGong_Prefab = Build.Prefab<WuGongPage>().gameObject;
        page.XingNang_Prefab = Build.Prefab<XingNang>().gameObject;
        page.TuJian_Prefab = Build.Prefab<TuJianPage>().gameObject;
        page.Huodong_preafab = Build.Prefab<HuoDongPage>().gameObject;
        page.MuBiao_preafab = Build.Prefab<MuBiaoPage>().gameObject;
        // Only the weapon slot is flagged; fangju keeps its default. The edit reaches
        // page.XingNang_Prefab because Build.Prefab hands back the same cached XingNang.
        Build.Prefab<XingNang>().wuqi.isWeapon = true;
        //装备栏的名称和属性在内容节点里，空栏、卸下时一起隐去
        foreach (var slot in new[] { Build.Prefab<XingNang>().wuqi, Build.Prefab<XingNang>().fangju })
        {
            // Each widget sits under its own holder node, so moving transform.parent carries the
            // widget along; Build's length table makes fujia 3 long, which keeps fujia[2] in
            // range.
            foreach (var text in new Component[] { slot.nameLabel, slot.zhuShuXing, slot.fujia[0], slot.fujia[1], slot.fujia[2] })
                text.transform.parent.SetParent(slot.neirong.transform, false);
            slot.neirong.SetActive(false);
        }

        //结局窗口的文字在windowNode里，7.5秒后才显示
        var over = Build.Make<GameWindow>(null).gameoverPrefab;
        foreach (var text in new Component[] { over.nameLabel, over.detailLabel, over.pointText })
            text.transform.parent.SetParent(over.windowNode.transform, false);
        over.windowNode.SetActive(false);
        //送礼窗口的页签同属一组
        var songLi = Build.Prefab<SongLiWindow>().toggleButton;
        songLi.setGroup(songLi.transform.parent.gameObject.AddComponent<ToggleGroup>());
        //武功详情：修炼、遗忘按钮和入手方法，用到时才显示
        var wuGong = Build.Prefab<WuGongDetailWindow>();
        foreach (var node in new[] { wuGong.xiulianButton, wuGong.yiwangButton, wuGong.hint, wuGong.tujiannode }) node.SetActive(false);
        var middle = Build.Make<GameMiddle>(null);
        middle.BackButton.SetActive(false);
        //纪要的滚动区和条目都在JiYaoNode里，收起时一起隐去
        middle.ScrollNode.SetParent(middle.JiYaoNode.transform, false);
        middle.JiYaoContent.SetParent(middle.ScrollNode, false);
        middle.JiYaoNode.SetActive(false);
        middle.nextyearnode.SetActive(false);
        Build.Make<Top>(null);

        var option = Build.Make<GameOption>(null);
        foreach (var field in new Component[] { option.bgmText, option.seText, option.cdkeyField })
            field.transform.parent.SetParent(option.node.transform, false);
        option.node.SetActive(false);
        Build.Make<LoadScene>(null).loading.SetActive(false);
        Build.Make<BackButton>(null);
    }

    /// <summary>Resources prefabs: the hero's portrait and the region maps (a toggle per area of the region).</summary>
    public static void RegisterPrefabs()
    {
        Engine.RegisterPrefab("Prefabs/Face/ZhuJue", () => Build.Make<ZhuJueTouXiang>(null, "ZhuJue").gameObject);
        Engine.RegisterPrefab("Prefabs/ZhuJue", () => Build.Make<ZhuJueTouXiang>(null, "ZhuJue").gameObject);
        var areas = new Dictionary<string, DiDian>
        {
            ["GaiBangZongDuo"] = DiDian.丐帮总坛, ["GuangMingDing"] = DiDian.光明顶, ["HuaShan"] = DiDian.华山,
            ["DaLi"] = DiDian.大理, ["GuSu"] = DiDian.姑苏, ["ShaoShiShan"] = DiDian.少室山, ["TaoHuaDao"] = DiDian.桃花岛,
            ["WuDangShan"] = DiDian.武当山, ["LuoYang"] = DiDian.洛阳, ["HuoSiRenMu"] = DiDian.活死人墓,
            ["ZhongNanShan"] = DiDian.终南山, ["PiaoMiaoFeng"] = DiDian.缥缈峰, ["MiaoJiang"] = DiDian.苗疆,
            ["HeiMuYa"] = DiDian.黑木岭, ["CunZhuang"] = DiDian.牛家村,
        };
        foreach (var area in areas)
            Engine.RegisterPrefab("Prefabs/Area/" + area.Key, () => Area(area.Key, area.Value));
    }

    static GameObject Area(string name, DiDian diDian)
    {
        var go = new GameObject(name);
        var group = go.AddComponent<ToggleGroup>();
        // A region with no matching entity yields an object holding only the ToggleGroup.
        foreach (var area in M_Area.FindEntities(entity => entity.f_didian.Equals(diDian)))
        {
            var quYu = Build.Make<QuYu>(go.transform, area.f_name);
            quYu.quyuname = area.f_name;
            quYu.nameLabel.text = area.f_chnname;
            quYu.longicon.SetActive(false);
            // Make gave each QuYu a Toggle wired to gotoQuyu, which is the component found here.
            quYu.GetComponent<Toggle>().group = group;
        }
        return go;
    }
}
