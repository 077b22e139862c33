/*
 * Finishes a round. It saves the totals, best score and play count to PlayerPrefs and stops the
 * timer and player. It then unlocks the fixed and score-based achievements, posts three
 * leaderboards, fills the result labels and plays the result tween. Character.StartAni calls it
 * after the fall animation.
 */
using UnityEngine;


public class EndGame : MonoBehaviour
{
   public UnlockChar unlock;
   public Score ScoreRecall;
   public Timmer Tim;
   public TimberAchievement ach;
   public string[] achievement_1;
   public string[] achievement_2;
   public GameObject Tween;
   public Character Player;
   public string[] SpecialAchievement;
   public int[] SpecialLength;
   public AudioSource BGM;
   public Button but;
   public UILabel[] label;
   void Start ()
   {
       unlock = GetComponent<UnlockChar>();
   }
	
   public void Ending()
   {
       
       BGM.Stop();
	
       // When either the total or the round key is missing, all three counters start again from 0.
       if(!PlayerPrefs.HasKey("TotalScore")|| !PlayerPrefs.HasKey("Round"))
       {
           PlayerPrefs.SetInt("TotalScore",0);
           PlayerPrefs.SetInt("Round",0);
           PlayerPrefs.SetInt("Best",0);
       }
		
       PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore")+ScoreRecall.score);
       PlayerPrefs.SetInt("Round",PlayerPrefs.GetInt("Round")+1);
		
		
       unlock.CheckAll(ScoreRecall.score);
		
       if(ScoreRecall.score > PlayerPrefs.GetInt("Best"))
       {
           PlayerPrefs.SetInt("Best", ScoreRecall.score);
       }
		
		// 업적 해금 부분.
		
       Tim.Play = false;
       Player.Play = false;
		
		
       for(int i = 0;i < achievement_1.Length; i++)
       {
           ach.UnlockAchievement(achievement_1[i],1);
       }
		
       for(int i = 0;i < achievement_2.Length; i++)
       {
           ach.UnlockAchievement(achievement_2[i],2);
       }
		
       // Board 1 gets this round's score, board 2 the running total and board 3 this run's best
       // combo.
       ach.PostingLeaderBoard(ScoreRecall.score,1);
       ach.PostingLeaderBoard(PlayerPrefs.GetInt("TotalScore"),2);
       ach.PostingLeaderBoard(PlayerPrefs.GetInt("MC"),3);
		
		
		// --스페셜 업적 검사---
		
       for(int i = 1; i < SpecialLength.Length;i++)
       {
           // SpecialLength holds group boundaries and each entry reads "name,target". With
           // {0,3,5,6}, entries 0–2 unlock at score >= target, 3–4 at score == target, and 5 at
           // TotalScore == target; a non-numeric target makes int.Parse throw.
           for(int j = SpecialLength[i-1]; j < SpecialLength[i];j++)
           {
               string[] arr = SpecialAchievement[j].Split(',');
				
               // 해당 목표치에 달성시 업적.
               if(i == 1 && ScoreRecall.score >= int.Parse(arr[1]))
               {
                   SpecialAchievement_Once(arr[0]);
               }
				
               if(i == 2 && ScoreRecall.score == int.Parse(arr[1]))
               {
                   SpecialAchievement_Once(arr[0]);
               }
				
               if(i == 3 && PlayerPrefs.GetInt("TotalScore") == int.Parse(arr[1]))
               {
                   SpecialAchievement_Once(arr[0]);
               }
               
           }
       }
			
		
	




       Resources.UnloadUnusedAssets();
       System.GC.Collect();
	
       // Labels in order: best score, stored best combo, this score and this run's combo.
       label[0].text = (PlayerPrefs.GetInt("Best")).ToString();
       label[1].text = (PlayerPrefs.GetInt("MMC")).ToString();
       label[2].text = ScoreRecall.score.ToString();
       label[3].text = (PlayerPrefs.GetInt("MC")).ToString();

       Tween.gameObject.SetActive(true);
       Tween.GetComponent<UIPlayTween>().playDirection = AnimationOrTween.Direction.Forward;
       Tween.GetComponent<UIPlayTween>().Play(true);
		
		// 종단 광고 등장.
		
       int ran = Random.Range(0,100);
       if(!PlayerPrefs.HasKey("RemoveAd") && ran < 10)
       {
			but.chat();
       }
   }
	
   public void SpecialAchievement_Once(string name)
   {
       ach.UnlockAchievement(name,1);
   }
   public void SpecialAchievement_Multiply(string name)
   {
       ach.UnlockAchievement(name,2);
		
   }
}
