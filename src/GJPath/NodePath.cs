/*
 * Builds a weighted graph from scene Node objects and finds the lowest-weight route between two of
 * them by exhaustive depth-first search. The constructor wraps each Node and each linked object in
 * a Point. FindPath seeds the search state, and DoPathStep recurses, keeping the best route in
 * _path and _total_len.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LinqTools;



namespace GJPath
{
	public class NodePath
	{
		private struct Connection
		{
			public Point? p;
			public float weight;
		}

		/// <summary>
		/// A struct, but connections is a list reference, so copies returned by FindPoint still
		/// append to the same shared list.
		/// </summary>
		private struct Point {
			public GameObject o;

			public List<Connection> connections;

		}

		private GameObject _from;
		private GameObject _to;

		private float _cur_len;

		List<Point> _nodes = new List<Point>();
		/// <summary>
		/// Starting best length: only routes weighing under 10000 ever get recorded.
		/// </summary>
		private float _total_len = 10000;



		private List<Point> _path = new List<Point>();

		private List<Point> _cur_path = new List<Point>();
		private HashSet<Point> _cur_path_hs = new HashSet<Point>();


		public NodePath(List<Node> nodes)
		{
			//create points

			foreach (var n in nodes)
			{
				var p = new Point {
					o = n.gameObject,
					connections = new List<Connection>()
				};

				_nodes.Add(p);
			}

			//create links

			foreach (var n in nodes)
			{
				var point = FindPoint(n.gameObject);

				for (int i = 0; i < n.connected.Count; i++)
				{
					var connected = n.connected[i];
					var weight = n.weights[i];

					// Zero weight means use the 2D distance, e.g. (0,0) to (3,4) gives 5.
					if (weight == 0)
					{
						if (!point.HasValue)
							Debug.LogError("Point not found for node: " + n.name);

						weight = ((Vector2)point.Value.o.transform.position - (Vector2)connected.transform.position).magnitude;
					}

					// Objects without a Node get their own Point plus a back-link, so those edges
					// run both ways.
					if (connected.GetComponent<Node>() == null)
					{
						var cp = FindPoint(connected);

						if (!cp.HasValue)
						{
							_nodes.Add(new Point {
								o = connected,
								connections = new List<Connection>()
							});
							cp = FindPoint(connected);
						}

						if (cp.HasValue)
							cp.Value.connections.Add(new Connection { weight = weight, p = point });
					}

					var next_point = FindPoint(connected);

					if (!next_point.HasValue)
					{
						Debug.Log("ERROR, point not found: " + connected);
						continue;
					}

					point.Value.connections.Add(new Connection { weight = weight, p = next_point });
				}
			}
		}

		/// <summary>
		/// Linear search that returns the first Point whose object is go, or null if there is none.
		/// </summary>
		private Point? FindPoint(GameObject go)
		{
			Point? p = null;

			foreach (var pp in _nodes)
			{
				if (go == pp.o)
				{
					p = pp;
					break;
				}
			}

			return p;
		}


		private void DoPathStep(Point p)
		{
			if (p.o == _to)
			{
				// Only a strictly shorter route replaces the best one found so far.
				if (_cur_len < _total_len)
				{
					_total_len = _cur_len;
					_path = _cur_path.ToList<Point>();
				}

				return;
			}

			for (int i = 0; i < p.connections.Count; i++)
			{
				var con = p.connections[i];

				if (!con.p.HasValue)
				{
					Debug.LogError("Point is null: " + con);
					continue;
				}

				// Skipping points already on the current route keeps every route free of cycles.
				if (_cur_path.Contains(con.p.Value))
					continue;

				_cur_len += con.weight;
				_cur_path.Add(con.p.Value);
				_cur_path_hs.Add(con.p.Value);

				DoPathStep(con.p.Value);

				_cur_path.Remove(con.p.Value);
				_cur_path.Remove(con.p.Value);
				_cur_len -= con.weight;
			}
		}

		public List<GameObject> FindPath(GameObject from, GameObject to, out float path_len)
		{
			_from = from;
			_to = to;

			List<GameObject> res = new List<GameObject>();

			var point = FindPoint(from);

			_cur_path.Clear();
			_cur_path_hs.Clear();
			_cur_len = 0;

			if (!point.HasValue)
			{
				Debug.LogWarning("Path not found from " + from);
				path_len = 0;
				return res;
			}

			// The start is never added to _cur_path, so the result begins after from and ends at
			// to.
			DoPathStep(point.Value);

			for(int i=0; i<_path.Count; i++)
				res.Add(_path[i].o);

			path_len = _total_len;

			return res;
		}

	}
}
