/*
 * Shows a promotional 3D text label that changes its wording on mouse hover and, when clicked,
 * asks the hosting web page to open a store link in a new tab. Start decides when the label
 * appears, Update copies display_text into the TextMesh each frame, and the mouse handlers only
 * change display_text.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class iphone_button : MonoBehaviour {
	public AudioClip sound_clip;
	public TextMesh text_object;
	private string show_text_standard = "Unstoppaball DX \n now on iPhone!";
	private string show_text_mouseover = "Get it \n in the AppStore!";
	private bool button_activated;
	public bool delayed_activation;
	private bool text_activated;
	private string display_text = "";
	private bool url_loaded;
	public IEnumerator Start()
	{
        display_text = show_text_standard;
		if(delayed_activation == true)//this is about the button being active as soon as the game loads
		{
		renderer.enabled = false;
		display_text = "";
		
		// With the pref set to 1 the label waits 0.75 s before appearing; otherwise it still waits
		// at least one frame.
		if(PlayerPrefs.GetInt("pref_main_menu_load_external") == 1)
		{
		yield return new WaitForSeconds(0.75f);
		}
		else
		{
		yield return new WaitForSeconds(0.0f);
		}
		
		renderer.enabled = true;
		display_text = show_text_standard;
		text_activated = true;
		}
		else
		{
		text_activated = true;
		}
	}
	
	
	public void OnMouseOver()
	{
	// Runs every frame the button is held over the label; the url_loaded flag in load_url limits
	// this to one opened tab per 2 seconds.
	if(Input.GetButton("Fire1"))
	{
	StartCoroutine(load_url());
	}
	}
	
	public void Update()
	{
	if(text_activated == true)//this enables the text and disables it until the main menu is loaded
	{
	text_object.text = display_text;
	}
	}
	
	public void OnMouseEnter(){
	display_text = show_text_mouseover;
	}
	
	public void OnMouseExit()
	{
	display_text = show_text_standard;
	}
	public IEnumerator load_url()
	{
	if(url_loaded == true)
	{
	yield break;
	}
	
	url_loaded = true;
	Application.ExternalEval( "window.open('http://itunes.apple.com/en/app/unstoppaball-dx/idYOUR_APP_ID?mt=8','_blank')" );
	yield return new WaitForSeconds(2.0f);
	url_loaded = false;
	}
}
