/*
 * Each frame, shows or hides every GameBattle object to match Player.Play, using element 0 to tell
 * whether a switch is needed.
 */
using UnityEngine;

public class ButtonP : MonoBehaviour {
	public Character Player;
	public GameObject[] GameBattle;
	public Fade round;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update (){
		if(!Player.Play)
		{
				if(GameBattle[0].activeSelf)
				{
						for(int i = 0; i < GameBattle.Length; i++)
						{
								GameBattle[i].SetActive(false);
						}
				}
		}
		else
		{
				if(!GameBattle[0].activeSelf)
				{
						for(int i = 0; i < GameBattle.Length; i++)
						{
								GameBattle[i].SetActive(true);
						}
				}
		}
		
		// After that, the last two elements are turned back on whenever round.Round is above zero,
		// even while play is off.
		if(!GameBattle[GameBattle.Length-1].activeSelf)
		{
				if(round.Round > 0)
				{
						GameBattle[GameBattle.Length-1].SetActive(true);
						GameBattle[GameBattle.Length-2].SetActive(true);
				}
		}
	}
}
