using UnityEngine;

public class movement_animation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate (Input.GetAxis("Vertical") * Time.deltaTime * 50, 0, 0);
		transform.Rotate (0, Input.GetAxis("Horizontal") * 20 * Time.deltaTime, 0);
		
		if (Input.GetAxis("Vertical") > 0)
		{
			animation.Play();
		}
		else
		{
			animation.Stop();
		}
	}
}
