using UnityEngine;

/// <summary>
/// Shows this renderer only while the ad removal has not been bought.
/// </summary>
public class BanGray : MonoBehaviour {
	// Use this for initialization
	void Start () {
		if(!PlayerPrefs.HasKey("RemoveAd"))
		{
			renderer.enabled = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
