using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;


// Does the engine's part: builds a scene, sends Awake as a component is added, Start before its
// first Update, then Update and LateUpdate each frame with its touches; prints each job's result.
public static class Example
{
	static List<Component> _components = new List<Component>();
	static int _started;

	static GameObject Make(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);

		if (parent != null)
			go.transform.parent = parent.transform;

		return go;
	}

	static T Add<T>(GameObject go) where T : Component, new()
	{
		T c = go.AddComponent<T>();
		_components.Add(c);
		Send(c, "Awake");
		return c;
	}

	static void Send(Component c, string message)
	{
		MethodInfo m = c.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);

		if (m != null)
			m.Invoke(c, null);
	}

	static void Frame(TouchPhase phase, float y)
	{
		Input.touches = new[] { new Touch { phase = phase, position = new Vector3(100, y) } };

		for (; _started < _components.Count; _started++)
			Send(_components[_started], "Start");

		foreach (Component c in _components)
			Send(c, "Update");

		foreach (Component c in _components)
			Send(c, "LateUpdate");
	}

	public static void Main()
	{
		// Path: A to B and C to Target by the 2D distance, the others by weights set.
		Node a = Add<Node>(Make("A", null)), b = Add<Node>(Make("B", null)), c = Add<Node>(Make("C", null));
		GameObject target = Make("Target", null);
		b.transform.localPosition = new Vector3(3, 4);
		c.transform.localPosition = new Vector3(6, 0);
		target.transform.localPosition = new Vector3(6, 4);
		a.connected.AddRange(new[] { b.gameObject, c.gameObject });
		a.weights.AddRange(new float[] { 0, 9 });
		b.connected.Add(target);
		b.weights.Add(2);
		c.connected.Add(target);
		c.weights.Add(0);
		List<Node> nodes = new List<Node> { a, b, c };
		float len;
		List<GameObject> route = nodes.FindPath(a.gameObject, target, out len);
		Console.WriteLine("Path: [" + GJStatic.Merge(route, ", ", true) + "], length " + len);
		route = nodes.FindPath(target, a.gameObject, out len);
		Console.WriteLine("Path back: [" + GJStatic.Merge(route, ", ", true) + "], length " + len);

		// Swipe: one far enough up, then one too short.
		Add<SwipeManager>(Make("Swipe", null));

		foreach (float end in new float[] { 300, 130 })
		{
			Frame(TouchPhase.Began, 100);
			Frame(TouchPhase.Ended, end);
			Console.WriteLine("Swipe: " + SwipeManager.swipe_direction + " from " + SwipeManager.first_point);
		}

		// Line and colour: a sprite under a panel.
		GameObject sprite_object = Make("Sprite", Add<UIPanel>(Make("Panel", null)).gameObject);
		UI2DSprite sprite = Add<UI2DSprite>(sprite_object);
		SpriteLine line = Add<SpriteLine>(sprite_object);
		line.Draw(new Vector3(10, 10), new Vector3(40, 50));
		line.width = 4;
		line.SetDepth(2);
		line.SetColor(new Color(1, 0, 0, 1));
		Console.WriteLine("Line: height " + sprite.height + ", width " + sprite.width + ", depth " + sprite.depth + ", colour " + sprite.color
			+ ", position " + sprite_object.transform.localPosition + ", rotation " + sprite_object.transform.rotation);
		SpriteColorControl colour = Add<SpriteColorControl>(sprite_object);
		colour.saturation = 0.5f;
		colour.brightness = 1.5f;
		Frame(TouchPhase.Stationary, 0);
		Console.WriteLine("Colour: _Saturation " + sprite.material.GetFloat("_Saturation") + ", _Brightness " + sprite.material.GetFloat("_Brightness"));

		// Grid and table: laid out at once; the first child, moved by hand, keeps its place.
		GameObject grid = Make("Grid", null), table = Make("Table", null);

		for (int i = 0; i < 3; i++)
		{
			Make("Cell", grid);
			Add<UIWidget>(Make("Row", table)).height = 30 + 10 * i;
		}

		Add<GJUIGrid>(grid).ForceInit();
		Add<GJUITable>(table).ForceInit();
		grid.transform.GetChild(0).localPosition = new Vector3(-50, 50);
		table.transform.GetChild(0).localPosition = new Vector3(-50, 50);
		Frame(TouchPhase.Stationary, 0);

		foreach (GameObject go in new[] { grid, table })
		{
			Console.Write(go.name + ":");

			for (int i = 0; i < 3; i++)
				Console.Write(" " + go.transform.GetChild(i).localPosition);

			Console.WriteLine();
		}
	}
}
