using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// A point of the path graph: the objects it links to, each with the weight at the same index;
/// a weight of 0 means the 2D distance.
/// </summary>
public class Node : MonoBehaviour
{
	public List<GameObject> connected = new List<GameObject>();
	public List<float> weights = new List<float>();
}
