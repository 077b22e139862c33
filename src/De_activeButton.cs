/*
 * Every 0.2 s, enables the listed buttons' colliders only while this object's TweenPosition is at
 * its start (factor 0), so the buttons cannot be pressed while the panel is moving.
 */
using UnityEngine;

public class De_activeButton : MonoBehaviour
{
	public GameObject[] button;
	private TweenPosition ownTP;
	void Awake()
	{
		ownTP = GetComponent<TweenPosition>();

		InvokeRepeating("Check",0f,0.2f);
	}

	void Check()
	{
		if(ownTP.tweenFactor == 0)
		{
			for(int i = 0;i < button.Length;i++)
			{
				button[i].collider.enabled = true;
			}
		}
		else
		{
			for(int i = 0;i < button.Length;i++)
			{
				button[i].collider.enabled = false;
			}
		}
	}
}
