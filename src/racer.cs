/*
 * Moves a CharacterController much like the movement component, but applies vertical speed along
 * gravity_vector. That vector is chosen by the static state string, so one value switches the fall
 * direction for every racer.
 */
using UnityEngine;

public class racer : MonoBehaviour {

	private float speed_modifier = 1f;
	public float speed_jump = 5;
	public float speed_forward = 6;
	public float speed_rotate = 60;
	public float speed_sideways = 20;
	public float air_modifier = 0.2f;
	public float gravity = 10;
	
	private float vertical_speed;
	
	public bool rotate = true;
	
	public Vector3 gravity_vector = new Vector3 (0, -1, 0);
	
	public float push_power = 25;
	
	/// <summary>
	/// Shared by all racer instances. grav_right and grav_normal are the values handled; any other
	/// value leaves gravity_vector as it is.
	/// </summary>
	static public string state = "grav_normal";

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update()
	{
		CharacterController controller = GetComponent(typeof(CharacterController)) as CharacterController;
	
		transform.Rotate (0, Input.GetAxis("Horizontal") * speed_rotate * Time.deltaTime, 0);
		
		float speed_forward_modifier = speed_forward * Input.GetAxis("Vertical");
		
		Vector3 movement = transform.forward * speed_forward_modifier;
			
		if (controller.isGrounded)
		{
			vertical_speed = 0;
			speed_modifier = 1f;
			
			if (Input.GetButtonDown("Jump"))
			{
				vertical_speed = speed_jump; 
			}
		}
		else
		{
			speed_modifier = air_modifier;
		}
		
		vertical_speed = vertical_speed - gravity * Time.deltaTime;
		
		// Subtracts gravity_vector times vertical_speed. With (0,-1,0), a jump speed of 5 becomes
		// +5 on y; with (0,-1,-1), a fall speed of -2 gives (0,-2,-2).
		movement = movement - (gravity_vector * vertical_speed);
		
		controller.Move(movement * Time.deltaTime);
		
		// The vector is chosen after Move, so a change of state takes effect on the next frame.
		if (state == "grav_right")
		{
			gravity_vector = new Vector3 (0, -1, -1);
		}
		else if (state == "grav_normal")
		{
			gravity_vector = new Vector3 (0, -1, 0);
		}
	}
	
	//Pushing stuff around
	void OnControllerColliderHit(ControllerColliderHit hit)
	{
		Rigidbody body = hit.collider.attachedRigidbody;

		if (body == null || body.isKinematic)
		{
			return;
		}

		if (hit.moveDirection.y < -0.3f)
		{
			return;
		}

		body.velocity = new Vector3 (hit.moveDirection.x, 0, hit.moveDirection.z) * push_power;
	}
}
