/*
 * Sets Localization.language to "English" on every frame, so any other language setting lasts at
 * most one frame.
 */
using UnityEngine;

public class Lang : MonoBehaviour
{

	public Lang()
	{

	}

	void Start ()
    {
        
	}
	
	
	void Update ()
    {

        Localization.language = "English";
	}


}
