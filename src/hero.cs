/// <summary>
/// Auto-running character that moves along local x at move_speed every frame. Holding Jump lifts it
/// at jump_speed while air_time is below jump_time, and it sinks at fall_speed whenever grounded is
/// false. Trigger callbacks on colliders tagged ground set and clear grounded, and landing resets
/// air_time.
/// </summary>
[System.Serializable]
public class hero : UnityEngine.MonoBehaviour
{
	public float move_speed;
	public float jump_time;
	public float jump_speed;
	public float fall_speed;
	public bool grounded;
	/// <summary>
	/// The distance value is shared by all instances and counts Update calls, not units travelled,
	/// because run adds one per frame.
	/// </summary>
	[System.NonSerialized]
	public static int distance;
	public bool recently_jumped;
	private float air_time;

	static hero()
	{
	}

	public hero()
	{
		move_speed = 5f;
		jump_time = 1f;
		jump_speed = 5f;
		fall_speed = 5f;
	}

	public virtual void Update()
	{
		run();

		if (UnityEngine.Input.GetButton("Jump") && air_time < jump_time)
		{
			jump();
		}

		if (!grounded)
		{
			grav_fall();
			// Air time only accumulates while airborne, so with jump_time 1 a held Jump lifts for
			// about one second before gravity alone acts.
			air_time += UnityEngine.Time.deltaTime;
		}
		else
		{
			air_time = 0;
		}
	}

	public virtual void run()
	{
		this.transform.Translate(move_speed * UnityEngine.Time.deltaTime, 0, 0);
		hero.distance++;
	}

	public virtual void grav_fall()
	{
		this.transform.Translate(0, -fall_speed * UnityEngine.Time.deltaTime, 0);
	}

	public virtual void jump()
	{
		this.transform.Translate(0, jump_speed * UnityEngine.Time.deltaTime, 0);
	}

	public virtual void OnTriggerEnter(UnityEngine.Collider other)
	{
		if (other.CompareTag("ground"))
		{
			grounded = true;
		}
	}

	public virtual void OnTriggerStay(UnityEngine.Collider other)
	{
		if (other.CompareTag("ground"))
		{
			grounded = true;
		}
	}

	public virtual void OnTriggerExit(UnityEngine.Collider other)
	{
		if (other.CompareTag("ground"))
		{
			grounded = false;
		}
	}

	public virtual void Main()
	{
	}
}
