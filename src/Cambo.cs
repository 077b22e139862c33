/*
 * Fades the label out once it is fully opaque, idle and more than 0.5 seconds past StartAni,
 * lowering alpha by 0.1 each step; control is 1 during a fade so Update cannot start another, and
 * the position tween is switched off past 90 percent.
 */
using UnityEngine;
using System.Collections;

public class Cambo : MonoBehaviour {
	public int control;
	private float lastTime;
	private TweenPosition OwnP;
	private UILabel OwnL;
	// Use this for initialization
	void Awake () {
		OwnP = GetComponent<TweenPosition>();
		OwnL = GetComponent<UILabel>();
	}
	void Start () {
		control = 2;
	}
	
	// Update is called once per frame
	void Update () {
		if(OwnP.enabled && OwnP.tweenFactor > 0.9)
		{
				OwnP.enabled = false;
		}
		if(OwnL.alpha == 1 && control == 2 && Time.time-lastTime > 0.5)
		{
				StartCoroutine(Alp ());
		}
	}
	
	public void StartAni()
	{
		lastTime = Time.time;
	}
	
	IEnumerator Alp()
	{
		control = 1;
		do{
			OwnL.alpha -= 0.1f;
			yield return new WaitForSeconds(0.01f);
		}while(OwnL.alpha > 0);
		control = 2;
	}

}
