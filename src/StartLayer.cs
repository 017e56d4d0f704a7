using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 开始场景：读档，游戏进行中则进入主场景，否则创建角色；前世得到的经脉点数在这里冲穴
/// </summary>
public class StartLayer : MonoBehaviour
{
	public GameObject chuangJianPage;

	public GameObject jingMaiNode;

	public Text pointLabel;

	public Text jingMaiLabel;

	private static StartLayer instance;

	/// <summary>
	/// The static instance lets showJingMai, which is static, reach this page's objects.
	/// </summary>
	private void Awake()
	{
		StartLayer.instance = this;
	}

	private void OnDestroy()
	{
		StartLayer.instance = null;
	}

	private void Start()
	{
		// The save has to be loaded before the hero's name can be checked.
		DB.Load();
		//主角有了名字，就是在进行中的游戏
		if (!string.IsNullOrEmpty(M_ZhuJue.GetEntity(0).f_xing))
		{
			SceneManager.LoadScene("Scenes/MainScene");
			return;
		}
		this.chuangJianPage.SetActive(true);
	}

	/// <summary>
	/// 冲穴界面：已冲的穴位数记在ES2（冲穴），DB.Clear后按它恢复
	/// </summary>
	public static void showJingMai()
	{
		StartLayer.instance.chuangJianPage.SetActive(false);
		StartLayer.instance.jingMaiNode.SetActive(true);
		// The ES2 count marks the first count acupoints in getJingMai order as opened. This works
		// because chongXue always opens them in that same order.
		int count = DB.LoadES2ToInt(DBKey.冲穴);
		List<M_JingMai> list = StartLayer.getJingMai();
		for (int i = 0; i < list.Count; i++)
		{
			list[i].f_ischongxue = i < count;
		}
		StartLayer.instance.updateJingMai();
	}

	private static List<M_JingMai> getJingMai()
	{
		// Sorted by meridian, then by f_index within a meridian; this is the order both opening
		// and display use.
		return M_JingMai.FindEntities(null, null, (M_JingMai x, M_JingMai y) => x.f_jingmai == y.f_jingmai ? x.f_index - y.f_index : (int)x.f_jingmai - (int)y.f_jingmai);
	}

	private void updateJingMai()
	{
		string point = "经脉点数：" + DB.LoadES2ToInt(DBKey.JingMaiPoint);
		// The past-life line appears only while startInfo is set; continueGame clears it.
		if (ScenesParam.startInfo != null)
		{
			point = "前世获得经脉点数：" + ScenesParam.startInfo.point + "\n" + point;
		}
		this.pointLabel.text = point;
		string detail = "";
		foreach (M_JingMai jingMai in StartLayer.getJingMai())
		{
			detail += jingMai.f_name + "：" + StartLayer.getXiaoGuo(jingMai) + (jingMai.f_ischongxue ? "（已冲穴）" : "（需" + jingMai.f_cost + "点）") + "\n";
		}
		this.jingMaiLabel.text = detail;
	}

	private static string getXiaoGuo(M_JingMai jingMai)
	{
		string xiaoguo = "";
		if (jingMai.f_lvli > 0)
		{
			xiaoguo += "膂力+" + jingMai.f_lvli + " ";
		}
		if (jingMai.f_gengu > 0)
		{
			xiaoguo += "根骨+" + jingMai.f_gengu + " ";
		}
		if (jingMai.f_tipo > 0)
		{
			xiaoguo += "体魄+" + jingMai.f_tipo + " ";
		}
		if (jingMai.f_shenfa > 0)
		{
			xiaoguo += "身法+" + jingMai.f_shenfa + " ";
		}
		if (jingMai.f_xingdongli > 0)
		{
			xiaoguo += "行动力+" + jingMai.f_xingdongli + " ";
		}
		return xiaoguo.Trim();
	}

	/// <summary>
	/// 冲开下一个穴位
	/// </summary>
	public void chongXue()
	{
		GameResult.Begin();
		// Always the first unopened acupoint in order, so no acupoint can be skipped.
		M_JingMai jingMai = StartLayer.getJingMai().Find((M_JingMai entity) => !entity.f_ischongxue);
		if (jingMai == null)
		{
			GameResult.Append("经脉已全部打通", ResultType.NORMAL);
			return;
		}
		int point = DB.LoadES2ToInt(DBKey.JingMaiPoint);
		if (point < jingMai.f_cost)
		{
			GameResult.Append("经脉点数不足", ResultType.BAD);
			return;
		}
		// Points are saved before the acupoint is marked opened.
		DB.SaveES2(DBKey.JingMaiPoint, point - jingMai.f_cost);
		jingMai.f_ischongxue = true;
		DS.setEvent(DS_Event.chongxue);
		GameResult.Append("冲开了「" + jingMai.f_name + "」，" + StartLayer.getXiaoGuo(jingMai), ResultType.GOOD);
		this.updateJingMai();
	}

	/// <summary>
	/// 带着已冲开穴位的馈赠进入江湖
	/// </summary>
	public void continueGame()
	{
		M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
		// Adds the bonuses of every opened acupoint to the hero; 行动力 raises both the maximum and
		// the current value.
		M_JingMai.ForEachEntity(delegate (M_JingMai entity)
		{
			zhuJue.f_lvli += entity.f_lvli;
			zhuJue.f_gengu += entity.f_gengu;
			zhuJue.f_tipo += entity.f_tipo;
			zhuJue.f_shenfa += entity.f_shenfa;
			zhuJue.f_maxxingdongli += entity.f_xingdongli;
			zhuJue.f_xingdongli += entity.f_xingdongli;
		}, (M_JingMai entity) => entity.f_ischongxue, null);
		GameResult.Begin();
		// Recomputes the hero's derived values after the stat bonuses are added.
		GongLi.Count(zhuJue);
		ScenesParam.startInfo = null;
		SceneManager.LoadScene("Scenes/MainScene");
	}
}
