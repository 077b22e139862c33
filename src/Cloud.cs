/*
 * Spawns pooled clouds 18 units ahead of the player at a random height, waiting a random interval
 * between Min_Time and Max_Time between spawns. It first tries the cloud index picked in Start and
 * otherwise uses the first inactive cloud. Nowtime is refreshed only every 0.5 s by UpdateTime, so
 * spawns happen on those half-second ticks.
 */
using UnityEngine;

public class Cloud : MonoBehaviour
{
    public float Max_Time;
    public float Min_Time;
    private float RandomTime;
    private int RandomType;
    public float MinStart;
    public float MaxStart;
    private int RandomCloud;
    public GameObject[] cloud;
    public Texture[] cloud_Material;
    
    
    private float Nowtime;
    private float GenerateTime;
    public GameObject Player;
    
    void Start ()
    {
        Player = GameObject.Find("Player");

        RandomTime =  Random.Range(Min_Time,Max_Time);
        // Random.Range with int arguments excludes the max, so every index can be picked.
        RandomType = Random.Range(0,cloud_Material.Length);
        // Picked once here and never re-rolled, so the same index is tried first on every spawn.
        RandomCloud = Random.Range(0,cloud.Length);


        InvokeRepeating("UpdateTime",0,0.5f);

    }
	
	
	void Update ()
    {

        // For example, with RandomTime 2.2 the spawn happens on the first half-second tick more
        // than 2.2 s after GenerateTime.
        if(Nowtime-GenerateTime> RandomTime)
        {
            GenerateTime = Time.time;

            if(!cloud[RandomCloud].activeInHierarchy)
            {
     
                    cloud[RandomCloud].GetComponent<UITexture>().mainTexture = cloud_Material[RandomType];
                    cloud[RandomCloud].transform.position = new Vector3(Player.transform.position.x+18, Random.Range(MinStart,MaxStart),0.5f);
                    cloud[RandomCloud].SetActive(true);


            }else
            {
                // When every cloud is active, nothing spawns, but the timer and texture are still
                // re-rolled below.
                for(int i = 0;i < cloud.Length;i++)
                {
                    if(!cloud[i].activeInHierarchy)
                    {
                        cloud[i].GetComponent<UITexture>().mainTexture = cloud_Material[RandomType];
                        cloud[i].transform.position = new Vector3(Player.transform.position.x+18, Random.Range(MinStart,MaxStart),0.5f);
                        cloud[i].SetActive(true);
                        // Setting i to Length stops the loop, so only one cloud is activated per
                        // spawn.
                        i = cloud.Length;
                    }
                }
                    
            }
            
            RandomTime =  Random.Range(Min_Time,Max_Time);
            RandomType = Random.Range(0,cloud_Material.Length);
        }

    }

    void UpdateTime()
    {
        Nowtime = Time.time;
    }
}
