/*
 * Steers the transform directly: Horizontal turns it about Y at speed_rotate degrees per second,
 * and Vertical slides it along its local forward, with no gravity or controller-driven collision.
 */
using UnityEngine;

public class racer_physics : MonoBehaviour {
	
	private float speed_modifier = 1f;
	public float speed_jump = 5;
	public float speed_forward = 6;
	public float speed_rotate = 60;
	public float speed_sideways = 20;
	public float air_modifier = 0.2f;
	public float gravity = 10;
	
	public bool rotate = true;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.Rotate (0, Input.GetAxis("Horizontal") * speed_rotate * Time.deltaTime, 0);
		// Translate defaults to local space, so forward follows the current rotation; full stick
		// at speed 6 moves 6 units per second.
		transform.Translate (0, 0, speed_forward * Input.GetAxis("Vertical") * Time.deltaTime);
	}
}
