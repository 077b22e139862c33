/*
 * Seeds saved settings on every Awake: sound defaults only on first run, which the CS key marks,
 * and the character table, with each character's name, unconditionally.
 */
using UnityEngine;
public class Saving : MonoBehaviour
{
    void Awake()
    {
        if (!PlayerPrefs.HasKey("CS")) {
            PlayerPrefs.SetInt("sound_bgm", 1);
            PlayerPrefs.SetInt("sfx", 1);
            PlayerPrefs.SetInt("CS", 1);
        }
        // These writes run on every launch, so any change to the Char keys made elsewhere is
        // overwritten here; each CharN holding 2 is one that is given both _1 and _2 entries.
        PlayerPrefs.SetInt("Char", 7);
        PlayerPrefs.SetInt("Char0", 1);
        PlayerPrefs.SetInt("Char0_1", 0);
        PlayerPrefs.SetInt("Char0" + "_States", 1);
        PlayerPrefs.SetInt("Char1", 1);
        PlayerPrefs.SetInt("Char1_1", 6);
        PlayerPrefs.SetInt("Char2", 1);
        PlayerPrefs.SetInt("Char2_1", 7);
        PlayerPrefs.SetInt("Char3", 2);
        PlayerPrefs.SetInt("Char3_1", 8);
        PlayerPrefs.SetInt("Char3_2", 9);
        PlayerPrefs.SetInt("Char4", 2);
        PlayerPrefs.SetInt("Char4_1", 10);
        PlayerPrefs.SetInt("Char4_2", 11);
        PlayerPrefs.SetInt("Char5", 1);
        PlayerPrefs.SetInt("Char5_1", 12);
        PlayerPrefs.SetInt("Char6", 1);
        PlayerPrefs.SetInt("Char6_1", 13);
        PlayerPrefs.SetInt("Char7", 1);
        PlayerPrefs.SetInt("Char7_1", 14);
        for (int i = 0; i < 8; i++)
        {
            PlayerPrefs.SetString("Char" + i + "_Name", "Character " + (i + 1));
        }
    }
	void Start ()
    {
	
	}
	void Update ()
    {
	
	}
}
