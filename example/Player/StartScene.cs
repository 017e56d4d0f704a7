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
        tutor.LianGong = Pages(3, Teacher.郭教头);
        tutor.XingNang = Pages(4, Teacher.郭教头);
        tutor.MenPaiRenWu = Pages(2, Teacher.掌门);
        tutor.ZhanDou = Pages(1, Teacher.郭教头);
        tutor.DuiYou = Pages(1, Teacher.掌门);
        tutor.ZhuanQian = Pages(1, Teacher.唐寅);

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
}
