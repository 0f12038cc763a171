/*
 * Grows the track one segment at a time. Once the player is within 50 units or touches a segment's
 * trigger, that segment spawns exactly one successor at creation_point_01 and marks itself
 * activated, so it never spawns again. The successor's prefab is chosen from this segment's type
 * string and a random_type rolled once in Start. Every spawn first rolls creation_point_01 around
 * its z axis to a random multiple of 15 degrees. Segments far from the player stay dormant, so the
 * track is only built near them.
 */
using UnityEngine;

[System.Serializable]
public class creator : MonoBehaviour {
	public GameObject segment_straight;
	public GameObject segment_curved;
	public GameObject segment_fork_2x;
	public GameObject segment_fork_4x;
	public GameObject segment_curved_half;
	public Transform creation_point_01;
	public GameObject parent;
	
	public string type = "";//this specifies the type of block this block is, as well as what blocks can spawn next to it and creates them
	/// <summary>
	/// Rolled once per segment in Start as 1 to 5, because Range excludes its int upper bound, so
	/// each segment's successor kind is fixed from the start.
	/// </summary>
	public int random_type;
	/// <summary>
	/// Set after the first spawn attempt; every path that spawns checks it first, so a segment
	/// produces at most one successor.
	/// </summary>
	public bool activated;
	
	public void Start()
	{
	random_type = Random.Range(1, 6);
	}
    
	public void Update()//this makes sure that the level continues to be generated as well as making sure that the blocks are not also generated way down range and not used
	{
    // player_position is the static copy that fps_rocket updates each frame while in game; for
    // example, a segment 45 units away spawns and one 60 units away waits.
    if (Vector3.Distance(transform.position, fps_rocket.player_position) < 50)
	{
	if(activated == true)
	{
	return;
	}
	create_next_segment();   
    }
	else
	{
        
    }
	}
	
	public void OnTriggerStay(Collider other)
	{
		// Also handles touch: the trigger spawns the successor if the distance check has not
		// already done so.
		if(other.CompareTag("player"))
		{
			if(activated == false)
			{
			create_next_segment();
			}
			else
			{
			}
		}
	}
	
	public void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("player"))
		{
			if(activated == false)
			{
			create_next_segment();
			}
			else
			{
			}
		}
	}
	
	/// <summary>
	/// For straight, curve and curve_half, roll 3 gives a 2-way fork, 4 a 4-way fork and 5 a half
	/// curve. Rolls 1 and 2 give a straight or a curve, using the from_straight builders only when
	/// this segment is straight.
	/// </summary>
	public void create_next_segment()
	{
	if(activated == true)
	{
	return;
	}
	
	// A type string that matches no branch spawns nothing but still sets activated below, so that
	// segment stays inert.
	if(type == "straight")
	{
		if(random_type == 1)
		{
		create_straight_from_straight();
		}
		else if(random_type == 2)
		{
		create_curve_from_straight();
		}
		else if(random_type == 3)
		{
		create_fork_2x();
		}
		else if(random_type == 4)
		{
		create_fork_4x();
		}
		else if(random_type >= 5)
		{
		create_curved_half();
		}
	}
	else if(type == "curve")
	{
		if(random_type == 1)
		{
		create_straight_from_curve();
		}
		else if(random_type == 2)
		{
		create_curve_from_curve();
		}
		else if(random_type == 3)
		{
		create_fork_2x();
		}
		else if(random_type == 4)
		{
		create_fork_4x();
		}
		else if(random_type >= 5)
		{
		create_curved_half();
		}
	}
	else if(type == "fork_2x")
	{
		// Fork types never lead into another fork: rolls 1, 3 and 4 give a straight, so a straight
		// follows a fork three times in five.
		if(random_type == 1)
		{
		create_straight_from_curve();
		}
		else if(random_type == 2)
		{
		create_curve_from_curve();
		}
		else if(random_type == 3)
		{
		create_straight_from_curve();
		}
		else if(random_type == 4)
		{
		create_straight_from_curve();
		}
		else if(random_type >= 5)
		{
		create_curved_half();
		}
	}
	else if(type == "fork_4x")
	{
		if(random_type == 1)
		{
		create_straight_from_curve();
		}
		else if(random_type == 2)
		{
		create_curve_from_curve();
		}
		else if(random_type == 3)
		{
		create_straight_from_curve();
		}
		else if(random_type == 4)
		{
		create_straight_from_curve();
		}
		else if(random_type >= 5)
		{
		create_curved_half();
		}
	}
	else if(type == "curve_half")
	{
		if(random_type == 1)
		{
		create_straight_from_curve();
		}
		else if(random_type == 2)
		{
		create_curve_from_curve();
		}
		else if(random_type == 3)
		{
		create_fork_2x();
		}
		else if(random_type == 4)
		{
		create_fork_4x();
		}
		else if(random_type >= 5)
		{
		create_curved_half();
		}
	}
	
	
	activated = true;
	}
	
	public void create_fork_4x()
	{
	var random_direction = random_360();
	Vector3 angles = creation_point_01.transform.eulerAngles;
	// Only the z angle changes, rolling the next piece around the creation point's z axis while x
	// and y keep its heading.
	angles.z = random_direction;
	creation_point_01.transform.eulerAngles = angles;
	
	Mathf.Round(creation_point_01.transform.eulerAngles.z);
	
	Instantiate(segment_fork_4x, creation_point_01.transform.position, creation_point_01.transform.rotation);
	}
	
	public void create_curved_half()
	{
	var random_direction = random_360();
	Vector3 angles = creation_point_01.transform.eulerAngles;
	angles.z = random_direction;
	creation_point_01.transform.eulerAngles = angles;
	
	Mathf.Round(creation_point_01.transform.eulerAngles.z);
		
	Instantiate(segment_curved_half, creation_point_01.transform.position, creation_point_01.transform.rotation);
	}
	
	public void create_fork_2x()
	{
	var random_direction = random_360();
	Vector3 angles = creation_point_01.transform.eulerAngles;
	angles.z = random_direction;
	creation_point_01.transform.eulerAngles = angles;
	
	Mathf.Round(creation_point_01.transform.eulerAngles.z);
		
	Instantiate(segment_fork_2x, creation_point_01.transform.position, creation_point_01.transform.rotation);
	}
	
	public void create_curve_from_curve()
	{
	//calculate x euler
	if(parent.transform.eulerAngles.x == 0 && parent.transform.eulerAngles.y ==  0)
	{
	}
	else if(parent.transform.eulerAngles.x == 0 && parent.transform.eulerAngles.y ==  180)
	{
	}
	else if(parent.transform.eulerAngles.x == 270 && parent.transform.eulerAngles.y ==  0)
	{
	}
	else if(parent.transform.eulerAngles.x == 270 && parent.transform.eulerAngles.y ==  180)
	{
	float turned_x = creation_point_01.transform.eulerAngles.x + 90;
	Vector3 x_angles = creation_point_01.transform.eulerAngles;
	x_angles.x = turned_x;
	creation_point_01.transform.eulerAngles = x_angles;
	}
	
		
	var random_direction = random_360();
	Vector3 angles = creation_point_01.transform.eulerAngles;
	angles.z = random_direction;
	creation_point_01.transform.eulerAngles = angles;
	
	Mathf.Round(creation_point_01.transform.eulerAngles.z);
		
	Instantiate(segment_curved, creation_point_01.transform.position, creation_point_01.transform.rotation);
	}
	
	public void create_curve_from_straight()
	{
	var random_direction = random_360();
	Vector3 angles = creation_point_01.transform.eulerAngles;
	angles.z = random_direction;
	creation_point_01.transform.eulerAngles = angles;
	
	Mathf.Round(creation_point_01.transform.eulerAngles.z);
		
	Instantiate(segment_curved, creation_point_01.transform.position, creation_point_01.transform.rotation);
	}
	
	public void create_straight_from_straight()
	{	
	var random_direction = random_360();
	Vector3 angles = creation_point_01.transform.eulerAngles;
	angles.z = random_direction;
	creation_point_01.transform.eulerAngles = angles;
	
	Mathf.Round(creation_point_01.transform.eulerAngles.z);
		
	Instantiate(segment_straight, creation_point_01.transform.position, creation_point_01.transform.rotation);
	}
	
	public void create_straight_from_curve()
	{
	var random_direction = random_360();
	Vector3 angles = creation_point_01.transform.eulerAngles;
	angles.z = random_direction;
	creation_point_01.transform.eulerAngles = angles;
	
	Mathf.Round(creation_point_01.transform.eulerAngles.z);
		
	Instantiate(segment_straight, creation_point_01.transform.position, creation_point_01.transform.rotation);
	}
	
	/// <summary>
	/// Snaps a roll of 0 to 359 up to the next multiple of 15 above it: 0 to 14 give 15, 15 gives
	/// 30, 37 gives 45, and 345 to 359 give 360. Each of the 24 results, from 15 to 360, covers 15
	/// input values, so all are equally likely. A result of 360 turns the same as 0.
	/// </summary>
	public int random_360()
	{
	var random_number = 0;
	random_number = Random.Range(0, 360);
	
	if(random_number < 15)
	{
	random_number = 15;
	}
	else if(random_number < 30)
	{
	random_number = 30;
	}
	else if(random_number < 45)
	{
	random_number = 45;
	}
	else if(random_number < 60)
	{
	random_number = 60;
	}
	else if(random_number < 75)
	{
	random_number = 75;
	}
	else if(random_number < 90)
	{
	random_number = 90;
	}
	else if(random_number < 105)
	{
	random_number = 105;
	}
	else if(random_number < 120)
	{
	random_number = 120;
	}
	else if(random_number < 135)
	{
	random_number = 135;
	}
	else if(random_number < 150)
	{
	random_number = 150;
	}
	else if(random_number < 165)
	{
	random_number = 165;
	}
	else if(random_number < 180)
	{
	random_number = 180;
	}
	
	else if(random_number < 195)
	{
	random_number = 195;
	}
	else if(random_number < 210)
	{
	random_number = 210;
	}
	else if(random_number < 225)
	{
	random_number = 225;
	}
	else if(random_number < 240)
	{
	random_number = 240;
	}
	else if(random_number < 255)
	{
	random_number = 255;
	}
	else if(random_number < 270)
	{
	random_number = 270;
	}
	else if(random_number < 285)
	{
	random_number = 285;
	}
	else if(random_number < 300)
	{
	random_number = 300;
	}
	else if(random_number < 315)
	{
	random_number = 315;
	}
	else if(random_number < 330)
	{
	random_number = 330;
	}
	else if(random_number < 345)
	{
	random_number = 345;
	}
	else if(random_number <= 360)
	{
	random_number = 360;
	}
	
	Mathf.Round(random_number);
	return random_number;
	}
	
	/// <summary>
	/// Returns 1 to 4 because Range excludes its int upper bound, unlike the 1 to 5 roll made in
	/// Start.
	/// </summary>
	public int random_number()
	{
	var random_number = 1;
	random_number = Random.Range(1, 5);
	return random_number;
	}
}
