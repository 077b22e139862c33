/*
 * Alternates textures on two materials every Delay seconds: mon[0] switches between monType 0 and
 * 1, and mon[1] switches between monType 2 and 3.
 */
using UnityEngine;
using System.Collections;

public class Monster : MonoBehaviour
{

	public Material[] mon;
	public Texture[] monType;
	public float Delay;

	
	void Start ()
    {
        StartCoroutine(RunAnimation());
	}
	
	
	void Update ()
    {

	}

   /// <summary>
   /// i toggles between 0 and 1, so each pass shows the other frame; the loop lasts as long as the
   /// coroutine runs.
   /// </summary>
   IEnumerator RunAnimation()
   {
       int i = 0;


       while(true)
       {
           if(i == 0)
           {
               mon[0].mainTexture = monType[0];
               mon[1].mainTexture = monType[2];
               i = 1;
			
           }else if(i == 1)
           {
               mon[0].mainTexture = monType[1];
               mon[1].mainTexture = monType[3];
               i = 0;

           }
           yield return new WaitForSeconds(Delay);
       }
   }
}
