/*
 * Every frame, shows this run's best combo, PlayerPrefs "MC", in the TextMesh.
 */
using UnityEngine;

public class MaxCombo : MonoBehaviour
{
	private TextMesh ownTM;
	void Start ()
	{
		ownTM = GetComponent<TextMesh>();
	}
	
	
	void Update ()
	{
		ownTM.text = "MaxCombo. "+PlayerPrefs.GetInt("MC").ToString();	
	}
}
