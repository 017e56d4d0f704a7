/*
 * Builds the avatar of M_ZhuJue entity 0 by loading one sprite per layer from Resources, choosing
 * the nan or nv folders by f_sex. Hair, eyebrows and some other layers are tinted with a grey
 * derived from f_old. Start draws it once, and updateTouXiang can be called again to redraw after
 * the fields change.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZhuJueTouXiang : MonoBehaviour
{
	public Image beihou;
	public Image houfa;
	public Image yifu;
	public Image meimao;
	public Image huzi;
	public Image lianshi;
	public Image qianfa;
	public Image maozi;
	public Image face;

	void Start()
	{
		updateTouXiang();
	}

	public void updateTouXiang()
	{
		M_ZhuJue qt = M_ZhuJue.GetEntity(0);

		// The same age tint is shared by every tinted layer below.
		Color32 color = getHairColor(qt.f_old);

		// An f_sex of 0 uses the nan folders, and any other value uses nv.
		if(qt.f_sex == 0)
		{
			face.sprite = Resources.Load("Texture/touxiang/nan/face", typeof(Sprite)) as Sprite;
			beihou.sprite = Resources.Load("Texture/touxiang/nan/beihou/"+qt.f_houbei, typeof(Sprite)) as Sprite;
			houfa.sprite = Resources.Load("Texture/touxiang/nan/houfa/"+qt.f_houfa, typeof(Sprite)) as Sprite;
			houfa.color = color;
			yifu.sprite = Resources.Load("Texture/touxiang/nan/yifu/"+qt.f_yifu, typeof(Sprite)) as Sprite;
			meimao.sprite = Resources.Load("Texture/touxiang/nan/meimao/"+qt.f_meimao, typeof(Sprite)) as Sprite;
			meimao.color = color;
			// Under 18 the beard slot loads hz_00 and keeps its previous color.
			if(qt.f_old >= 18)
			{
				huzi.sprite = Resources.Load("Texture/touxiang/nan/huzi/"+qt.f_huzi, typeof(Sprite)) as Sprite;
				huzi.color = color;
			}
			else
			{
				huzi.sprite = Resources.Load("Texture/touxiang/nan/huzi/"+"hz_00", typeof(Sprite)) as Sprite;
			}
			lianshi.sprite = Resources.Load("Texture/touxiang/nan/lianshi/"+qt.f_lianshi, typeof(Sprite)) as Sprite;
			qianfa.sprite = Resources.Load("Texture/touxiang/nan/qianfa/"+qt.f_qianfa, typeof(Sprite)) as Sprite;
			// The qa_heshang front-hair sprite stays white instead of taking the age tint.
			if(qt.f_qianfa.Equals("qa_heshang"))
			{
				qianfa.color = Color.white;
			}
			else
			{
				qianfa.color = color;
			}
			maozi.sprite = Resources.Load("Texture/touxiang/nan/maozi/"+qt.f_maozi, typeof(Sprite)) as Sprite;
		}
		else
		{
			face.sprite = Resources.Load("Texture/touxiang/nv/face", typeof(Sprite)) as Sprite;
			beihou.sprite = Resources.Load("Texture/touxiang/nv/beihou/"+qt.f_houbei, typeof(Sprite)) as Sprite;
			houfa.sprite = Resources.Load("Texture/touxiang/nv/houfa/"+qt.f_houfa, typeof(Sprite)) as Sprite;
			houfa.color = color;
			yifu.sprite = Resources.Load("Texture/touxiang/nv/yifu/"+qt.f_yifu, typeof(Sprite)) as Sprite;
			meimao.sprite = Resources.Load("Texture/touxiang/nv/meimao/"+qt.f_meimao, typeof(Sprite)) as Sprite;
			meimao.color = color;
			lianshi.sprite = Resources.Load("Texture/touxiang/nv/lianshi/"+qt.f_lianshi, typeof(Sprite)) as Sprite;
			qianfa.sprite = Resources.Load("Texture/touxiang/nv/qianfa/"+qt.f_qianfa, typeof(Sprite)) as Sprite;
			qianfa.color = color;
			// In the nv branch the maozi field loads from the toushi folder. The beard slot always
			// uses the nan hz_00 sprite, untinted.
			maozi.sprite = Resources.Load("Texture/touxiang/nv/toushi/"+qt.f_maozi, typeof(Sprite)) as Sprite;
			huzi.sprite = Resources.Load("Texture/touxiang/nan/huzi/hz_00", typeof(Sprite)) as Sprite;
		}
	}

	/// <summary>
	/// Age maps to a grey level rising by band: 40 gives 25, 49 gives 88, 59 gives 212, 65 gives
	/// 240, and 70 or more gives 255. Every band stays at or below 255, so the byte casts never
	/// wrap.
	/// </summary>
	private Color32 getHairColor(int old)
	{
		int tmp = 0;
		if(old >= 70)
		{
			return new Color32(255,255,255,255);
		}
		else if(old >= 60)
		{
			tmp = (old - 60) * 3;
			return new Color32((byte)(225+tmp),(byte)(225+tmp),(byte)(225+tmp),255);
		}
		else if(old >= 50)
		{
			tmp = (old - 50) * 13;
			return new Color32((byte)(95+tmp),(byte)(95+tmp),(byte)(95+tmp),255);
		}
		else if(old >= 40)
		{
			tmp = (old - 40) * 7;
			return new Color32((byte)(25+tmp),(byte)(25+tmp),(byte)(25+tmp),255);
		}
		return new Color32(25,25,25,255);
	}
}
