/*
 * Each frame, shows or hides a TextMesh according to activated, copying display_text while shown.
 * It also latches pressed when the object is clicked.
 */
using UnityEngine;

public class hud_text_object : MonoBehaviour {
	public TextMesh text_object;
	public string display_text = "";
	public bool activated = true;
	/// <summary>
	/// Set to true on a Fire1 press over the collider; this class never sets it back.
	/// </summary>
	public bool pressed;

	// Use this for initialization
	void Start ()
	{
		text_object.text = display_text;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (activated == true)
		{
			text_object.text = display_text;
			renderer.enabled = true;
		}
		else
		{
			text_object.text = "";
			renderer.enabled = false;
		}
	}
	
	void OnMouseOver()
	{
		if (Input.GetButtonDown("Fire1"))
		{
			pressed = true;
		}
	}
}
