/*
 * A small working replacement of the iTween plugin's path component, not the plugin: a named list
 * of nodes that GetPath finds by name.
 */
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	static readonly List<iTweenPath> paths = new List<iTweenPath>();

	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	void Awake() => paths.Add(this);

	public static Vector3[] GetPath(string requestedName)
	{
		paths.RemoveAll(p => !p);
		return paths.FindLast(p => p.pathName == requestedName)?.nodes.ToArray();
	}
}
