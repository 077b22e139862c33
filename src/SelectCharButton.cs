/*
 * Every frame, disables this object's collider when the unlock entry for Page.CharacterPage is
 * still "NF" and is also the saved CharacterPage, and re-enables it otherwise.
 */
using UnityEngine;

public class SelectCharButton : MonoBehaviour {
    public Button Page;

	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
        if (PlayerPrefs.GetString("Unlock" + Page.CharacterPage + "_State") == "NF" && PlayerPrefs.GetInt("CharacterPage") == Page.CharacterPage)
        {
            gameObject.GetComponent<Collider>().enabled = false;
        }
        else {
            gameObject.GetComponent<Collider>().enabled = true;
        }
	}
}
