/*
 * StartAni flashes the button by showing mTexture[1] for about 0.1 seconds and then mTexture[0];
 * the coroutine sets control to 1 and then 2, and Update applies each texture once by moving
 * control on to 4 and 3.
 */
using UnityEngine;
using System.Collections;

public class ButtonTextureAnimation : MonoBehaviour {
	private UITexture Own;
	public Texture[] mTexture;
	public int control;
	// Use this for initialization
	void Awake () {
		Own = GetComponent<UITexture>();
	}
	void Start ()
	{
		control = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(control == 1)
		{
				Own.mainTexture = mTexture[1];
				control = 4;
		}
		if(control == 2)
		{
				Own.mainTexture = mTexture[0];
				control = 3;
		}
			
	}
	
	public void StartAni() {
		StartCoroutine(ButtonAni());
	}
	
	IEnumerator ButtonAni()
	{
		 
		control = 1;
		yield return new WaitForSeconds(0.1f);
		control = 2;
	}

}
