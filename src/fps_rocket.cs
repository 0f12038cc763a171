/*
 * Flies the player: while the shared state is in_game, it moves forward, steers with the mouse,
 * speeds up, and publishes its position for track spawning. Hitting a wall ends the run and saves
 * the best time.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class fps_rocket : MonoBehaviour {
	
	public float sensitivity = 1.0f;
	public float speed_forward = 20.0f;
	public float turning_speed_mouse = 75;
	public float speed_increase = 1.0f;
	static public Vector3 player_position;
	
	
	public IEnumerator Start() {
			yield return new WaitForSeconds(0.1f);
			Screen.lockCursor = true;
		}

	public void Update () {
		// Speed grows linearly, for example 20 + 1 × 30 s = 50 units per second after half a
		// minute in game.
		if (gui.state == "in_game") {
			player_position = transform.position;
			
			//move forward
			transform.Translate(0, 0, speed_forward * Time.deltaTime);
	
			//rotate the ship horizontally with the mouse
			float angleh = (Input.GetAxis ("Mouse X")) * turning_speed_mouse * sensitivity * Time.deltaTime;
			transform.Rotate(0, angleh, 0);
		    
			//rotate the ship vertically with the mouse
			float anglev = (Input.GetAxis ("Mouse Y")) * turning_speed_mouse * sensitivity * Time.deltaTime;
			// Negated so that moving the mouse up pitches the nose up.
			transform.Rotate(-anglev, 0, 0);
		
			//increase speed
			speed_forward += speed_increase * Time.deltaTime;
		}
		else
		{
		speed_forward = 0;
		}
	}

	public void pause_game()
	{
	}
	
	
	public void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("wall"))
		{
		restart();
		}
	}
	
	public void restart()
	{
	gui.state = "level_complete";
	Screen.lockCursor = false;
	
	//this is the highscore value to check against
	if(PlayerPrefs.GetFloat("pref_highscore") > gui.timer)
	{
	}
	else
	{
	// A missing key reads as 0, so the first finished run is always saved; a tie also rewrites and
	// resubmits the score.
	PlayerPrefs.SetFloat("pref_highscore", gui.timer);
	Application.ExternalCall("kongregate.stats.submit", "highscore", gui.timer);
	}
	}
}
