/*
 * When the component starts, walks all M_MingZi records. It creates an M_Xing with the record's
 * f_xing when no M_Xing has that name, and an M_Ming with its f_ming and f_sex when none matches
 * both.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class MingZi : MonoBehaviour {
	// Use this for initialization
	void Start () {
		M_MingZi.ForEachEntity (delegate(M_MingZi mingzi) {
			if(M_Xing.FindEntity(delegate(M_Xing entity) {
				return entity.f_name.Equals(mingzi.f_xing);
			})==null){
				M_Xing xing = M_Xing.NewEntity();
				xing.f_name = mingzi.f_xing;
			}
			if(M_Ming.FindEntity(delegate(M_Ming entity) {
				return entity.f_name.Equals(mingzi.f_ming)&&entity.f_sex.Equals(mingzi.f_sex);
			})==null){
				M_Ming ming = M_Ming.NewEntity();
				ming.f_name = mingzi.f_ming;
				ming.f_sex = mingzi.f_sex;
			}
		});
	}
}
