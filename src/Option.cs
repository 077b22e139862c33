/*
 * Every 0.5 s, shows the music or effects setting from PlayerPrefs. Types 1 and 2 write "on" or
 * "off" into a UILabel, and types 3 and 4 swap a UISprite between "btn_01" and "btn_02". A value
 * of 1 means on; a missing key reads as 0 and shows off. Other types fetch no component and change
 * nothing.
 */
using UnityEngine;

public class Option : MonoBehaviour
{

    public int type;

    private UILabel UIL;
    private UISprite US;
	void Start ()
    {

        if(type == 1 || type == 2)
        {
            UIL = GetComponent<UILabel>();
        }

        if(type == 3 || type == 4)
        {
            US = GetComponent<UISprite>();
        }

        InvokeRepeating("Check",0f,0.5f);
	}
	
	
	void Update ()
    {

	}

    void Check()
    {
        switch (type)
        {
            case 1:
                if(PlayerPrefs.GetInt("sound_bgm") == 1)
                {
                    UIL.text = "on";
                }else
                {
                    UIL.text = "off";
                }
                break;

            case 2:
                if(PlayerPrefs.GetInt("sfx") == 1)
                {
                    UIL.text = "on";
                }else
                {
                    UIL.text = "off";
                }
                break;

            case 3:
                if(PlayerPrefs.GetInt("sound_bgm") == 1)
                {
                    US.spriteName = "btn_01";
                }else
                {
                    US.spriteName = "btn_02";
                }
		
                break;

            case 4:
                if(PlayerPrefs.GetInt("sfx") == 1)
                {
                    US.spriteName = "btn_01";
                }else
                {
                    US.spriteName = "btn_02";
                }
		
                break;
        }
    }
}
