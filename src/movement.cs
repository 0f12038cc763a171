/*
 * Drives a CharacterController each frame from the input axes: Horizontal turns or strafes,
 * Vertical moves forward and back, and Jump works only when grounded. Gravity is applied by hand,
 * forward speed keeps rising, and loose rigidbodies the controller walks into get shoved.
 */
using UnityEngine;

public class movement : MonoBehaviour {
	
	private float speed_modifier = 1f;
	public float speed_jump = 5;
	public float speed_forward = 6;
	public float speed_rotate = 60;
	public float speed_sideways = 20;
	public float air_modifier = 0.2f;
	public float gravity = 10;
	
	private float vertical_speed;
	
	public bool rotate = true;
	
	public float push_power = 2;

	// Use this for initialization
	void Start () 
	{
		if (rotate == true)
		{
			// In turning mode strafing speed is zeroed, so Horizontal only rotates.
			speed_sideways = 0;
		}
	}
	
	// Update is called once per frame
	void Update()
	{
		CharacterController controller = GetComponent(typeof(CharacterController)) as CharacterController;
		
		//Turning
		if (rotate == true)
		{
			transform.Rotate (0, Input.GetAxis("Horizontal") * speed_rotate * Time.deltaTime, 0);
		}
		
		//Forward Movement
		float speed_forward_modifier = speed_forward * Input.GetAxis("Vertical");
		
		Vector3 speed = transform.forward * speed_forward_modifier;
			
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
		
		// Gravity applies even when grounded, so each Move presses into the floor and isGrounded
		// stays true on the next frame.
		vertical_speed = vertical_speed - gravity * Time.deltaTime;
			
		speed.y = vertical_speed;		
			
		controller.Move(new Vector3 (Input.GetAxis("Horizontal") * speed_sideways * speed_modifier * Time.deltaTime, 0, 0) + speed * Time.deltaTime);
		
		// Forward speed grows by 3 units per second, so after 10 s it has gone from 6 to 36.
		speed_forward += 3 * Time.deltaTime;
	}
	
	//Pushing stuff around
	void OnControllerColliderHit(ControllerColliderHit hit)
	{
		Rigidbody body = hit.collider.attachedRigidbody;

		if (body == null || body.isKinematic)
		{
			return;
		}

		// A hit made while moving steeply downward, such as landing on top of a body, pushes
		// nothing.
		if (hit.moveDirection.y < -0.3f)
		{
			return;
		}

		body.velocity = new Vector3 (hit.moveDirection.x, 0, hit.moveDirection.z) * push_power;
	}
}
