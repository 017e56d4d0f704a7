/*
 * Builds a random, editable layered portrait for an NPC. Start calls randomChar, which takes the
 * M_Npc that M_Npc.FindEntity returns for f_touxiang "Seng". It picks sprites from per-sex path
 * lists filled in the constructor, loads them with Resources.Load under "Texture/touxiang/", and
 * writes the chosen paths into the text labels. The change methods use those label texts as the
 * current position and step through the same lists. changeColor retints the hair, beard and brow
 * layers. The change methods and changeColor read _Npc, so randomChar must have found an NPC
 * before they are called.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class HeadLayer : MonoBehaviour {

	public GameObject touxiangkuang;
	/// <summary>
	/// Image layers of the portrait, each filled with a sprite loaded from a path under
	/// Texture/touxiang/.
	/// </summary>
	public Image houfa;
	public Image yifu;
	public Image meimao;
	public Image huzi;
	public Image lianshi;
	public Image qianfa;
	public Image maozi;
	public Image face;
	/// <summary>
	/// Each label holds the path, without the Texture/touxiang/ prefix, of the sprite its layer
	/// shows. The change methods find the current entry with IndexOf on this text, so the label
	/// doubles as the position state.
	/// </summary>
	public Text houfalabel;
	public Text yifulabel;
	public Text meimaolabel;
	public Text huzilabel;
	public Text lianshilabel;
	public Text qianfalabel;
	public Text maozilabel;
	public Text namelabel;

	/// <summary>
	/// Male path lists, relative to Texture/touxiang/. randomChar treats index 0 of the beard, face
	/// ornament and hat lists as the fallback pick.
	/// </summary>
	List<string> nan_houfa;
	List<string> nan_yifu;
	List<string> nan_meimao;
	List<string> nan_huzi;
	List<string> nan_lianshi;
	List<string> nan_qianfa;
	List<string> nan_maozi;

	/// <summary>
	/// Female path lists, chosen in place of the male ones whenever _Npc.f_sex is not Sex.男.
	/// </summary>
	List<string> nv_houfa;
	List<string> nv_yifu;
	List<string> nv_meimao;
	List<string> nv_huzi;
	List<string> nv_lianshi;
	List<string> nv_qianfa;
	List<string> nv_maozi;

	/// <summary>
	/// NPC chosen by randomChar; it stays null until a match is found, and every change method and
	/// changeColor dereference it.
	/// </summary>
	M_Npc _Npc;

	/// <summary>
	/// Fills the lists in the constructor so they exist before Start runs. Entry order fixes the
	/// indices used later: in nan_yifu, indices 10–14 are the shanzei paths and 15–18 the xiaren
	/// paths, the ranges randomChar draws from.
	/// </summary>
	public HeadLayer () {
		nan_houfa = new List<string> ();
		nan_yifu = new List<string> ();
		nan_meimao = new List<string> ();
		nan_huzi = new List<string> ();
		nan_lianshi = new List<string> ();
		nan_qianfa = new List<string> ();
		nan_maozi = new List<string> ();

		nv_houfa = new List<string> ();
		nv_yifu = new List<string> ();
		nv_meimao = new List<string> ();
		nv_huzi = new List<string> ();
		nv_lianshi = new List<string> ();
		nv_qianfa = new List<string> ();
		nv_maozi = new List<string> ();
		nan_houfa.Add ("nan/houfa/ha_00");
		nan_houfa.Add ("nan/houfa/ha_01");
		nan_houfa.Add ("nan/houfa/ha_02");
		nan_houfa.Add ("nan/houfa/ha_03");
		nan_houfa.Add ("nan/houfa/ha_04");
		nan_houfa.Add ("nan/houfa/ha_05");
		nan_houfa.Add ("nan/houfa/ha_06");
		nan_houfa.Add ("nan/houfa/ha_07");
		nan_houfa.Add ("nan/houfa/ha_08");
		nan_houfa.Add ("nan/houfa/ha_09");
		nan_houfa.Add ("nan/houfa/ha_10");
		nan_houfa.Add ("nan/houfa/ha_11");
		nan_houfa.Add ("nan/houfa/ha_12");
		nan_houfa.Add ("nan/houfa/ha_13");
		nan_houfa.Add ("nan/houfa/ha_14");

		nan_yifu.Add ("nan/yifu/yfa_01");
		nan_yifu.Add ("nan/yifu/yfa_04");
		nan_yifu.Add ("nan/yifu/yfa_05");
		nan_yifu.Add ("nan/yifu/yfa_06");
		nan_yifu.Add ("nan/yifu/yfa_07");
		nan_yifu.Add ("nan/yifu/yfa_08");
		nan_yifu.Add ("nan/yifu/yfa_09");
		nan_yifu.Add ("nan/yifu/yfa_10");
		nan_yifu.Add ("nan/yifu/yfa_11");
		nan_yifu.Add ("nan/yifu/yfa_12");
		nan_yifu.Add ("nan/yifu/yfa_shanzei_01");
		nan_yifu.Add ("nan/yifu/yfa_shanzei_02");
		nan_yifu.Add ("nan/yifu/yfa_shanzei_03");
		nan_yifu.Add ("nan/yifu/yfa_shanzei_04");
		nan_yifu.Add ("nan/yifu/yfa_shanzei_05");
		nan_yifu.Add ("nan/yifu/yfa_xiaren_01");
		nan_yifu.Add ("nan/yifu/yfa_xiaren_02");
		nan_yifu.Add ("nan/yifu/yfa_xiaren_03");
		nan_yifu.Add ("nan/yifu/yfa_xiaren_04");

		nan_meimao.Add ("nan/meimao/mma_01");
		nan_meimao.Add ("nan/meimao/mma_02");
		nan_meimao.Add ("nan/meimao/mma_03");
		nan_meimao.Add ("nan/meimao/mma_04");
		nan_meimao.Add ("nan/meimao/mma_05");
		nan_meimao.Add ("nan/meimao/mma_06");
		nan_meimao.Add ("nan/meimao/mma_07");
		nan_meimao.Add ("nan/meimao/mma_08");
		nan_meimao.Add ("nan/meimao/mma_09");

		nan_huzi.Add ("nan/huzi/hz_00");
		nan_huzi.Add ("nan/huzi/hz_01");
		nan_huzi.Add ("nan/huzi/hz_02");
		nan_huzi.Add ("nan/huzi/hz_03");
		nan_huzi.Add ("nan/huzi/hz_04");
		nan_huzi.Add ("nan/huzi/hz_05");
		nan_huzi.Add ("nan/huzi/hz_06");
		nan_huzi.Add ("nan/huzi/hz_07");
		nan_huzi.Add ("nan/huzi/hz_08");
		nan_huzi.Add ("nan/huzi/hz_09");
		nan_huzi.Add ("nan/huzi/hz_10");
		nan_huzi.Add ("nan/huzi/hz_11");
		nan_huzi.Add ("nan/huzi/hz_12");

		nan_lianshi.Add ("nan/lianshi/lsa_00");
		nan_lianshi.Add ("nan/lianshi/lsa_01");
		nan_lianshi.Add ("nan/lianshi/lsa_02");
		nan_lianshi.Add ("nan/lianshi/lsa_03");
		nan_lianshi.Add ("nan/lianshi/lsa_04");
		nan_lianshi.Add ("nan/lianshi/lsa_05");
		nan_lianshi.Add ("nan/lianshi/lsa_06");

		nan_qianfa.Add ("nan/qianfa/qa_01");
		nan_qianfa.Add ("nan/qianfa/qa_02");
		nan_qianfa.Add ("nan/qianfa/qa_03");
		nan_qianfa.Add ("nan/qianfa/qa_04");
		nan_qianfa.Add ("nan/qianfa/qa_05");
		nan_qianfa.Add ("nan/qianfa/qa_06");
		nan_qianfa.Add ("nan/qianfa/qa_07");
		nan_qianfa.Add ("nan/qianfa/qa_08");
		nan_qianfa.Add ("nan/qianfa/qa_09");
		nan_qianfa.Add ("nan/qianfa/qa_10");
		nan_qianfa.Add ("nan/qianfa/qa_11");
		nan_qianfa.Add ("nan/qianfa/qa_12");
		nan_qianfa.Add ("nan/qianfa/qa_13");
		nan_qianfa.Add ("nan/qianfa/qa_14");
		nan_qianfa.Add ("nan/qianfa/qa_15");
		nan_qianfa.Add ("nan/qianfa/qa_16");
		nan_qianfa.Add ("nan/qianfa/qa_17");
		nan_qianfa.Add ("nan/qianfa/qa_18");
		nan_qianfa.Add ("nan/qianfa/qa_19");
		nan_qianfa.Add ("nan/qianfa/qa_20");
		nan_qianfa.Add ("nan/qianfa/qa_22");

		nan_maozi.Add ("nan/maozi/mza_00");
		nan_maozi.Add ("nan/maozi/mza_01");
		nan_maozi.Add ("nan/maozi/mza_02");
		nan_maozi.Add ("nan/maozi/mza_03");
		nan_maozi.Add ("nan/maozi/mza_04");
		nan_maozi.Add ("nan/maozi/mza_05");
		nan_maozi.Add ("nan/maozi/mza_06");
		nan_maozi.Add ("nan/maozi/mza_07");
		nan_maozi.Add ("nan/maozi/mza_08");
		nan_maozi.Add ("nan/maozi/mza_09");
		nan_maozi.Add ("nan/maozi/mza_10");
		nan_maozi.Add ("nan/maozi/mza_11");
		nan_maozi.Add ("nan/maozi/mza_12");
		nan_maozi.Add ("nan/maozi/mza_13");

		nv_houfa.Add ("nv/houfa/hb_00");
		nv_houfa.Add ("nv/houfa/hb_01");
		nv_houfa.Add ("nv/houfa/hb_02");
		nv_houfa.Add ("nv/houfa/hb_03");
		nv_houfa.Add ("nv/houfa/hb_04");
		nv_houfa.Add ("nv/houfa/hb_05");
		nv_houfa.Add ("nv/houfa/hb_06");
		nv_houfa.Add ("nv/houfa/hb_07");
		nv_houfa.Add ("nv/houfa/hb_08");
		nv_houfa.Add ("nv/houfa/hb_09");
		nv_houfa.Add ("nv/houfa/hb_10");
		nv_houfa.Add ("nv/houfa/hb_11");
		nv_houfa.Add ("nv/houfa/hb_12");
		nv_houfa.Add ("nv/houfa/hb_13");
		nv_houfa.Add ("nv/houfa/hb_14");
		nv_houfa.Add ("nv/houfa/hb_15");
		nv_houfa.Add ("nv/houfa/hb_16");
		nv_houfa.Add ("nv/houfa/hb_17");
		nv_houfa.Add ("nv/houfa/hb_18");
		nv_houfa.Add ("nv/houfa/hb_19");
		nv_houfa.Add ("nv/houfa/hb_20");
		nv_houfa.Add ("nv/houfa/hb_21");
		nv_houfa.Add ("nv/houfa/hb_22");
		nv_houfa.Add ("nv/houfa/hb_23");
		nv_houfa.Add ("nv/houfa/hb_24");
		nv_houfa.Add ("nv/houfa/hb_25");
		nv_houfa.Add ("nv/houfa/hb_26");
		nv_houfa.Add ("nv/houfa/hb_27");
		nv_houfa.Add ("nv/houfa/hb_28");
		nv_houfa.Add ("nv/houfa/hb_29");
		nv_houfa.Add ("nv/houfa/hb_30");
		nv_houfa.Add ("nv/houfa/hb_31");
		nv_houfa.Add ("nv/houfa/hb_32");
		nv_houfa.Add ("nv/houfa/hb_33");

		nv_yifu.Add ("nv/yifu/yfb_01");
		nv_yifu.Add ("nv/yifu/yfb_02");
		nv_yifu.Add ("nv/yifu/yfb_03");
		nv_yifu.Add ("nv/yifu/yfb_04");
		nv_yifu.Add ("nv/yifu/yfb_05");
		nv_yifu.Add ("nv/yifu/yfb_06");
		nv_yifu.Add ("nv/yifu/yfb_07");
		nv_yifu.Add ("nv/yifu/yfb_08");
		nv_yifu.Add ("nv/yifu/yfb_09");
		nv_yifu.Add ("nv/yifu/yfb_10");
		nv_yifu.Add ("nv/yifu/yfb_11");
		nv_yifu.Add ("nv/yifu/yfb_12");
		nv_yifu.Add ("nv/yifu/yfb_13");
		nv_yifu.Add ("nv/yifu/yfb_14");
		nv_yifu.Add ("nv/yifu/yfb_15");
		nv_yifu.Add ("nv/yifu/yfb_16");

		nv_meimao.Add ("nv/meimao/mmb_01");
		nv_meimao.Add ("nv/meimao/mmb_02");
		nv_meimao.Add ("nv/meimao/mmb_03");
		nv_meimao.Add ("nv/meimao/mmb_04");
		nv_meimao.Add ("nv/meimao/mmb_05");
		nv_meimao.Add ("nv/meimao/mmb_06");
		nv_meimao.Add ("nv/meimao/mmb_07");
		nv_meimao.Add ("nv/meimao/mmb_08");
		nv_meimao.Add ("nv/meimao/mmb_09");

		// The female beard list holds only the male hz_00 path. A female portrait therefore always
		// shows that entry, and changeHuzi always wraps back to index 0.
		nv_huzi.Add ("nan/huzi/hz_00");

		nv_lianshi.Add ("nv/lianshi/lsb_00");
		nv_lianshi.Add ("nv/lianshi/lsb_01");
		nv_lianshi.Add ("nv/lianshi/lsb_02");
		nv_lianshi.Add ("nv/lianshi/lsb_03");
		nv_lianshi.Add ("nv/lianshi/lsb_04");
		nv_lianshi.Add ("nv/lianshi/lsb_05");

		nv_qianfa.Add ("nv/qianfa/qb_00");
		nv_qianfa.Add ("nv/qianfa/qb_01");
		nv_qianfa.Add ("nv/qianfa/qb_02");
		nv_qianfa.Add ("nv/qianfa/qb_03");
		nv_qianfa.Add ("nv/qianfa/qb_04");
		nv_qianfa.Add ("nv/qianfa/qb_05");
		nv_qianfa.Add ("nv/qianfa/qb_06");
		nv_qianfa.Add ("nv/qianfa/qb_07");
		nv_qianfa.Add ("nv/qianfa/qb_08");
		nv_qianfa.Add ("nv/qianfa/qb_09");
		nv_qianfa.Add ("nv/qianfa/qb_10");
		nv_qianfa.Add ("nv/qianfa/qb_11");
		nv_qianfa.Add ("nv/qianfa/qb_12");
		nv_qianfa.Add ("nv/qianfa/qb_13");
		nv_qianfa.Add ("nv/qianfa/qb_14");
		nv_qianfa.Add ("nv/qianfa/qb_15");
		nv_qianfa.Add ("nv/qianfa/qb_16");
		nv_qianfa.Add ("nv/qianfa/qb_17");
		nv_qianfa.Add ("nv/qianfa/qb_18");
		nv_qianfa.Add ("nv/qianfa/qb_19");
		nv_qianfa.Add ("nv/qianfa/qb_20");
		nv_qianfa.Add ("nv/qianfa/qb_21");

		// Female hats come from the toushi folder, yet they are driven by the same maozi image and
		// label.
		nv_maozi.Add ("nv/toushi/ts_00");
		nv_maozi.Add ("nv/toushi/ts_01");
		nv_maozi.Add ("nv/toushi/ts_02");
		nv_maozi.Add ("nv/toushi/ts_03");
		nv_maozi.Add ("nv/toushi/ts_04");
		nv_maozi.Add ("nv/toushi/ts_05");
		nv_maozi.Add ("nv/toushi/ts_06");
		nv_maozi.Add ("nv/toushi/ts_07");
		nv_maozi.Add ("nv/toushi/ts_08");
		nv_maozi.Add ("nv/toushi/ts_09");
		nv_maozi.Add ("nv/toushi/ts_10");
		nv_maozi.Add ("nv/toushi/ts_11");
		nv_maozi.Add ("nv/toushi/ts_12");
	}

	// Use this for initialization
	void Start () {
		// randomChar runs once at start, and the later change calls rely on the _Npc it sets.
		randomChar ();
	}

	/// <summary>
	/// Rebuilds every layer for the NPC found by the "Seng" predicate. With no match nothing
	/// changes, and _Npc keeps its previous value, which is null on the first run.
	/// </summary>
	public void randomChar() {
		M_Npc npc = M_Npc.FindEntity (delegate(M_Npc entity) {
			return entity.f_touxiang.Equals("Seng");
		});
		if (npc != null) {
			_Npc = npc;
			namelabel.text = npc.f_name;
			List<string> houfa;
			List<string> yifu;
			List<string> meimao;
			List<string> huzi;
			List<string> lianshi;
			List<string> qianfa;
			List<string> maozi;
			//男或者女的表情
			string heRen = "" ;
			// Selects the male or female list set, the base face sprite and the clothing prefix
			// later used for sect outfits.
			if (_Npc.f_sex.Equals (Sex.男)) {
				houfa = nan_houfa;
				yifu = nan_yifu;
				meimao = nan_meimao;
				huzi = nan_huzi;
				lianshi = nan_lianshi;
				qianfa = nan_qianfa;
				maozi = nan_maozi;
				this.face.sprite = Resources.Load ("Texture/touxiang/nan/face", typeof(Sprite)) as Sprite;
				heRen = "nan/yifu/yfa_";
			} else {
				houfa = nv_houfa;
				yifu = nv_yifu;
				meimao = nv_meimao;
				huzi = nv_huzi;
				lianshi = nv_lianshi;
				qianfa = nv_qianfa;
				maozi = nv_maozi;
				this.face.sprite = Resources.Load ("Texture/touxiang/nv/face", typeof(Sprite)) as Sprite;
				heRen = "nv/yifu/yfb_";
			}
			//后发
			int width = Random.Range (0, houfa.Count);
			this.houfa.sprite = Resources.Load ("Texture/touxiang/" + houfa [width], typeof(Sprite)) as Sprite;
			this.houfalabel.text = houfa [width];

			//眉毛
			width = Random.Range (0, meimao.Count);
			this.meimao.sprite = Resources.Load ("Texture/touxiang/" + meimao [width], typeof(Sprite)) as Sprite;
			this.meimaolabel.text = meimao [width];

			//前发
			width = Random.Range (0, qianfa.Count);
			this.qianfa.sprite = Resources.Load ("Texture/touxiang/" + qianfa [width], typeof(Sprite)) as Sprite;
			this.qianfalabel.text = qianfa [width];

			//圈角色
			if (npc.f_sex.Equals (Sex.男)) {
				// A male NPC whose f_dengji compares at or below 江湖少侠 always gets huzi[0].
				// Otherwise index 0 is forced 40% of the time and the rest is uniform over all
				// entries, including 0. With 13 male beards that gives index 0 a chance of 0.4 +
				// 0.6/13 ≈ 45%.
				if (npc.f_dengji.CompareTo (Dengji.江湖少侠) <= 0) {
					width = 0;
				} else if (Random.Range (0, 100) < 40) {
					width = 0;
				} else {
					width = Random.Range (0, huzi.Count);
				}
				this.huzi.sprite = Resources.Load ("Texture/touxiang/" + huzi [width], typeof(Sprite)) as Sprite;
				this.huzilabel.text = huzi [width];
			} else {//女
				// Female NPCs skip the roll and take the single entry of their beard list.
				this.huzi.sprite = Resources.Load ("Texture/touxiang/" + huzi [0], typeof(Sprite)) as Sprite;
				this.huzilabel.text = huzi [0];
			}
			//连子
			if (Random.Range (0, 100) < 30) {
				width = 0;
			} else {
				width = Random.Range (0, lianshi.Count);
			}
			this.lianshi.sprite = Resources.Load ("Texture/touxiang/" + lianshi [width], typeof(Sprite)) as Sprite;
			this.lianshilabel.text = lianshi [width];

			//帽子
			if (Random.Range (0, 100) < 70) {
				width = 0;
			} else {
				width = Random.Range (0, maozi.Count);
			}
			this.maozi.sprite = Resources.Load ("Texture/touxiang/" + maozi [width], typeof(Sprite)) as Sprite;
			this.maozilabel.text = maozi [width];

			// 衣服
			width = -1;
			// The 野怪 type draws 10–14, which are the shanzei entries in nan_yifu.
			if (npc.f_type.Equals(JueSeType.野怪)) {
				width = Random.Range (10, 15);
			}else if(npc.f_xing.Equals("家") && npc.f_ming.Equals("丁") || npc.f_ming.Equals("小二")){
				width = Random.Range (15, 19);
			} else if (npc.f_menpai == MenPai.江湖 || npc.f_menpai == MenPai.白驼山) {
				// 江湖 and 白驼山 NPCs take any clothing entry from their sex's list.
				width = Random.Range (0, yifu.Count);
			} else {
				// Other sects build the path heRen + key + rank digits. A male 武当派 elder, for
				// example, gets "nan/yifu/yfa_wudang_02". A sect missing from the switch keeps key
				// "", so a male gets "nan/yifu/yfa_01". 天龙寺 reuses the shaolin_ key.
				string key = "";
				switch (npc.f_menpai) {
				case MenPai.少林寺:
					key = "shaolin_";
					break;
				case MenPai.武当派:
					key = "wudang_";
					break;
				case MenPai.丐帮:
					key = "gaibang_";
					break;
				case MenPai.逍遥派:
					key = "xiaoyao_";
					break;
				case MenPai.古墓派:
					key = "gumu_";
					break;
				case MenPai.日月神教:
					key = "riyue_";
					break;
				case MenPai.明教:
					key = "mingjiao_";
					break;
				case MenPai.五毒教:
					key = "wudu_";
					break;
				case MenPai.全真教:
					key = "quanzhen_";
					break;
				case MenPai.华山派:
					key = "huashan_";
					break;
				case MenPai.天龙寺:
					key = "shaolin_";
					break;
				case MenPai.桃花岛:
					key = "taohua_";
					break;
				case MenPai.六扇门:
					key = "liushanmen_";
					break;
				case MenPai.追魂阁:
					key = "zhuihunge_";
					break;
				case MenPai.长风镖局:
					key = "biaoju_";
					break;
				}

				string index = "";
				// Rank uses the enum ordering: 掌门 gives "03", anything comparing at or above 长老
				// gives "02", and everything else "01".
				if (npc.f_diwei.CompareTo (DiWei.掌门) == 0) {
					index = "03";
				} else if (npc.f_diwei.CompareTo (DiWei.长老) >= 0) {
					index = "02";
				} else {
					index = "01";
				}
				// Sect paths are not in the yifu lists. The first changeYifu call then finds
				// IndexOf == -1 and jumps to index 0.
				this.yifu.sprite = Resources.Load("Texture/touxiang/"+heRen+key+index , typeof(Sprite)) as Sprite;  
				this.yifulabel.text=heRen+key+index;
			}
			if (width != -1) {
				this.yifu.sprite = Resources.Load ("Texture/touxiang/" + yifu [width], typeof(Sprite)) as Sprite;
				this.yifulabel.text = yifu [width];
			}


			//一些色调
			if (npc.f_touxiang.Equals ("Lao")) {
				this.qianfa.color = Color.white;
				this.houfa.color = Color.white;
				this.huzi.color = Color.white;
				this.meimao.color = Color.white;
			} else {
				this.qianfa.color = new Color32 (50, 50, 50, 255);
				this.houfa.color = new Color32 (50, 50, 50, 255);
				this.huzi.color = new Color32 (50, 50, 50, 255);
				this.meimao.color = new Color32 (50, 50, 50, 255);
			}
			//特殊角色
			if (npc.f_touxiang.Equals ("Seng")) {
				// The "Seng" portrait forces a white qa_heshang front hair and the ha_00 back
				// hair. The labels are not updated, so houfalabel and qianfalabel still hold the
				// random picks, and the change methods step from those.
				this.qianfa.color = new Color32 (255, 255, 255, 255);
				this.qianfa.sprite = Resources.Load ("Texture/touxiang/nan/qianfa/qa_heshang", typeof(Sprite)) as Sprite;
				this.houfa.sprite = Resources.Load ("Texture/touxiang/nan/houfa/ha_00", typeof(Sprite)) as Sprite;
			}
		}
	}

	/// <summary>
	/// Moves the back-hair layer i steps through the current sex's list. An unknown label text
	/// jumps to index 0. Wrapping clamps to the opposite end rather than taking a modulus: in the
	/// 15-entry male list, index 13 plus 5 gives 18, which is past 14, so the result is 0, not 3.
	/// </summary>
	public void changeHoufa(int i){
		List<string> houfa;
		if (_Npc.f_sex.Equals (Sex.男)) {
			houfa = nan_houfa;
		} else {
			houfa = nv_houfa;
		}
		int width = houfa.IndexOf (houfalabel.text);
		if (width == -1) {
			width = 0;
		} else {
			width = width + i;
			if (width < 0) {
				width = houfa.Count - 1;
			}

			if (width > houfa.Count - 1) {
				width = 0;
			}
		}
		this.houfa.sprite = Resources.Load ("Texture/touxiang/" + houfa [width], typeof(Sprite)) as Sprite;
		this.houfalabel.text = houfa [width];
	}

	//衣服
	public void changeYifu(int i){
		List<string> yifu;
		if (_Npc.f_sex.Equals (Sex.男)) {
			yifu = nan_yifu;
		} else {
			yifu = nv_yifu;
		}
		int width = yifu.IndexOf (yifulabel.text);
		if (width == -1) {
			width = 0;
		} else {
			width = width + i;
			if (width < 0) {
				width = yifu.Count - 1;
			}

			if (width > yifu.Count - 1) {
				width = 0;
			}
		}
		this.yifu.sprite = Resources.Load ("Texture/touxiang/" + yifu [width], typeof(Sprite)) as Sprite;
		this.yifulabel.text = yifu [width];
	}

	//眉毛
	public void changeMeimao(int i){
		List<string> meimao;
		if (_Npc.f_sex.Equals (Sex.男)) {
			meimao = nan_meimao;
		} else {
			meimao = nv_meimao;
		}
		int width = meimao.IndexOf (meimaolabel.text);
		if (width == -1) {
			width = 0;
		} else {
			width = width + i;
			if (width < 0) {
				width = meimao.Count - 1;
			}

			if (width > meimao.Count - 1) {
				width = 0;
			}
		}
		this.meimao.sprite = Resources.Load ("Texture/touxiang/" + meimao [width], typeof(Sprite)) as Sprite;
		this.meimaolabel.text = meimao [width];
	}

	//胡子
	public void changeHuzi(int i){
		List<string> huzi;
		if (_Npc.f_sex.Equals (Sex.男)) {
			huzi = nan_huzi;
		} else {
			huzi = nv_huzi;
		}
		int width = huzi.IndexOf (huzilabel.text);
		if (width == -1) {
			width = 0;
		} else {
			width = width + i;
			if (width < 0) {
				width = huzi.Count - 1;
			}

			if (width > huzi.Count - 1) {
				width = 0;
			}
		}
		this.huzi.sprite = Resources.Load ("Texture/touxiang/" + huzi [width], typeof(Sprite)) as Sprite;
		this.huzilabel.text = huzi [width];
	}

	//连着
	public void changeLianshi(int i){
		List<string> lianshi;
		if (_Npc.f_sex.Equals (Sex.男)) {
			lianshi = nan_lianshi;
		} else {
			lianshi = nv_lianshi;
		}
		int width = lianshi.IndexOf (lianshilabel.text);
		if (width == -1) {
			width = 0;
		} else {
			width = width + i;
			if (width < 0) {
				width = lianshi.Count - 1;
			}

			if (width > lianshi.Count - 1) {
				width = 0;
			}
		}
		this.lianshi.sprite = Resources.Load ("Texture/touxiang/" + lianshi [width], typeof(Sprite)) as Sprite;
		this.lianshilabel.text = lianshi [width];
	}

	/// <summary>
	/// Same stepping rule as changeHoufa, applied to the front-hair list. It overwrites the "Seng"
	/// front-hair sprite with a list entry, and changeColor's white override then still applies to
	/// it.
	/// </summary>
	public void changeQianfa(int i){
		List<string> qianfa;
		if (_Npc.f_sex.Equals (Sex.男)) {
			qianfa = nan_qianfa;
		} else {
			qianfa = nv_qianfa;
		}
		int width = qianfa.IndexOf (qianfalabel.text);
		if (width == -1) {
			width = 0;
		} else {
			width = width + i;
			if (width < 0) {
				width = qianfa.Count - 1;
			}

			if (width > qianfa.Count - 1) {
				width = 0;
			}
		}
		this.qianfa.sprite = Resources.Load ("Texture/touxiang/" + qianfa [width], typeof(Sprite)) as Sprite;
		this.qianfalabel.text = qianfa [width];
	}

	//帽子
	public void changeMaozi(int i){
		List<string> maozi;
		if (_Npc.f_sex.Equals (Sex.男)) {
			maozi = nan_maozi;
		} else {
			maozi = nv_maozi;
		}
		int width = maozi.IndexOf (maozilabel.text);
		if (width == -1) {
			width = 0;
		} else {
			width = width + i;
			if (width < 0) {
				width = maozi.Count - 1;
			}

			if (width > maozi.Count - 1) {
				width = 0;
			}
		}
		this.maozi.sprite = Resources.Load ("Texture/touxiang/" + maozi [width], typeof(Sprite)) as Sprite;
		this.maozilabel.text = maozi [width];
	}

	/// <summary>
	/// Maps i from 0 to 4 to greys of 50, 100, 150, 200 and 255 on the front hair, back hair, beard
	/// and brow layers. Any other value leaves the colours unchanged. The "Seng" check afterwards
	/// always forces the front hair back to white.
	/// </summary>
	public void changeColor(int i){
		switch (i) {
		case  0:
			this.qianfa.color = new Color32 (50, 50, 50, 255);
			this.houfa.color = new Color32 (50, 50, 50, 255);
			this.huzi.color = new Color32 (50, 50, 50, 255);
			this.meimao.color = new Color32 (50, 50, 50, 255);
			break;
		case  1:
			this.qianfa.color = new Color32 (100, 100, 100, 255);
			this.houfa.color = new Color32 (100, 100, 100, 255);
			this.huzi.color = new Color32 (100, 100, 100, 255);
			this.meimao.color = new Color32 (100, 100, 100, 255);
			break;
		case 2:
			this.qianfa.color = new Color32 (150, 150, 150, 255);
			this.houfa.color = new Color32 (150, 150, 150, 255);
			this.huzi.color = new Color32 (150, 150, 150, 255);
			this.meimao.color = new Color32 (150, 150, 150, 255);
			break;

		case 3:
			this.qianfa.color = new Color32 (200, 200, 200, 255);
			this.houfa.color = new Color32 (200, 200, 200, 255);
			this.huzi.color = new Color32 (200, 200, 200, 255);
			this.meimao.color = new Color32 (200, 200, 200, 255);
			break;
		case 4:
			this.qianfa.color = new Color32 (255, 255, 255, 255);
			this.houfa.color = new Color32 (255, 255, 255, 255);
			this.huzi.color = new Color32 (255, 255, 255, 255);
			this.meimao.color = new Color32 (255, 255, 255, 255);
			break;
		}

		//一些色调
		if (this._Npc.f_touxiang.Equals ("Seng")) {
			this.qianfa.color = new Color32 (255, 255, 255, 255);
		}
	}

	public void save(){
	}
}
