/*
 * A trap that flings itself away when the player reaches it: Update watches sys.Step and
 * Player.Direction, and StartAni plays a short spin-and-drift, then restores the original rotation
 * and hides the object.
 */
using UnityEngine;
using System.Collections;

public class TrapPersonal : MonoBehaviour {
    public MainGameSystem sys;
    public Character Player;
    public float Distance;
    public float Delay;
    public int Direction;
    public int number;
    private int control = 0;
    private bool started;
    private int x_cal;
    private Quaternion record;
    private Transform Trap;
	// Use this for initialization
	void Start () {
        sys = GameObject.Find("GameSystem").GetComponent<MainGameSystem>();
        Player = GameObject.Find("Player").GetComponent<Character>();
        record = transform.rotation;
	}
    // A trap taken from the pool again, or shown again after its animation was cut off, may play
    // it anew.
    void OnEnable () {
        started = false;
    }
	
	// Update is called once per frame
	void Update () {
        // Fires when Step is one past number and the player faces this trap's Direction; one
        // coroutine runs at a time until it deactivates the object.
        if (number + 1 == sys.Step && !started)
        {
            if (Player.Direction == this.Direction)
            {
                started = true;
                StartCoroutine(StartAni());
            }
        }
	}
    IEnumerator StartAni()
    {
        yield return new WaitForSeconds(Delay);
        control = 0;
        x_cal = 0;
        Trap = this.gameObject.transform;
        do
        {
            Trap.Translate(Vector2.up * 0.2f);
            Trap.Translate(Vector2.right * 0.2f);
            Trap.Rotate(0, 100, 0);
            yield return new WaitForSeconds(1.0f / 24.0f);
            x_cal += 1;
            // x_cal reaches 6 after six frames at 24 per second, which is about a quarter second
            // of motion.
            if (x_cal > 5)
            {
                control = 1;
            }
        } while (control == 0);
        Trap.rotation = record;
        this.gameObject.SetActive(false);
    }
}
