using UnityEngine;

/// <summary>
/// Round timer: while Play, the time left drains each frame; at zero the round ends.
/// </summary>
public class Timmer : MonoBehaviour
{
	public bool Play = false;
	public float MaxTime;
	public float TimeLeft;
	public float StartSpeed;
	public float Speed;
	public float LevelSpeed;
	public float StepTime;
	public EndGame end;

	void Start ()
	{
		Reset();
	}

	void Update ()
	{
		if(Play)
		{
			TimeLeft -= Speed * Time.deltaTime;
			if(TimeLeft <= 0)
			{
				TimeLeft = 0;
				Play = false;
				end.Ending();
			}
		}
	}

	/// <summary>
	/// Gives back one step's worth, never above MaxTime.
	/// </summary>
	public void AddTime()
	{
		TimeLeft += StepTime;
		if(TimeLeft > MaxTime)
		{
			TimeLeft = MaxTime;
		}
	}

	public void Levelup()
	{
		Speed += LevelSpeed;
	}

	public void Reset()
	{
		TimeLeft = MaxTime;
		Speed = StartSpeed;
	}
}
