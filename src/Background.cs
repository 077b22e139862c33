/*
 * Applies the saved "Bg" material index at start; ChangeBg picks a random index from 1 to
 * bg.Length-1, never 0, and saves it.
 */
using UnityEngine;

public class Background : MonoBehaviour {
	public int rand;
	public Material[] bg;
	
	void Start () {
			if(PlayerPrefs.HasKey("Bg"))
			{
					renderer.material = bg[PlayerPrefs.GetInt("Bg")];
			}
	}
	
	void Update (){
	}
	
	public void ChangeBg()
	{
			rand = Random.Range(1,bg.Length);
			renderer.material = bg[rand];
			PlayerPrefs.SetInt("Bg", rand);
	}
}
