using UnityEngine;

public class segment_destruct : MonoBehaviour {

	public GameObject parent;

	// Update is called once per frame
	void Update () {
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("player"))
		{
			Destroy(parent);
		}
	}
}
