/*
 * Full-screen fade: control 1 raises alpha by 1/Duration per second, and near opaque it starts
 * play and activates the camera. From the second round on, it also resets every game system while
 * the screen is covered. Control 2 then fades back out and hides the renderer; control 0 is idle.
 */
using UnityEngine;

public class Fade : MonoBehaviour 
{
	public float Duration;
	public int control = 0;
	public bool Play;
	public Character Player;
	public float alphaC;
	public int Round = 0;
	public Character gamePlayer;
	public MainGameSystem System;
	public Auto_Generation Pool;
	public GameObject Cam;
	public Timmer time;
	public Score score;
	public Background_Movement GroundM;
	public Background_Movement MountM;
	public Mountian Ground;
	public Mountian Mount;
	private Material ownMat;
	void Start () 
	{
		ownMat = renderer.material;
	}
	
	void Update () 
	{
		if(control == 1)
		{
			
			alphaC += (1/Duration) * Time.deltaTime;
			ownMat.color = new Color(ownMat.color.r, ownMat.color.g, ownMat.color.b, alphaC);
			
			if(ownMat.color.a > 0.990000)
			{
				control = 2;
				Player.Play = true;
				Cam.SetActive(true);
				
				// Round is 0 on the first pass, so the first start skips the resets; every later
				// fade-in restarts the round.
				if(Round > 0)
				{

					gamePlayer.Reset();
					time.Reset();
					score.Reset();
					Pool.Reset();
					System.Reset();


					MountM.Reset();
					GroundM.Reset();
					Mount.Reset();
					Ground.Reset();
					
				}
				
				Round++;
				
			}
		}
		
		if(control == 2)
		{
			
			alphaC -= (1/Duration) * Time.deltaTime;
			ownMat.color = new Color(ownMat.color.r, ownMat.color.g, ownMat.color.b, alphaC);
			
			// Stops at about 1/Duration seconds after the fade-in ended, for example 0.5 s when
			// Duration is 0.5.
			if(ownMat.color.a < 0.0100)
			{
				control = 0;
				renderer.enabled = false;
			}
		}
	}
}
