/*
 * ani slides the object left one unit every 0.01 s until it is 50 units past its start; it relies
 * on ownTr, which Start caches.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class PoolMove:MonoBehaviour{
    private Transform ownTr;
	void Start () {
        ownTr = transform;
	}
	void Update () {
	
	}
    public void ani() {
        StartCoroutine(StartAni());
    }
    private IEnumerator StartAni()
    {
        float distance = ownTr.position.x;
        do
        {
            ownTr.Translate(Vector3.left *1f);
            yield return new WaitForSeconds(0.01f);
            // From x = 10 this stops at x = -40, after 50 steps.
        } while (ownTr.position.x > distance-50);
    }
}
