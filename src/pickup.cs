using UnityEngine;

public class pickup : MonoBehaviour {

	public GameObject remains;
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("player"))
		{
			Instantiate (remains, transform.position, transform.rotation);
			Destroy (gameObject);
		}
	}
}
