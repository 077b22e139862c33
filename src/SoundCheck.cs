/*
 * Mutes or unmutes two groups of audio sources: Awake applies the saved sound_bgm and sfx flags (1
 * means audible), and On and Off change a group at runtime, with type 1 for background music and
 * any other value for effects.
 */
using UnityEngine;

public class SoundCheck : MonoBehaviour
{
    public AudioSource[] sound_bgm;
    public AudioSource[] sound_sfx;
	// Use this for initialization
    void Awake()
    {
        // On a first run with no saved flag, both groups are turned on, so later reads never fall
        // back to 0 and mute.
        if (!PlayerPrefs.HasKey("sound_bgm")) {
            PlayerPrefs.SetInt("sound_bgm", 1);
            PlayerPrefs.SetInt("sfx", 1);
        }
        if (PlayerPrefs.GetInt("sound_bgm") == 1)
        {
            for (int i = 0; i < sound_bgm.Length; i++)
            {
                sound_bgm[i].mute = false;
            }
        }
        else
        {
            for (int i = 0; i < sound_bgm.Length; i++)
            {
                sound_bgm[i].mute = true;
            }
        }
        if (PlayerPrefs.GetInt("sfx") == 1)
        {
            for (int i = 0; i < sound_sfx.Length; i++)
            {
                sound_sfx[i].mute = false;
            }
        }
        else
        {
            for (int i = 0; i < sound_sfx.Length; i++)
            {
                sound_sfx[i].mute = true;
            }
        }
    }
	void Update ()
    {
	}
    /// <summary>
    /// Only the sources change; the saved flags are not written, so the next Awake restores the
    /// stored setting.
    /// </summary>
    public void Off(int type)
    {
        if (type == SoundName.BGM)
        {
            for (int i = 0; i < sound_bgm.Length; i++)
            {
                sound_bgm[i].mute = true;
            }
        }
        else
        {
            for (int i = 0; i < sound_sfx.Length; i++)
            {
                sound_sfx[i].mute = true;
            }
        }
    }
    public void On(int type)
    {
        if (type == SoundName.BGM)
        {
            for (int i = 0; i < sound_bgm.Length; i++)
            {
                sound_bgm[i].mute = false;
            }
        }
        else
        {
            for (int i = 0; i < sound_sfx.Length; i++)
            {
                sound_sfx[i].mute = false;
            }
        }
    }
}
