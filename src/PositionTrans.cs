/*
 * At start, sets x to the screen width-to-height ratio times number, e.g. 1920x1080 with number 2
 * gives about 3.56.
 */
using UnityEngine;
public class PositionTrans:MonoBehaviour{
    public float number;
	void Start () {
        float w = Screen.width, h = Screen.height;
        transform.position = new Vector3(w / h * number, transform.position.y,transform.position.z);
	}
}
