/*
 * Fills one character-select widget, chosen by type, from PlayerPrefs about the page picked in
 * button. UpdateText runs every 0.05 seconds after a 0.1 second delay, only while
 * Character.instance.Play is false: types 1 to 4 show saved totals, 5 to 8 the unlock conditions,
 * 9 to 12 the unlock label, select gate, name and portrait. Each pass ends with Check, which can
 * mark the page unlocked.
 */
using UnityEngine;

public class CharSelectText : MonoBehaviour {
	public int type; 
	public Button button;
	private UILabel ownL;
	private string Last2Char;
	public UnlockChar uchar;
	public Texture[] charimg;
	public float[] AsR;
	int finish;
	int condN;
	// Use this for initialization
	
	void Start () {
		InvokeRepeating("UpdateText", 0.1f, 0.05f);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void Check () 
	{
			// The second condition counts only when condN is exactly 2; the first counts whatever
			// condN is, and either one returning "AF" from getLast sets Char{page}_States to 1.
			if(condN == 2 && uchar.getLast(PlayerPrefs.GetInt("Char"+button.CharacterPage+"_2"))=="AF")
			{
				PlayerPrefs.SetInt("Char"+button.CharacterPage+"_States", 1);
			}
			if(uchar.getLast(PlayerPrefs.GetInt("Char"+button.CharacterPage+"_1"))=="AF")
			{
				PlayerPrefs.SetInt("Char"+button.CharacterPage+"_States", 1);
			}

	}
	
	public void UpdateText() {
		if(!Character.instance.Play){
				// finish and condN are refreshed only for types above 4, so for types 1 to 4 condN
				// stays 0 and Check tests only the first condition.
				if(type > 4)
				{
						finish = PlayerPrefs.GetInt("Char"+button.CharacterPage+"_States");
						condN = PlayerPrefs.GetInt("Char"+button.CharacterPage);
				}
				ownL = GetComponent<UILabel>();
				switch(type)
				{
						case 1:
								ownL.text = PlayerPrefs.GetInt("TotalScore").ToString();
								break;
						case 2:
								ownL.text = PlayerPrefs.GetInt("Round").ToString();
								break;
						case 3:
								ownL.text = PlayerPrefs.GetInt("Best").ToString();
								break;
						case 4:
								ownL.text = PlayerPrefs.GetInt("MMC").ToString();
								break;
						case 5:   
								if(finish == 0)
								{
										ownL.enabled = true;
										// Condition ids come from Char{page}_1 and _2, and each
										// id's texts sit under Unlock{id}_1, _2 and _3; for page 3
										// with Char3_1 set to 7, this shows getString of
										// Unlock7_1.
										ownL.text = uchar.getString(PlayerPrefs.GetString("Unlock"+PlayerPrefs.GetInt("Char"+button.CharacterPage+"_1")+"_1"));
								}
								else
								{
										ownL.enabled = false;
								}
								break;
						case 6:
								if(finish == 0)
								{
										ownL.enabled = true;
										
										ownL.text = PlayerPrefs.GetString("Unlock"+PlayerPrefs.GetInt("Char"+button.CharacterPage+"_1")+"_2");
										// When Unlock{id}_1 holds "3", the third text is appended
										// in brackets, so texts "Kill" and "50" would read
										// "Kill(50)".
										if(PlayerPrefs.GetString("Unlock"+PlayerPrefs.GetInt("Char"+button.CharacterPage+"_1")+"_"+1) == "3")
										{
												ownL.text = ownL.text + "(" + PlayerPrefs.GetString("Unlock"+PlayerPrefs.GetInt("Char"+button.CharacterPage+"_1")+"_"+3) + ")" ;
												
										}
								}
								else
								{
										ownL.enabled = false;
								}
								break;
						case 7:
								if(finish == 0)
								{
									// The second condition appears only when condN, read from
									// Char{page}, is above 1.
									if(condN > 1)
									{
											ownL.enabled = true;
											ownL.text = uchar.getString(PlayerPrefs.GetString("Unlock"+PlayerPrefs.GetInt("Char"+button.CharacterPage+"_2")+"_1"));
									}
									else
									{
											ownL.enabled = false;
									}
								}
								else
								{
										ownL.enabled = false;
								}
								break;
						case 8:
								if(finish == 0)
								{
									if(condN > 1)
									{
											ownL.enabled = true;
											
											ownL.text = PlayerPrefs.GetString("Unlock"+PlayerPrefs.GetInt("Char"+button.CharacterPage+"_2")+"_2");
											if(PlayerPrefs.GetString("Unlock"+PlayerPrefs.GetInt("Char"+button.CharacterPage+"_2")+"_"+1) == "3")
											{
													ownL.text = ownL.text + "(" + PlayerPrefs.GetString("Unlock"+PlayerPrefs.GetInt("Char"+button.CharacterPage+"_2")+"_"+3) + ")" ;
											}
									}
									else
									{
											ownL.enabled = false;
									}
								}
								else
								{
										ownL.enabled = false;
								}
								break;
						case 9:
								// An unlocked page shows a red "unlocked"; a locked one with two
								// conditions shows "or" between them.
								if(finish > 0)
								{
										ownL.enabled = true;
										ownL.color = Color.red;
										ownL.text = "unlocked";
								}
								else
								{
										if(condN > 1)
										{
												ownL.enabled = true;
												ownL.color = Color.white;
												ownL.text = "or";
										}
										else
										{
												ownL.enabled = false;
										}
								}
								break;
						case 10:
								if(finish > 0)
								{
										// The collider is on only for unlocked pages, so a locked
										// character's texture cannot be clicked.
										collider.enabled = true;
										GetComponent<UITexture>().color = Color.white; 
								}
								else
								{
										collider.enabled = false;
										GetComponent<UITexture>().color = Color.gray; 
								}
								break;
						case 11:
								ownL.text = PlayerPrefs.GetString("Char"+button.CharacterPage+"_Name");
								break;
						case 12:
								transform.localScale = new Vector3(AsR[button.CharacterPage], 1, 1);
								GetComponent<UITexture>().mainTexture = charimg[button.CharacterPage];
								break;
						default:
								break;
				}
				Check();
		}
	}
}
