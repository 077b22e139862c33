/*
 * Escape toggles a pause overlay: the first press hides every Main object, shows Quit, stops
 * character play and slows time to 0.001; the next press, or Cancel from elsewhere, restores them.
 */
using UnityEngine;

public class BackKey : MonoBehaviour {
	public static BackKey instance;
	public GameObject[] Main;
	public GameObject Quit;
	private bool pause;
	private bool whole;
	public Character playing;
	
	void Awake(){
		instance = this;
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(!pause)
			{
				// Remembers whether play was running so Cancel only resumes play that this pause
				// stopped.
				whole = playing.Play;
				for(int i = 0; i < Main.Length; i++)
				{
					Main[i].SetActive(false);
				}
				Quit.SetActive(true);
				if(whole){
					playing.Play = false;
				}
				pause = true;	
				Time.timeScale = 0.001f;
			}
			else
			{
				Cancel();
			}
		}
				
	}
	
	public void Cancel()
	{
		for(int i = 0; i < Main.Length; i++)
		{
			Main[i].SetActive(true);
		}
		Quit.SetActive(false);
		if(whole)
		{
			playing.Play = true;
		}
		pause = false;		
		Time.timeScale = 1;
	}
	
}
