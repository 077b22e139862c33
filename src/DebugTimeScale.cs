using UnityEngine;

public class DebugTimeScale : MonoBehaviour {

	public float sc;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () {
		// Overwrites the global time scale every frame.
		Time.timeScale = sc;
	}
}
