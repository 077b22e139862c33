/*
 * Has an empty constructor, Start and Update, so attaching it changes nothing.
 */
using UnityEngine;

public class Language : MonoBehaviour
{

	public Language()
	{

	}

	void Start ()
    {
        
	}
	
	
	void Update ()
    {

    }
}
