// Scenes/StartScene: the objects that live across scenes (GameResult, GameTutor, Ads: created here,
// they keep the first of each and destroy later copies) and StartLayer with the new-hero page
// (ChuangJianPage) and the meridian screen, both hidden until StartLayer shows one.
using UnityEngine;
using UnityEngine.UI;

static class StartScene
{
    public static void Create()
    {
        Build.Make<GameResult>(null).back.gameObject.SetActive(false);
        Build.Make<Ads>(null).Loading.SetActive(false);
        var tutor = Build.Node(null, "GameTutor", typeof(Canvas)).AddComponent<GameTutor>();
        //一页一步：页数是引导里调用 GameTutor.Next() 的步数
        //练功：活动、练功、属性、返回、练武、武功、修炼、关闭
        tutor.LianGong = Pages(8, Teacher.郭教头);
        //行囊：行囊、武器、装备、防具、装备、消耗品、秘笈、使用
        tutor.XingNang = Pages(8, Teacher.郭教头);
        //门派任务：门派、杂务、回话、门派奖励
        tutor.MenPaiRenWu = Pages(4, Teacher.掌门);
        //战斗（唐寅演示）：每页一个指针，代玩家拖动——移动、把招式范围拖进取消区、瞄准对手；
        //指针放在其动画的终点，动画放完即松手
        tutor.ZhanDou = new[]
        {
            PointerPage(BattleTutorPointType.位置, new Vector3(0, -50, 0)),
            PointerPage(BattleTutorPointType.攻击范围, new Vector3(0, -726, 0)),
            PointerPage(BattleTutorPointType.攻击范围, new Vector3(0, 150, 0)),
        };
        tutor.DuiYou = Pages(1, Teacher.掌门);
        //赚钱：活动、委托
        tutor.ZhuanQian = Pages(2, Teacher.唐寅);

        var layer = Build.Make<StartLayer>(null);
        var page = layer.chuangJianPage.AddComponent<ChuangJianPage>();
        Build.Fill(page);
        var group = page.gameObject.AddComponent<ToggleGroup>();
        page.toggles[(int)Sex.男].onValueChanged.AddListener(page.selectNan);
        page.toggles[(int)Sex.女].onValueChanged.AddListener(page.selectNv);
        foreach (var toggle in page.toggles) toggle.group = group;
        page.huzi.transform.parent.SetParent(page.huzinode.transform, false);
        page.huzilabel.transform.parent.SetParent(page.huzinode.transform, false);
        layer.chuangJianPage.SetActive(false);
        layer.pointLabel.transform.parent.SetParent(layer.jingMaiNode.transform, false);
        layer.jingMaiLabel.transform.parent.SetParent(layer.jingMaiNode.transform, false);
        layer.jingMaiNode.SetActive(false);
    }

    /// <summary>A tutorial's pages: prefabs showing the teacher who explains.</summary>
    static TutorPage[] Pages(int count, Teacher teacher)
    {
        var page = Engine.Prefab(() => Build.Make<TutorPage>(null, "TutorPage_" + teacher).gameObject).GetComponent<TutorPage>();
        page.teacher = teacher;
        var pages = new TutorPage[count];
        for (int i = 0; i < count; i++) pages[i] = page;
        return pages;
    }

    /// <summary>A battle tutorial page (唐寅) holding a pointer that drags from its start to `end`.</summary>
    static TutorPage PointerPage(BattleTutorPointType type, Vector3 end)
    {
        var page = Pages(1, Teacher.唐寅)[0];
        var point = Engine.Prefab(() => Build.Make<TutorBattlePoint>(page.transform).gameObject).GetComponent<TutorBattlePoint>();
        point.type = type;
        point.hasBeginDrag = point.hasEndDrag = point.isStopDestory = true;
        point.transform.localPosition = end;
        return page;
    }
}
