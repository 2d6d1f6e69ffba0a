/*
 * An extension method that logs the query and builds a new NodePath per call, so each search
 * starts with fresh state.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using GJPath;




public static class NodePathStatic
{
	public static List<GameObject> FindPath(this List<Node> nodes, GameObject from, GameObject to, out float path_len)
	{
		Debug.Log("FindPath from " + from + " to " + to + ", list: " + GJStatic.Merge(nodes, ", ", true));
		NodePath path = new NodePath(nodes);
		return path.FindPath(from, to, out path_len);
	}


}
