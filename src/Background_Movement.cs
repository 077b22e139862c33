using UnityEngine;
using System.Collections;

public class Background_Movement : MonoBehaviour {
	public float speed;
	public float duration;
	public float StartX;
	
	private Transform own;
	private float distance;
	private float t;
	
	// Use this for initialization
	void Start () {
		own = transform;
		StartX = own.position.x;
	}
	
	public void Move()
	{
		StartCoroutine(Movement());
	}
	
	/// <summary>
	/// Slides left by speed units, easing toward the target with a factor that grows by frame time
	/// over duration.
	/// </summary>
	IEnumerator Movement()
	{
		distance = own.position.x - speed;
		t = 0;

		do{			
			own.position = new Vector3( Mathf.Lerp( own.position.x, distance, t ), own.position.y, own.position.z );
			// t grows by frame time over duration each step, so the slide lands on the target
			// within duration.
			t += Time.deltaTime / duration;
			yield return new WaitForSeconds(0.01f);
		}while(own.position.x > distance);
	}
	
	public void Reset()
	{
		own.position = new Vector3(StartX, own.position.y, own.position.z );
	}
}
