/*
 * Spawns the portal API object once: after a 0.1 s wait, it instantiates api_object at this
 * position unless an existing API object has set api_active.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class kongregateAPI_controller : MonoBehaviour {
	static public bool api_active;
	public GameObject api_object;
	
	public IEnumerator Main () {
		yield return new WaitForSeconds(0.1f);
	
		if(api_active)
		{
		}
		else
		{
		Instantiate(api_object, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
		}
	}
	
	public void Update () {
		
	}
}
