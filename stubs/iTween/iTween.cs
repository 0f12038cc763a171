/*
 * A small working replacement of the iTween plugin, not the plugin: only what path_test calls.
 * MoveTo adds a tween to the object that moves it along the path's nodes at an even speed over "time"
 * seconds, starting again at the first node when it loops, and, with "orienttopath", faces the point
 * "lookahead" (a fraction of the path) ahead.
 */
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }
	public enum LoopType { loop }

	Vector3[] path;
	float time;
	bool orient_to_path;
	float look_ahead;
	float elapsed;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.path = (Vector3[])args["path"];
		tween.time = Convert.ToSingle(args["time"]);
		tween.orient_to_path = args["orienttopath"] is true;
		tween.look_ahead = args.ContainsKey("lookahead") ? Convert.ToSingle(args["lookahead"]) : 0;
		tween.place(0);
	}

	void Update()
	{
		elapsed = (elapsed + Time.deltaTime) % time;
		place(elapsed / time);
	}

	void place(float fraction)
	{
		transform.position = point(fraction);
		if (orient_to_path)
		{
			transform.LookAt(point(Math.Min(fraction + look_ahead, 1)));
		}
	}

	// The point a fraction of the way along the path's length.
	Vector3 point(float fraction)
	{
		float length = 0;
		for (int i = 1; i < path.Length; i++)
		{
			length += Vector3.Distance(path[i - 1], path[i]);
		}
		float left = fraction * length;
		for (int i = 1; i < path.Length; i++)
		{
			float part = Vector3.Distance(path[i - 1], path[i]);
			if (left <= part && part > 0)
			{
				return path[i - 1] + (path[i] - path[i - 1]) * (left / part);
			}
			left -= part;
		}
		return path[path.Length - 1];
	}
}
