/*
 * Shows the character saved under "CharacterPage": Start and Change set its material and
 * UpdateTexture reloads its frames and width, and CharAnimation plays those frames once at the
 * per-character delay from time.
 */
using UnityEngine;
using System.Collections;

public class ChangeCharacter : MonoBehaviour {
	public float[] time;
	public float[] AsR;
	public Material[] character;
	public Texture[] ani;
	public int[] CharLength;
	
	// Use this for initialization
	void Start () {
		
		// When no page is saved, 0 is stored but the material already on the renderer is kept.
		if(!PlayerPrefs.HasKey("CharacterPage"))
		{
				PlayerPrefs.SetInt("CharacterPage", 0);
		}
		else
		{
				renderer.material = character[PlayerPrefs.GetInt("CharacterPage")];
		}
		UpdateTexture();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void CharAnimation()
	{
		StartCoroutine(Play());
	}
	
	IEnumerator Play()
	{
		float wait = time[PlayerPrefs.GetInt("CharacterPage")];
		for(int i = 0; i < ani.Length;i++)
		{
			renderer.material.mainTexture = ani[i];
			yield return new WaitForSeconds(wait);
			
		}
	}
	
	public void Change()
	{
		renderer.material = character[PlayerPrefs.GetInt("CharacterPage")];
		UpdateTexture();
	}
	
	private void UpdateTexture()
	{
		transform.localScale = new Vector3(AsR[PlayerPrefs.GetInt("CharacterPage")], 0.2f, -0.2f);
		// One extra slot repeats frame 0 so the animation ends on the first frame; for page 2 with
		// CharLength 3, frames "2_001" to "2_003" load from Resources and ani[3] holds the "2_001"
		// texture again.
		ani = new Texture[CharLength[PlayerPrefs.GetInt("CharacterPage")] + 1];
		for(int n = 0; n < CharLength[PlayerPrefs.GetInt("CharacterPage")]; n++)
		{
			ani[n] = (Texture)Resources.Load( PlayerPrefs.GetInt("CharacterPage").ToString() + "_00" + (n+1).ToString() );
		}
		ani[CharLength[PlayerPrefs.GetInt("CharacterPage")]] = ani[0];
	}
}
