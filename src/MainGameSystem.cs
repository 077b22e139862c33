/*
 * Builds the track of hazards. Directions is a queue of sides, where 0 means none, 1 left and 2
 * right; its head is what Character checks against the player's step. Start and Reset pre-fill
 * Limit zeros and then call NextStep StartPool times. Each later NextStep places a pooled object
 * one Distance further on, drops the head, adds score and time, and appends the new side.
 */
using UnityEngine;
using System.Collections.Generic;



public class MainGameSystem : MonoBehaviour
{
	public bool Middle;
	public int DamageDirection;
	public float Randomize;
	public List<int> Directions;
	public int Limit;
	public int StartPool;
	private Transform Mypos;
	private Vector3 pos;
	public string Game_Direction;
	public float StartPoint;
	public float Distance;
	public Auto_Generation Pool;
	public Score score;
	public Timmer time;

	public int Step;
	public int LevelStep;
	public int monsterCreate = 1;

	public AudioSource Clear;

	void Awake()
	{

	}
	void Start ()
	{
		Mypos = transform;
		for(int i = 0; i < Limit;i++)
		{
			Directions.Add(0);
		}


		for(int i = 0; i < StartPool;i++)
		{
			NextStep(false);
		}

	}


	public int NextStep(bool boss)
	{
		
		if(!boss)
		{
			
			// The int overload gives 1–99, so values 1–49 (49 of 99) choose side 1.
			Randomize = Random.Range(1,100);
			if(Randomize < 50)
			{
				DamageDirection = 1;
			}else
			{
				DamageDirection = 2;
			}


			
			if(Middle == true)
			{
				// Scans the last Limit entries, and a side already among them becomes 0; after
				// that, a 49/99 roll forces 0 as well.
				for(int i = Directions.Count -1; i > Directions.Count - Limit-1;i--)
				{
					if(Directions[i] == DamageDirection)
					{
						DamageDirection = 0;
						break;
					}

				}

				if(Directions[Directions.Count-1] != 0)
				{
					if(DamageDirection == Directions[Directions.Count-1]+1 ||
					   DamageDirection == Directions[Directions.Count-1]-1)
					{
						DamageDirection = 0;
					}
				}

				Randomize = Random.Range(1,100);
				if(Randomize < 50)
				{
					DamageDirection = 0;
				}
				

				
			}else			//미들이 아니라는 얘기. 사이드 1,2 왔다갔다 하는 중에 처리.
			{
				if(Directions.Count > 1)
				{
					// In side mode, a change of side between the last two entries is followed by a
					// repeat of the last side, so a switch is never followed by another switch.
					if(Directions[Directions.Count-1] != Directions[Directions.Count-2])
					{
						DamageDirection = Directions[Directions.Count-1];
					}		
				}
			}
		}else //하트 모드
		{
				// Alternating mode, requested by Character at certain combo counts: the new side
				// is the opposite of the last one queued.
				if(Directions[Directions.Count-1] == 1)
				{
					DamageDirection = 2;
				}
				else
				{
					DamageDirection = 1;
				}
		}
		
	
		GameObject lpo = Pool.GetPoolObject(DamageDirection);



		
		pos = Mypos.position;

		
		// StartPoint moves forward for "Top" and "Right" and backward otherwise; horizontal modes
		// place on x and vertical modes on y.
		if(Game_Direction == "Top" || Game_Direction == "Right")
		{
			StartPoint += Distance;
		}else
		{
			StartPoint -= Distance;
		}
		
		if(Game_Direction ==  "Left" || Game_Direction == "Right")
		{
			pos.x = StartPoint;
		}
		else
		{
			pos.y = StartPoint;
		}

		if(DamageDirection == 1)
		{
			lpo.transform.position = pos;
		}
		else
		{
			// Side 2 (and 0) sits 0.4 units higher than side 1.
			lpo.transform.position = pos +  (new Vector3(0,0.4f,0));	
		}

		monsterCreate++;
		lpo.GetComponent<TrapPersonal>().number = monsterCreate;
		lpo.SetActive(true);



		
		// During the Start and Reset pre-fill, the list grows past the Limit zeros; once it holds
		// StartPool entries, each step removes the head and counts as progress. Every LevelStep
		// steps the timer levels up.
		if(Directions.Count > StartPool - 1)
		{
			
			Directions.RemoveAt(0);
			
			score.AddScore();
			time.AddTime();
			Step++;
			if(Step%LevelStep == 0)
			{
				time.Levelup();
				Clear.Play();
			}
		}
		Directions.Add(DamageDirection);
		
		





		
		return DamageDirection;
	}

	public void SetGameDirection(string direct)
	{
		Game_Direction = direct;
	}

	/// <summary>
	/// Rebuilds the queue the same way Start does; the pre-fill calls also go through the scoring
	/// branch once the list is long enough.
	/// </summary>
	public void Reset()
	{

		Step = 0;
		monsterCreate = 0;
		StartPoint = -2;
		Directions.Clear();
		for(int i = 0; i < Limit;i++)
		{
			Directions.Add(0);
		}
		for(int i = 0; i < StartPool;i++)
		{
			NextStep(false);
		}
	}


}
