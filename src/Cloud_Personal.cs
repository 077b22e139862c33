/*
 * Moves one cloud left by speed every frame. Every 0.5 s it checks the distance to the object
 * named "Player", and past 20 units it picks a new random speed and deactivates itself so Cloud
 * can reuse it.
 */
using UnityEngine;

public class Cloud_Personal : MonoBehaviour
{
    public Transform Player;
    private Transform ownTr;
    public float speed;
    public float Max_Speed;
    public float Min_Speed;
    void Awake()
    {
        ownTr = transform;
        InvokeRepeating("UpdateObj",0f,0.5f);
    }
	void Start ()
    {


        Player = GameObject.Find("Player").transform;
        speed = Random.Range(Min_Speed,Max_Speed);

    }
	
	
	void Update ()
    {

        // The step is not scaled by deltaTime, so the speed is per frame.
        ownTr.Translate(Vector3.left * speed);


    
    }

    void UpdateObj()
    {
        if(Vector3.Distance(Player.position, ownTr.position) > 20)
        {
            speed = Random.Range(Min_Speed,Max_Speed);
            gameObject.SetActive(false);
        }
    }
}
