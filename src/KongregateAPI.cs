/*
 * Connects to the game portal's page-side API and keeps that connection across scene loads. Awake
 * asks the page to start the API, which replies by sending the player's info to
 * OnKongregateAPILoaded. Update keeps kongregateAPI_controller.api_active set, so the controller
 * spawns no second copy.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class KongregateAPI : MonoBehaviour {
	
	
	static public string username = "Guest";
	
	public bool debugmode = true; // set to true to enable debug labels

	public bool isKongregate; // is true if the game was loaded via the API or false when this game is run locally

	public int userId; // stores the current player's user ID

	public string gameAuthToken = ""; // stores the current player's auth token

	public string stat = "stat";

	public int statValue;

	// Called by the Kongregate API once it has loaded
	public void OnKongregateAPILoaded(System.Object userInfoString) {
		isKongregate = true;
		Debug.Log("ON KONG");
		// Expects userId|username|token; int.Parse throws if the first field is not a number, and
		// fewer than three fields throws an index error.
		string[] userInfoParams = ((string)userInfoString).Split("|"[0]);
		
		userId = int.Parse(userInfoParams[0]);
		username = userInfoParams[1];
		gameAuthToken = userInfoParams[2];
	}
	
	/* Below is the graphical portion and interaction of this demo */

	// Called by Unity GUI engine
	public void OnGUI() {
		if (debugmode) {
			if (isKongregate == true) {
				GUILayout.Label("Connected!");
				GUILayout.Label( "UserID: " + userId );
				GUILayout.Label( "UserName: " + username );
				GUILayout.Label( "gameAuthToken: " + gameAuthToken );
			} else {
				GUILayout.Label("Not Connected");
			}
			
			GUILayout.BeginHorizontal();
			stat = GUILayout.TextField(stat,GUILayout.Width(100));
			if (GUILayout.Button("-")) {
				// Clamps at 0 so the debug stat never goes negative.
				statValue = Mathf.Max(0, statValue-1);
			}
			GUILayout.Label(statValue.ToString());
			if (GUILayout.Button("+")) {
				statValue++;
			}
			if (GUILayout.Button("sumbit stat!")) {
				// Submit to Kongregate API
				Application.ExternalCall("kongregate.stats.submit",stat, statValue);
			}
			GUILayout.EndHorizontal();
		}
	}
	
	
	
	
	/// <summary>
	/// The page calls back by object name, so the reply only arrives when this instance is named
	/// KongregateAPI(Clone), as a copy made by Instantiate from a prefab of that name is.
	/// </summary>
	public void Awake() {
		DontDestroyOnLoad (this); // ensures this object isn't destroyed on level load

		// Calls the JavaScript function that loads the Kong Unity API
		Application.ExternalEval(
			"if(typeof(kongregateUnitySupport) != 'undefined'){" +
				" kongregateUnitySupport.initAPI('KongregateAPI(Clone)', 'OnKongregateAPILoaded');" +
			"}"
		);
	}

	public void Update () {
		kongregateAPI_controller.api_active = true;
	}

	public IEnumerator Main () {
		yield return new WaitForSeconds(0.1f);
	}
}
