/*
 * On start, plays the UIPlayTween on abc forward once.
 */
using UnityEngine;
public class TestNGUI:MonoBehaviour{
    public GameObject abc;
	void Start () {
        abc.GetComponent<UIPlayTween>().Play(true);
	}
	void Update () {
	
	}
}
