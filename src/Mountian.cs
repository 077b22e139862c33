/*
 * Recycles background segments. Every 0.1 s, any segment whose right edge (x plus Distance) is
 * behind the player is moved one Distance past a reference segment. MoveLength stores the moved
 * index plus one, so the next segment follows the last one moved. When 0 or after wrapping, the
 * last array element is the reference. Reset lays the segments out again from StartX.
 */
using UnityEngine;

public class Mountian : MonoBehaviour
{

    public Transform Player;
    public float Distance;
    private float number;
    public GameObject[] Mount;
    private Transform[] Mount_Transform;
    private float StartX = 0;
    public int MoveLength = 0;


	void Start ()
    {
        StartX = Mount[0].transform.position.x;

        InvokeRepeating("Check",0f,0.1f);


        Mount_Transform = new Transform[Mount.Length];

        Player = GameObject.Find("Player").transform;

        for(int i = 0;i < Mount.Length; i++)
        {
            Mount_Transform[i] = Mount[i].transform;
        }
    }
	
	
	void Update ()
    {
        
	}

	void Check()
    {

        
        for(int i = 0;i < Mount.Length;i++)
        {
            
            // Example: segments at 0, 10, 20 with Distance 10. Segment 0 goes to 30 (MoveLength
            // 1), segment 1 to 40, and segment 2 to 50, which sets MoveLength back to 0. Segment 0
            // then follows index 2 to 60.
            if(MoveLength == 0)
            {
                if(Mount_Transform[i].position.x+Distance < Player.position.x)
                {
                    
                    number = Distance+Mount_Transform[Mount.Length-1].position.x;
                    Mount_Transform[i].position = new Vector3(number,Mount_Transform[Mount.Length-1].position.y,Mount_Transform[Mount.Length-1].position.z);
                    MoveLength = i+1;

                }
            }else
            {
                if(Mount_Transform[i].position.x+Distance < Player.position.x)
                {
                    
                    number = Distance+Mount_Transform[MoveLength-1].position.x;
                    Mount_Transform[i].position = new Vector3(number,Mount_Transform[MoveLength-1].position.y,Mount_Transform[MoveLength-1].position.z);
                    MoveLength = i+1;
                    
                }
            }


        }

        if(MoveLength == Mount.Length)
        {
            MoveLength = 0;
        }
        
	}


    public void Reset()
    {

        for(int i = 0;i < Mount.Length;i++)
        {
            // Segments return to StartX + Distance × index, so the array order must match their
            // left-to-right layout.
            Mount_Transform[i].position = new Vector3(StartX+(Distance * i),Mount_Transform[i].position.y,Mount_Transform[i].position.z);
        }
        MoveLength = 0;
    }
}
