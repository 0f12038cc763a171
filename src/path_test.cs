using UnityEngine;

public class path_test : MonoBehaviour 
{
	public float circle_time = 20f;
	public bool circling;
	
	public float look_ahead = 0.5f;


	// Use this for initialization
	void Start () {
		
		path();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public void path()
	{
		circling = true;
	
		iTween.MoveTo(gameObject, iTween.Hash("path",iTweenPath.GetPath("path_01"),"time",circle_time,"easetype",iTween.EaseType.linear,"looptype", iTween.LoopType.loop,"orienttopath",true, "lookahead",look_ahead));
	}
}
