using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class JiangHuPage : MonoBehaviour
{
	public UnityEngine.UI.Button piaomiaofeng;//缥缈峰钮 
	public UnityEngine.UI.Button heimuya;//黑木岭钮 
	public UnityEngine.UI.Button gaibangzongduo;//丐帮总坛钮 
	public UnityEngine.UI.Button zhongnanshan;//终南山钮 
	public UnityEngine.UI.Button huosirenmu;//活死人墓钮 
	public UnityEngine.UI.Button luoyang;//洛阳钮 
	public UnityEngine.UI.Button huashan;//华山钮 
	public UnityEngine.UI.Button shaoshishan;//少室山钮 
	public UnityEngine.UI.Button taohuadao;//桃花岛钮 
	public UnityEngine.UI.Button wudangshan;//武当山钮 
	public UnityEngine.UI.Button gusu;//姑苏钮 
	public UnityEngine.UI.Button guangmingding;//光明顶钮 
	public UnityEngine.UI.Button dali;//大理钮 
	public UnityEngine.UI.Button miaojiang;//苗疆钮 
	public Transform zhujuehead;
	void Awake()
	{
		// Stores the live page so the static Yunbiao, YunbiaoContinue and YunbiaoFail calls can
		// reach it; OnDestroy clears it, so those calls need a page in the scene.
		instance = this;
		init();
	}
	void OnDestroy()
	{
		instance = null;
	}
	void init()
	{
	}
	public static void Yunbiao(DiDian target)
	{
		instance.yunbiao(target);
	}
    /// <summary>
    /// Second leg of the current escort, written by yunbiao and read by yunbiaocontinue, so
    /// YunbiaoContinue has to come after a Yunbiao call.
    /// </summary>
    static YunBiaoInfo _yunBiaoInfo;
    public static void YunbiaoContinue()
	{
		instance.yunbiaocontinue(); 
	}
    public static void YunbiaoFail()
    {
        // Only shows the head's parent again; the head stays where the first leg left it.
        instance.zhujuehead.parent.gameObject.SetActive(true);
    }
    void yunbiao(DiDian target)
	{
		zhujuehead.parent.gameObject.SetActive(true);
		// Every escort starts from the gusu button, whatever the head's previous position.
		zhujuehead.localPosition = gusu.transform.localPosition;
		Vector3 _from = zhujuehead.localPosition;
		// A target with no case below keeps this zero, so the head moves toward the local origin.
		Vector3 _to = Vector3.zero;
		switch (target) 
		{
		case DiDian.丐帮总坛:
			_to = gaibangzongduo.transform.localPosition;
			break;
		case DiDian.光明顶:
			_to = guangmingding.transform.localPosition;
			break;
		case DiDian.华山:
			_to = huashan.transform.localPosition;
			break;
		case DiDian.大理:
			_to = dali.transform.localPosition;
			break;
		case DiDian.少室山:
			_to = shaoshishan.transform.localPosition;
			break;
		case DiDian.桃花岛:
			_to = taohuadao.transform.localPosition;
			break;
		case DiDian.武当山:
			_to = wudangshan.transform.localPosition;
			break;
		case DiDian.洛阳:
			_to = luoyang.transform.localPosition;
			break;
		case DiDian.活死人墓:
			_to = huosirenmu.transform.localPosition;
			break;
		case DiDian.终南山:
			_to = zhongnanshan.transform.localPosition;
			break;
		case DiDian.缥缈峰:
			_to = piaomiaofeng.transform.localPosition;
			break;
		case DiDian.苗疆:
			_to = miaojiang.transform.localPosition;
			break;
		case DiDian.黑木岭:
			_to = heimuya.transform.localPosition;
			break;
		}
		// Moves at 480 local units per second: a distance of 960 takes 2 seconds.
		float _time = Vector3.Distance(_from, _to) / 480;
        float _scale = UnityEngine.Random.Range(0.5f, 0.9f);
        // Point between 50% and 90% of the way along the straight line; from (0,0) to (960,0) with
        // scale 0.5 gives (480,0), reached after 1 second.
        Vector3 _mid = new Vector3((_to.x - _from.x) * _scale + _from.x, (_to.y - _from.y) * _scale + _from.y, 0);

        zhujuehead.DOLocalMove(_mid, _time * _scale, false);
        // When the head reaches the midpoint, the quest system gets the interruption message
        // instead of the trip finishing.
        this.scheduleOnce(delegate() {
			GameQuest.ReceiveMsg(new QuestMsg("运镖遇劫"));
		}, _time * _scale);

        // The second leg gets the remaining time, 2 × (1 − 0.5) = 1 second, so both legs together
        // equal the straight-line time.
        _yunBiaoInfo=new YunBiaoInfo(_mid, _to, _time * (1 - _scale),target);
    }
	void yunbiaocontinue()
	{
        zhujuehead.parent.gameObject.SetActive(true);
		// Puts the head back at the stored midpoint before resuming.
		zhujuehead.localPosition = _yunBiaoInfo.midpos;
		zhujuehead.DOLocalMove(_yunBiaoInfo.targetpos, _yunBiaoInfo.time, false);
		// The region page opens only after the second leg's tween time has passed.
		this.scheduleOnce(delegate() {
            GamePage.ShowDiQu(_yunBiaoInfo.target);
        }, _yunBiaoInfo.time);
    }

    private class YunBiaoInfo
    {
        public Vector3 midpos;
		public Vector3 targetpos;
		public float time;
        public DiDian target;
        public YunBiaoInfo(Vector3 m, Vector3 p, float t,DiDian d)
        {
            this.midpos = m;
            this.targetpos = p;
            this.time = t;
            this.target = d;
        }
    }
	public void showDiQu(string diDian)
	{
		// The button passes a place name, which is converted to a DiDian value.
		GamePage.ShowDiQu(diDian.ToEnum<DiDian>());
	}
	public void back()
	{
		GamePage.Back();
	}
	private static JiangHuPage instance;
}
