/*
 * Sets racer.state to grav_right when a player-tagged collider enters this trigger.
 */
using UnityEngine;

[System.Serializable]
public class gravity_changer : MonoBehaviour {
	
	public void Update () {
	}
	
	public void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("player"))
		{
		racer.state = "grav_right";
		}
	}
}
