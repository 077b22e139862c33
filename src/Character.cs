/*
 * Turns screen touches into left or right steps, moves the player one step forward and checks each
 * step against the hazard at the head of MainGameSystem's Directions list. Update stores each new
 * touch in the Directions buffer: 1 for the left half of the screen and 2 for the right half.
 * While Clickable, Update takes the oldest entry and clicks A_Button or B_Buttton through
 * TestButton. button_function then records the step's target, the chosen side and the combo, and
 * Update slides the player to the target. A wrong side starts the StartAni fall, which calls
 * EndGame.Ending. The current run's best combo is kept in PlayerPrefs "MC", and Reset copies it
 * into "MMC" when it is higher.
 */
using UnityEngine;
using System.Collections;

public class Character : MonoBehaviour
{
    public static Character instance ;
    public bool Cam_States;
    public bool Play = false;
	public bool button = false;
	/// <summary>
	/// Queue of pending taps, filled from index 0; 0 marks a free slot, 1 a left tap and 2 a right
	/// tap.
	/// </summary>
	public int[] Directions;
	public int Direction = 0;
    public float Distance;
	public string GameDirection;
	public float speed;
	public int X_Position;
	public GameObject A_Button;
	public GameObject B_Buttton;
	public UILabel Cambo;
	public Timmer Tim;
	public MainGameSystem GameSystem;
	public CameraFollow Cam;
	public EndGame end;
    public Background_Movement Mount;
    public Background_Movement Ground;

    public Button TestButton;



	public AudioSource Blue;
	public AudioSource Red;
	public AudioSource GameOver;

	private int MaxCombo;
	private Transform own;
	private bool Clickable = true;
	private bool control;
	private float StartPoint = -2f;	
	private float lt = 0;
	private int CamboNumber = 0;
	private float lastTime = 0;
	private bool TweenPlay = false;
	/// <summary>
	/// Half the screen width in pixels; a touch with x below this counts as left.
	/// </summary>
	private float MiddleLine;
	private Vector3 position;
	private int i;
	public int Damge;
	private TweenPosition Com;
	private Cambo ComS;

	
	Vector3 lPosition;
	
	void Awake()
	{
		instance = this;
		Com = Cambo.GetComponent<TweenPosition>();
		ComS = Cambo.GetComponent<Cambo>();
	}
	
	void Start ()
	{
		// Creates the lifetime best-combo key so that Reset's comparison has a stored value to
		// read.
		if (!PlayerPrefs.HasKey("MMC"))
		{
			PlayerPrefs.SetInt("MMC",0);
		}
		
		// Each session's run combo starts from zero.
		PlayerPrefs.SetInt("MC",0);
		own = transform;
		MiddleLine =  Screen.width/2f;
		GameDirection = GameSystem.Game_Direction;
		position = own.position;
		MaxCombo = 0;
	
	}

	void Update ()
	{
		if (Play)
		{

			for(i = 0; i < Input.touchCount;i++)
			{




				if(Input.GetTouch(i).phase == TouchPhase.Began)
				{
				
					lt = Time.time;
				
					// Writes the tap into the first free slot and then ends the search by setting
					// a to Length, so each touch fills at most one slot; when the buffer is full
					// the tap is dropped.
					if(Input.GetTouch(i).position.x < MiddleLine)
					{
						for(int a = 0;a<Directions.Length;a++)
						{
							if(Directions[a] == 0)
							{
								Directions[a] = 1;
								a = Directions.Length;
							}
						}
					}else
					{
						for(int a = 0;a<Directions.Length;a++)
						{
							if(Directions[a] == 0)
							{

								Directions[a] = 2;
								a = Directions.Length;
							
							}
						}
					
					}
				}
			
			}
	
			// Clickable is false between a wrong landing and the end of the fall, so queued taps
			// wait and are not consumed.
			if(Directions[0] != 0 && Directions.Length > 0 && Clickable)
			{
				if(Directions[0] == 1)
				{

					GetComponent<ChangeCharacter>().CharAnimation();

					TestButton.ClickEvent(A_Button);
				}
				else
				{
					GetComponent<ChangeCharacter>().CharAnimation();

					TestButton.ClickEvent(B_Buttton);
				}
			
			
				// Shifts the queue left by one and clears the last slot.
				for(int i = 0;i < Directions.Length - 1;i++)
				{
					Directions[i] = Directions[i+1];
				}
				Directions[Directions.Length - 1] = 0;
			}

		}

		// control is set by Left or Right and cleared on arrival, so the player moves only between
		// a press and the landing at StartPoint.
		if(control && GameDirection == "Right")
		{
			own.Translate(Vector3.right * Distance * Time.deltaTime * speed);

			if(Cam_States)
			{
				Cam.RenewCameraPosition();
			}
			// Overshooting past the target is clamped back to StartPoint, and lastTime marks the
			// landing that the next press's combo window is measured from.
			if(own.position.x >= StartPoint)
			{

				own.position = new Vector3(StartPoint, own.position.y, own.position.z);
				Cam.RenewCameraPosition();
				lastTime = Time.time;

				Clickable = true;
				// Direction and Damge were both set by the last button_function call, so a
				// mismatch here means the chosen side met the hazard, and the fall starts.
				if(Direction != Damge)
				{
					Clickable = false;
					StartCoroutine(StartAni(0.2f,-0.4f,false));	
				}

				
				control = false;
			}
		}
	}
	/// <summary>
	/// Receives 1 for left and 2 for right, moves the target one Distance ahead and reads the
	/// current hazard from GameSystem.Directions[0] before the queue advances in NextStep.
	/// </summary>
	public void button_function(int i)
	{
		StartPoint += Distance;
		Damge = GameSystem.Directions[0];

		if(!Tim.Play)
		{
			Tim.Play = true;
		}
		
		if(i == 1)		// 왼쪽버튼에 부여된 번호.
		{
			Left();
		}
		if(i == 2) // 오른쪽에 부여된 번호
		{
			Right();
			
		}



		Mount.Move();
		Ground.Move();
		
		
		if(Direction == Damge)
		{
			// A combo counts only when the press comes less than 0.15 s after the previous
			// landing; a slower correct press resets the count to 0.
			if(Time.time - lastTime < 0.15f)
			{

				CamboNumber++;

				if(PlayerPrefs.GetInt("MC") < CamboNumber)
				{
					PlayerPrefs.SetInt("MC",CamboNumber);
				}


				ComS.StartAni();

				Cambo.alpha = 1;
				Cambo.text = "Combo "+CamboNumber.ToString();

				if(!TweenPlay)
				{
					Com.enabled = true;
					Com.Play();
				}
				TweenPlay = true;


			}else
			{
				TweenPlay = false;
				CamboNumber = 0;
			}
	
			if(Damge == 1)
			{
				Blue.Play();
			}
			if(Damge == 2)
			{
				Red.Play();
			}
		
		}else
		{
			// A wrong side stops input at once, and Update starts the fall when the player lands.
			Play = false;

			
		}

		if(!Cam_States)
		{
			Cam.RenewCameraPosition();
		}

		#region 하트모드 조건
		// For example, combos 42, 43, 92 and 93 ask NextStep for the alternating mode, which
		// places the next hazard opposite the last one queued.
		if(CamboNumber % 50 == 42 || CamboNumber % 50 == 43)		// 50 콤보에 한번 typeTwo
		{
			GameSystem.NextStep(true);
		}
		else
		{
			GameSystem.NextStep(false);
		}
		#endregion

	}
	void Left()
	{
		if(GameDirection != "Left" && GameDirection != "Right")
		{
			lPosition = own.position;
			lPosition.x = X_Position*-1f;
			own.position = lPosition;

		}
	
		Direction = 1;
		control = true;
	}
	void Right()
	{
		if(GameDirection != "Left" && GameDirection != "Right")
		{
			lPosition = own.position;
			lPosition.x = X_Position;
			own.position = lPosition;
		}
	
		Direction = 2;
		control = true;
	}
	/// <summary>
	/// Called from Fade while the screen is opaque; restores the starting position and full alpha,
	/// and saves "MC" into "MMC" when it beats the stored best.
	/// </summary>
	public void Reset() {

		MaxCombo = 0;
		CamboNumber = 0;
		Clickable = true;
		Direction = 0;
		StartPoint = -2f;
		renderer.material.color = new Color (renderer.material.color.r,renderer.material.color.g,renderer.material.color.b,1f);
		own.position = position;

		Cam.RenewCameraPosition();

		if(PlayerPrefs.GetInt("MC") > PlayerPrefs.GetInt("MMC"))
		{
			PlayerPrefs.SetInt("MMC",PlayerPrefs.GetInt("MC"));
		}

		PlayerPrefs.SetInt("MC",0);
	}

	/// <summary>
	/// Plays on its own every 0.1 s from the current hazard side, with a 0.1 s combo window,
	/// tracking the private MaxCombo instead of PlayerPrefs and always calling NextStep(false).
	/// </summary>
	IEnumerator Cheat()
	{
		while(true)
		{
			if(Play)
			{
				
				StartPoint += Distance;
				Damge = GameSystem.Directions[0];
				
				if(!Tim.Play)
				{
					Tim.Play = true;
				}
				
				if(GameSystem.Directions[0] == 1)		// 왼쪽버튼에 부여된 번호.
				{
					Left();
				}
				else// 오른쪽에 부여된 번호
				{
					Right();
					
				}
				
				
				
				Mount.Move();
				Ground.Move();
				
				
				if(Direction == Damge)
				{
					if(Time.time - lastTime < 0.1f)
					{
						
						CamboNumber++;
						if(MaxCombo < CamboNumber)
						{
							MaxCombo = CamboNumber;
						}
						
						
						ComS.StartAni();
						
						Cambo.alpha = 1;
						Cambo.text = "Combo "+CamboNumber.ToString();
						
						if(!TweenPlay)
						{
							Com.enabled = true;
							Com.Play();
						}
						TweenPlay = true;
						
						
					}else
					{
						TweenPlay = false;
						CamboNumber = 0;
					}
					
					if(Damge == 1)
					{
						Blue.Play();
					}
					if(Damge == 2)
					{
						Red.Play();
					}
					
				}else
				{
					Play = false;
					
				}
				
				if(!Cam_States)
				{
					Cam.RenewCameraPosition();
				}
				GameSystem.NextStep(false);
			}
			yield return new WaitForSeconds(0.1f);
		}
	}

	/// <summary>
	/// Runs 11 frames at 1/30 s (about 0.37 s). Each frame moves up 0.2 and back 1 in local space
	/// while turning -100 degrees on y, then restores the rotation and ends the game; type adds a
	/// 0.2 s delay first.
	/// </summary>
	IEnumerator StartAni(float y, float x, bool type)
	{
		Play = false;
		int control = 0;
		int x_cal = 0;
		Quaternion record = own.rotation;
		if(type)
		{
			yield return new WaitForSeconds(0.2f);
		}
		GameOver.Play();
		do
		{
			own.Translate(Vector2.up * 0.2f);
			own.Translate(Vector2.right * -1);
			own.Rotate(0,-100,0);
			yield return new WaitForSeconds(1 / 30f);
		
			x_cal++;
			if(x_cal > 10)
			{
				control = 1;
			}
		}while(control == 0);
		own.rotation = record;
		end.Ending();
	}
}
