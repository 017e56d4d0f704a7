/*
 * Drives a character-creation screen: it picks a random sex, name and set of portrait layers, and
 * lets buttons step each layer through a per-sex list of Resources paths. When the player
 * confirms, it writes the choices into the M_ZhuJue entity with id 0. The current sex lives in
 * f_sex. The current position of each steppable layer lives only in its label text, as a 1-based
 * number that randomFace writes and each change method reads back. Toggle handlers route through
 * changeSex, which re-rolls the whole face only when the sex really changes. continueGame
 * validates the name, splits it into surname and given name, then either loads the main scene or
 * calls StartLayer.showJingMai, depending on whether DB holds a JingMaiPoint key.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ChuangJianPage : MonoBehaviour
{
	/// <summary>
	/// Portrait layer images; their sprites are both what the player sees and what continueGame
	/// saves, by sprite name.
	/// </summary>
	public Image houfa;

	public Image meimao;

	public Image huzi;

	public Image lianshi;

	public Image qianfa;

	public Image maozi;

	public Image face;

	public Image yifu;

	public Image beihou;

	/// <summary>
	/// Each label shows the 1-based index of its layer's current entry and is the only stored
	/// position, which the matching change method parses on the next press.
	/// </summary>
	public Text houfalabel;

	public Text meimaolabel;

	public Text huzilabel;

	public Text lianshilabel;

	public Text qianfalabel;

	public Text maozilabel;

	/// <summary>
	/// Text of the confirm button; Start replaces it when a JingMaiPoint entry exists in DB.
	/// </summary>
	public Text ButtonText;

	public InputField nameField;

	/// <summary>
	/// Parent object of the huzi layer; randomFace hides it for Sex.女 and shows it otherwise.
	/// </summary>
	public GameObject huzinode;

	/// <summary>
	/// Indexed by the random value in Start: turning on index 0 goes with f_sex = (Sex)1, and index
	/// 1 with (Sex)0.
	/// </summary>
	public Toggle[] toggles;

	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so it refers to this page only while it is alive.
	/// </summary>
	private static ChuangJianPage instance;

	/// <summary>
	/// Chooses every asset list and the given-name pool; Start overwrites this initial value.
	/// </summary>
	private Sex f_sex = Sex.女;

	/// <summary>
	/// Paths under Texture/touxiang/, one list per layer and sex; list order defines the numbering
	/// shown in the labels, so reordering entries changes which asset a given number means.
	/// </summary>
	private List<string> nan_houfa = new List<string>
	{
		"nan/houfa/ha_00",
		"nan/houfa/ha_01",
		"nan/houfa/ha_02",
		"nan/houfa/ha_03",
		"nan/houfa/ha_04",
		"nan/houfa/ha_05",
		"nan/houfa/ha_06",
		"nan/houfa/ha_07",
		"nan/houfa/ha_08",
		"nan/houfa/ha_09",
		"nan/houfa/ha_10",
		"nan/houfa/ha_11",
		"nan/houfa/ha_12",
		"nan/houfa/ha_13",
		"nan/houfa/ha_14"
	};

	private List<string> nan_meimao = new List<string>
	{
		"nan/meimao/mma_01",
		"nan/meimao/mma_02",
		"nan/meimao/mma_03",
		"nan/meimao/mma_04",
		"nan/meimao/mma_05",
		"nan/meimao/mma_06",
		"nan/meimao/mma_07",
		"nan/meimao/mma_08",
		"nan/meimao/mma_09"
	};

	private List<string> nan_huzi = new List<string>
	{
		"nan/huzi/hz_00",
		"nan/huzi/hz_01",
		"nan/huzi/hz_02",
		"nan/huzi/hz_03",
		"nan/huzi/hz_04",
		"nan/huzi/hz_05",
		"nan/huzi/hz_06",
		"nan/huzi/hz_07",
		"nan/huzi/hz_08",
		"nan/huzi/hz_09",
		"nan/huzi/hz_10",
		"nan/huzi/hz_11",
		"nan/huzi/hz_12"
	};

	private List<string> nan_lianshi = new List<string>
	{
		"nan/lianshi/lsa_00",
		"nan/lianshi/lsa_01",
		"nan/lianshi/lsa_02",
		"nan/lianshi/lsa_03",
		"nan/lianshi/lsa_04",
		"nan/lianshi/lsa_05",
		"nan/lianshi/lsa_06"
	};

	private List<string> nan_qianfa = new List<string>
	{
		"nan/qianfa/qa_01",
		"nan/qianfa/qa_02",
		"nan/qianfa/qa_03",
		"nan/qianfa/qa_04",
		"nan/qianfa/qa_05",
		"nan/qianfa/qa_06",
		"nan/qianfa/qa_07",
		"nan/qianfa/qa_08",
		"nan/qianfa/qa_09",
		"nan/qianfa/qa_10",
		"nan/qianfa/qa_11",
		"nan/qianfa/qa_12",
		"nan/qianfa/qa_13",
		"nan/qianfa/qa_14",
		"nan/qianfa/qa_15",
		"nan/qianfa/qa_16",
		"nan/qianfa/qa_17",
		"nan/qianfa/qa_18",
		"nan/qianfa/qa_19",
		"nan/qianfa/qa_20",
		"nan/qianfa/qa_22"
	};

	private List<string> nan_maozi = new List<string>
	{
		"nan/maozi/mza_00",
		"nan/maozi/mza_02",
		"nan/maozi/mza_03",
		"nan/maozi/mza_04",
		"nan/maozi/mza_05",
		"nan/maozi/mza_06",
		"nan/maozi/mza_07"
	};

	private List<string> nv_houfa = new List<string>
	{
		"nv/houfa/hb_00",
		"nv/houfa/hb_01",
		"nv/houfa/hb_02",
		"nv/houfa/hb_03",
		"nv/houfa/hb_04",
		"nv/houfa/hb_05",
		"nv/houfa/hb_06",
		"nv/houfa/hb_07",
		"nv/houfa/hb_08",
		"nv/houfa/hb_09",
		"nv/houfa/hb_10",
		"nv/houfa/hb_11",
		"nv/houfa/hb_12",
		"nv/houfa/hb_13",
		"nv/houfa/hb_14",
		"nv/houfa/hb_15",
		"nv/houfa/hb_16",
		"nv/houfa/hb_17",
		"nv/houfa/hb_18",
		"nv/houfa/hb_19",
		"nv/houfa/hb_20",
		"nv/houfa/hb_21",
		"nv/houfa/hb_22",
		"nv/houfa/hb_23",
		"nv/houfa/hb_24",
		"nv/houfa/hb_25",
		"nv/houfa/hb_26",
		"nv/houfa/hb_27",
		"nv/houfa/hb_28",
		"nv/houfa/hb_29",
		"nv/houfa/hb_30",
		"nv/houfa/hb_31",
		"nv/houfa/hb_32",
		"nv/houfa/hb_33"
	};

	private List<string> nv_meimao = new List<string>
	{
		"nv/meimao/mmb_01",
		"nv/meimao/mmb_02",
		"nv/meimao/mmb_03",
		"nv/meimao/mmb_04",
		"nv/meimao/mmb_05",
		"nv/meimao/mmb_06",
		"nv/meimao/mmb_07",
		"nv/meimao/mmb_08",
		"nv/meimao/mmb_09"
	};

	/// <summary>
	/// Holds a single entry, so stepping huzi for Sex.女 always resolves to index 0.
	/// </summary>
	private List<string> nv_huzi = new List<string>
	{
		"nan/huzi/hz_00"
	};

	private List<string> nv_lianshi = new List<string>
	{
		"nv/lianshi/lsb_00",
		"nv/lianshi/lsb_02",
		"nv/lianshi/lsb_03",
		"nv/lianshi/lsb_04",
		"nv/lianshi/lsb_05"
	};

	private List<string> nv_qianfa = new List<string>
	{
		"nv/qianfa/qb_01",
		"nv/qianfa/qb_02",
		"nv/qianfa/qb_03",
		"nv/qianfa/qb_04",
		"nv/qianfa/qb_05",
		"nv/qianfa/qb_06",
		"nv/qianfa/qb_07",
		"nv/qianfa/qb_08",
		"nv/qianfa/qb_09",
		"nv/qianfa/qb_10",
		"nv/qianfa/qb_11",
		"nv/qianfa/qb_12",
		"nv/qianfa/qb_13",
		"nv/qianfa/qb_14",
		"nv/qianfa/qb_15",
		"nv/qianfa/qb_16",
		"nv/qianfa/qb_17",
		"nv/qianfa/qb_18",
		"nv/qianfa/qb_19",
		"nv/qianfa/qb_20",
		"nv/qianfa/qb_21"
	};

	private List<string> nv_maozi = new List<string>
	{
		"nv/toushi/ts_00",
		"nv/toushi/ts_01",
		"nv/toushi/ts_02",
		"nv/toushi/ts_03",
		"nv/toushi/ts_04",
		"nv/toushi/ts_05",
		"nv/toushi/ts_06",
		"nv/toushi/ts_07",
		"nv/toushi/ts_08",
		"nv/toushi/ts_09",
		"nv/toushi/ts_10",
		"nv/toushi/ts_11"
	};

	private void Awake()
	{
		ChuangJianPage.instance = this;
	}

	private void OnDestroy()
	{
		ChuangJianPage.instance = null;
	}

	private void Start()
	{
		// Range(0, 2) yields 0 or 1, and Abs(num - 1) turns 0 into 1 and 1 into 0.
		int num = UnityEngine.Random.Range(0, 2);
		this.f_sex = (Sex)Mathf.Abs(num - 1);
		this.toggles[num].isOn = true;
		// Stops the group from ending with no sex toggle on.
		this.toggles[num].group.allowSwitchOff = false;
		// Runs after f_sex is set, because the given-name pool is filtered by sex.
		this.randomName();
		if (DB.ExistsES2(DBKey.JingMaiPoint))
		{
			this.ButtonText.text = "继续";
		}
	}

	/// <summary>
	/// Steps the houfa layer by i entries in the current sex's list. The label gives the start: "3"
	/// becomes index 2; non-numeric text leaves num at 0 with no decrement. With 15 male entries,
	/// label "15" and i = 1 give 15, past the last index 14, so it wraps to 0 and shows "1"; label
	/// "1" and i = -1 give -1, which wraps to 14.
	/// </summary>
	public void changeHoufa(int i)
	{
		SE.Button.Play();
		List<string> list;
		if (this.f_sex.Equals(Sex.男))
		{
			list = this.nan_houfa;
		}
		else
		{
			list = this.nv_houfa;
		}
		int num;
		if (int.TryParse(this.houfalabel.text, out num))
		{
			num--;
		}
		num += i;
		// Any index below 0 goes to the last entry and any past the end goes to the first, so a
		// step of 2 beyond the end still lands on index 0.
		if (num < 0)
		{
			num = list.Count - 1;
		}
		if (num > list.Count - 1)
		{
			num = 0;
		}
		this.houfa.sprite = (Resources.Load("Texture/touxiang/" + list[num], typeof(Sprite)) as Sprite);
		// Writing the 1-based index back is what keeps the position for the next press.
		this.houfalabel.text = (num + 1).ToString();
	}

	/// <summary>
	/// Same stepping and wrapping as changeHoufa, applied to the meimao list, image and label.
	/// </summary>
	public void changeMeimao(int i)
	{
		SE.Button.Play();
		List<string> list;
		if (this.f_sex.Equals(Sex.男))
		{
			list = this.nan_meimao;
		}
		else
		{
			list = this.nv_meimao;
		}
		int num;
		if (int.TryParse(this.meimaolabel.text, out num))
		{
			num--;
		}
		num += i;
		if (num < 0)
		{
			num = list.Count - 1;
		}
		if (num > list.Count - 1)
		{
			num = 0;
		}
		this.meimao.sprite = (Resources.Load("Texture/touxiang/" + list[num], typeof(Sprite)) as Sprite);
		this.meimaolabel.text = (num + 1).ToString();
	}

	/// <summary>
	/// Same as changeHoufa for huzi; with the one-entry list for Sex.女, every step resolves to
	/// index 0 and label "1".
	/// </summary>
	public void changeHuzi(int i)
	{
		SE.Button.Play();
		List<string> list;
		if (this.f_sex.Equals(Sex.男))
		{
			list = this.nan_huzi;
		}
		else
		{
			list = this.nv_huzi;
		}
		int num;
		if (int.TryParse(this.huzilabel.text, out num))
		{
			num--;
		}
		num += i;
		if (num < 0)
		{
			num = list.Count - 1;
		}
		if (num > list.Count - 1)
		{
			num = 0;
		}
		this.huzi.sprite = (Resources.Load("Texture/touxiang/" + list[num], typeof(Sprite)) as Sprite);
		this.huzilabel.text = (num + 1).ToString();
	}

	/// <summary>
	/// Same stepping and wrapping as changeHoufa, for the lianshi layer.
	/// </summary>
	public void changeLianshi(int i)
	{
		SE.Button.Play();
		List<string> list;
		if (this.f_sex.Equals(Sex.男))
		{
			list = this.nan_lianshi;
		}
		else
		{
			list = this.nv_lianshi;
		}
		int num;
		if (int.TryParse(this.lianshilabel.text, out num))
		{
			num--;
		}
		num += i;
		if (num < 0)
		{
			num = list.Count - 1;
		}
		if (num > list.Count - 1)
		{
			num = 0;
		}
		this.lianshi.sprite = (Resources.Load("Texture/touxiang/" + list[num], typeof(Sprite)) as Sprite);
		this.lianshilabel.text = (num + 1).ToString();
	}

	/// <summary>
	/// Same stepping and wrapping as changeHoufa, for the qianfa layer.
	/// </summary>
	public void changeQianfa(int i)
	{
		SE.Button.Play();
		List<string> list;
		if (this.f_sex.Equals(Sex.男))
		{
			list = this.nan_qianfa;
		}
		else
		{
			list = this.nv_qianfa;
		}
		int num;
		if (int.TryParse(this.qianfalabel.text, out num))
		{
			num--;
		}
		num += i;
		if (num < 0)
		{
			num = list.Count - 1;
		}
		if (num > list.Count - 1)
		{
			num = 0;
		}
		this.qianfa.sprite = (Resources.Load("Texture/touxiang/" + list[num], typeof(Sprite)) as Sprite);
		this.qianfalabel.text = (num + 1).ToString();
	}

	/// <summary>
	/// Same stepping and wrapping as changeHoufa, for the maozi layer.
	/// </summary>
	public void changeMaozi(int i)
	{
		SE.Button.Play();
		List<string> list;
		if (this.f_sex.Equals(Sex.男))
		{
			list = this.nan_maozi;
		}
		else
		{
			list = this.nv_maozi;
		}
		int num;
		if (int.TryParse(this.maozilabel.text, out num))
		{
			num--;
		}
		num += i;
		if (num < 0)
		{
			num = list.Count - 1;
		}
		if (num > list.Count - 1)
		{
			num = 0;
		}
		this.maozi.sprite = (Resources.Load("Texture/touxiang/" + list[num], typeof(Sprite)) as Sprite);
		this.maozilabel.text = (num + 1).ToString();
	}

	/// <summary>
	/// Only the value turning on acts, so the call made when this toggle turns off changes nothing.
	/// </summary>
	public void selectNan(bool isOn)
	{
		if (isOn)
		{
			this.changeSex(Sex.男);
		}
	}

	public void selectNv(bool isOn)
	{
		if (isOn)
		{
			this.changeSex(Sex.女);
		}
	}

	/// <summary>
	/// Re-rolls the face only on a real change, so a toggle reporting the sex already held keeps
	/// the current layers.
	/// </summary>
	private void changeSex(Sex sex)
	{
		if (!sex.Equals(this.f_sex))
		{
			this.f_sex = sex;
			this.randomFace();
		}
	}

	/// <summary>
	/// Joins a random surname from M_Xing entries with a non-empty name and a random given name
	/// from M_Ming entries whose sex equals f_sex. Range(0, Count) excludes Count, so each pick is
	/// a valid index when the query returns at least one entity.
	/// </summary>
	public void randomName()
	{
		List<M_Xing> list = M_Xing.FindEntities((M_Xing entity) => !string.IsNullOrEmpty(entity.f_name), null, null);
		int index = UnityEngine.Random.Range(0, list.Count);
		string f_name = list[index].f_name;
		List<M_Ming> list2 = M_Ming.FindEntities((M_Ming entity) => entity.f_sex.Equals(this.f_sex), null, null);
		index = UnityEngine.Random.Range(0, list2.Count);
		string f_name2 = list2[index].f_name;
		this.nameField.text = f_name + f_name2;
	}

	/// <summary>
	/// Takes all six steppable lists for the current sex and sets fixed face, yifu and beihou
	/// sprites. It then draws a random index per list, writes it as a 1-based label and loads the
	/// sprite at that index.
	/// </summary>
	public void randomFace()
	{
		List<string> list;
		List<string> list2;
		List<string> list3;
		List<string> list4;
		List<string> list5;
		List<string> list6;
		if (this.f_sex.Equals(Sex.男))
		{
			list = this.nan_houfa;
			list2 = this.nan_meimao;
			list3 = this.nan_huzi;
			list4 = this.nan_lianshi;
			list5 = this.nan_qianfa;
			list6 = this.nan_maozi;
			this.face.sprite = (Resources.Load("Texture/touxiang/nan/face", typeof(Sprite)) as Sprite);
			this.yifu.sprite = (Resources.Load("Texture/touxiang/nan/yifu/yfa_01", typeof(Sprite)) as Sprite);
			this.beihou.sprite = (Resources.Load("Texture/touxiang/nan/beihou/bha_00", typeof(Sprite)) as Sprite);
		}
		else
		{
			list = this.nv_houfa;
			list2 = this.nv_meimao;
			list3 = this.nv_huzi;
			list4 = this.nv_lianshi;
			list5 = this.nv_qianfa;
			list6 = this.nv_maozi;
			this.face.sprite = (Resources.Load("Texture/touxiang/nv/face", typeof(Sprite)) as Sprite);
			this.yifu.sprite = (Resources.Load("Texture/touxiang/nv/yifu/yfb_02", typeof(Sprite)) as Sprite);
			this.beihou.sprite = (Resources.Load("Texture/touxiang/nv/beihou/bhb_00", typeof(Sprite)) as Sprite);
		}
		int index = UnityEngine.Random.Range(0, list.Count);
		int index2 = UnityEngine.Random.Range(0, list2.Count);
		int index3 = UnityEngine.Random.Range(0, list3.Count);
		int index4 = UnityEngine.Random.Range(0, list4.Count);
		int index5 = UnityEngine.Random.Range(0, list5.Count);
		int index6 = UnityEngine.Random.Range(0, list6.Count);
		// Labels get index + 1, matching the 1-based numbering the change methods parse.
		this.houfalabel.text = (index + 1).ToString();
		this.meimaolabel.text = (index2 + 1).ToString();
		this.huzilabel.text = (index3 + 1).ToString();
		this.lianshilabel.text = (index4 + 1).ToString();
		this.qianfalabel.text = (index5 + 1).ToString();
		this.maozilabel.text = (index6 + 1).ToString();
		this.houfa.sprite = (Resources.Load("Texture/touxiang/" + list[index], typeof(Sprite)) as Sprite);
		this.meimao.sprite = (Resources.Load("Texture/touxiang/" + list2[index2], typeof(Sprite)) as Sprite);
		this.huzi.sprite = (Resources.Load("Texture/touxiang/" + list3[index3], typeof(Sprite)) as Sprite);
		this.lianshi.sprite = (Resources.Load("Texture/touxiang/" + list4[index4], typeof(Sprite)) as Sprite);
		this.qianfa.sprite = (Resources.Load("Texture/touxiang/" + list5[index5], typeof(Sprite)) as Sprite);
		this.maozi.sprite = (Resources.Load("Texture/touxiang/" + list6[index6], typeof(Sprite)) as Sprite);
		if (this.f_sex.Equals(Sex.女))
		{
			this.huzinode.SetActive(false);
		}
		else
		{
			this.huzinode.SetActive(true);
		}
	}

	/// <summary>
	/// Rejects the name if CheckString fails or it is shorter than 2 characters, reporting through
	/// GameResult and returning before the entity is touched.
	/// </summary>
	public void continueGame()
	{
		if (!CheckText.CheckString(this.nameField.text))
		{
			GameResult.Begin();
			GameResult.Append("这个名字不合礼数，请换一个。", ResultType.BAD);
			return;
		}
		// This length check also keeps the Substring(0, 2) below in range.
		if (this.nameField.text.Length < 2)
		{
			GameResult.Begin();
			GameResult.Append("这个名字不合礼数，请换一个。", ResultType.BAD);
			return;
		}
		// Stores sprite names, not Resources paths, into the entity with id 0.
		M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
		zhuJue.f_sex = this.f_sex;
		zhuJue.f_houfa = this.houfa.sprite.name;
		zhuJue.f_meimao = this.meimao.sprite.name;
		zhuJue.f_maozi = this.maozi.sprite.name;
		zhuJue.f_huzi = this.huzi.sprite.name;
		zhuJue.f_qianfa = this.qianfa.sprite.name;
		zhuJue.f_yifu = this.yifu.sprite.name;
		zhuJue.f_houbei = this.beihou.sprite.name;
		zhuJue.f_lianshi = this.lianshi.sprite.name;
		// A 2-character surname is used when the first two characters match an M_Xing name,
		// otherwise only the first character. For "ABC": if "AB" is listed, the result is "AB" and
		// "C"; if not, "A" and "BC". A 2-character name that matches as a whole leaves an empty
		// given name.
		string xing = this.nameField.text.Substring(0, 2);
		if (M_Xing.FindEntity((M_Xing entity) => entity.f_name.Equals(xing)) != null)
		{
			zhuJue.f_xing = xing;
			zhuJue.f_ming = this.nameField.text.Substring(2);
		}
		else
		{
			zhuJue.f_xing = this.nameField.text.Substring(0, 1);
			zhuJue.f_ming = this.nameField.text.Substring(1);
		}
		// Without a JingMaiPoint key the main scene loads; with one, StartLayer.showJingMai runs
		// instead, matching the button text Start chose.
		if (!DB.ExistsES2(DBKey.JingMaiPoint))
		{
			SceneManager.LoadScene("Scenes/MainScene");
		}
		else
		{
			StartLayer.showJingMai();
		}
	}
}
