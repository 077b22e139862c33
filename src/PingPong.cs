/*
 * Every 0.1 s, each enabled tween (scale, alpha or colour) that has reached factor 1 is played in
 * reverse. Nothing here restarts the forward play once a tween returns to 0.
 */
using UnityEngine;

public class PingPong : MonoBehaviour
{
	public bool scale;
	public bool alpha;
	public bool color;
	private TweenScale ownS;
	private TweenAlpha ownA;
	private TweenColor ownC;
	void Start ()
	{
		ownS = GetComponent<TweenScale>();
		ownA = GetComponent<TweenAlpha>();
		ownC = GetComponent<TweenColor>();
		InvokeRepeating("Check",0f,0.1f);
	}
	
	
	void Update ()
	{
	
	}
	
	
	void Check()
	{
		if(scale)
		{
			if(ownS.tweenFactor >= 1)
			{
				ownS.PlayReverse();
			}
		}
		
		if(alpha)
		{
			if(ownA.tweenFactor >= 1)
			{
				ownA.PlayReverse();
			}			
		}
		
		if(color)
		{
			if(ownC.tweenFactor >= 1)
			{
				ownC.PlayReverse();
			}
		}
		
		
	
	}
}
