using UnityEngine;

public class multiplier : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.Rotate (60 * Time.deltaTime, 60 * Time.deltaTime, 0);
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("player"))
		{
			gui.multiplier = gui.multiplier + 1;
			Destroy (gameObject);
		}
	}
}
