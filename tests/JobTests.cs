/*
 * Checks, with xUnit, the Node path search, the swipe reader fed faked touches, a sprite's line
 * and colour controls under a panel, and the grid and table layouts. Each test class builds its
 * scene in field initialisers or its constructor, so each test gets fresh objects, but
 * SwipeManager's results and Input.touches are static and carry over.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;


public class PathTests
{
	GameObject target = new GameObject("Target");
	Node a, b, c;
	float len;

	static Node Make(string name, float x, float y)
	{
		Node n = new GameObject(name).AddComponent<Node>();
		n.transform.localPosition = new Vector3(x, y);
		return n;
	}

	// A (0,0) links to B (3,4) and C (6,0); both link to Target (6,4), which has no Node.
	List<Node> Graph(float a_b, float a_c, float b_t, float c_t)
	{
		// Arguments are the weights of A→B, A→C, B→Target and C→Target in that order; 0 means the
		// 2D distance.
		a = Make("A", 0, 0);
		b = Make("B", 3, 4);
		c = Make("C", 6, 0);
		target.transform.localPosition = new Vector3(6, 4);
		a.connected.AddRange(new[] { b.gameObject, c.gameObject });
		a.weights.AddRange(new[] { a_b, a_c });
		b.connected.Add(target);
		b.weights.Add(b_t);
		c.connected.Add(target);
		c.weights.Add(c_t);
		return new List<Node> { a, b, c };
	}

	[Fact]
	public void FindPath_gives_the_lightest_route_with_zero_weights_as_distance()
	{
		// A→B costs 5 by distance plus 7, A→C costs 2 plus C→Target's distance 4; the 6 wins, and
		// A, the start, is left out of the route.
		List<GameObject> route = Graph(0, 2, 7, 0).FindPath(a.gameObject, target, out len);
		Assert.Equal(new[] { c.gameObject, target }, route);
		Assert.Equal(6, len);
	}

	[Fact]
	public void Links_between_Nodes_are_one_way_while_an_object_without_a_Node_links_back()
	{
		List<Node> nodes = Graph(0, 2, 7, 0);
		// Target has no Node yet is expected to reach C by their distance of 4; nothing links to
		// A, so an empty list and 10000 are expected.
		Assert.Equal(new[] { c.gameObject }, nodes.FindPath(target, c.gameObject, out len));
		Assert.Equal(4, len);
		Assert.Empty(nodes.FindPath(target, a.gameObject, out len));
		Assert.Equal(10000, len);
	}

	[Fact]
	public void Of_two_routes_of_equal_weight_the_first_found_stays()
	{
		// Both routes weigh 9; B's, listed first in A's links, is expected.
		List<GameObject> route = Graph(5, 4, 4, 5).FindPath(a.gameObject, target, out len);
		Assert.Equal(new[] { b.gameObject, target }, route);
	}
}

public class SwipeTests
{
	SwipeManager manager = new GameObject("Swipe").AddComponent<SwipeManager>();

	Swipe Swipe(float x1, float y1, float x2, float y2)
	{
		Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector3(x1, y1) } };
		manager.Update();
		// Writes into the same array, so the second Update sees the release.
		Input.touches[0] = new Touch { phase = TouchPhase.Ended, position = new Vector3(x2, y2) };
		manager.Update();
		return SwipeManager.swipe_direction;
	}

	[Fact]
	public void A_swipe_gives_its_direction_and_first_point()
	{
		Assert.Equal(global::Swipe.Up, Swipe(100, 100, 130, 200));
		Assert.Equal(100, SwipeManager.first_point.x);
		Assert.Equal(global::Swipe.Down, Swipe(100, 100, 100, 0));
		Assert.Equal(global::Swipe.Left, Swipe(100, 100, 0, 120));
		Assert.Equal(global::Swipe.Right, Swipe(100, 100, 200, 100));
	}

	[Fact]
	public void Short_swipes_and_frames_without_touches_give_None_and_diagonals_keep_the_last()
	{
		// Sets Right, which the even diagonal next is expected to keep; the (40, 40) move after
		// that is expected to be too short.
		Swipe(100, 100, 200, 100);
		Assert.Equal(global::Swipe.Right, Swipe(100, 100, 200, 200));
		Assert.Equal(global::Swipe.None, Swipe(100, 100, 140, 140));
		Swipe(100, 100, 200, 100);
		Input.touches = new Touch[0];
		manager.Update();
		Assert.Equal(global::Swipe.None, SwipeManager.swipe_direction);
	}
}

public class SpriteTests
{
	UIPanel panel = new GameObject("Panel").AddComponent<UIPanel>();
	GameObject go = new GameObject("Sprite");
	UI2DSprite sprite;

	public SpriteTests()
	{
		// Parents the sprite under the panel so the panel's LateUpdate walks down to its widget.
		go.transform.parent = panel.transform;
		sprite = go.AddComponent<UI2DSprite>();
	}

	[Fact]
	public void SpriteLine_Draw_sets_height_position_and_rotation_even_before_Start()
	{
		SpriteLine line = go.AddComponent<SpriteLine>();
		// AddComponent sends no Awake or Start; for a 10.9 vertical line, int height 10 and
		// midpoint y 15.45 are expected.
		line.Draw(new Vector3(10, 10), new Vector3(10, 20.9f));
		Assert.Equal(10, sprite.height);
		Assert.Equal(15.45f, go.transform.localPosition.y, 3);
		Assert.Equal(0, go.transform.rotation.z, 3);
	}

	[Fact]
	public void SpriteColorControl_values_reach_the_material_when_the_panel_draws_but_not_changes_of_001()
	{
		SpriteColorControl control = go.AddComponent<SpriteColorControl>();
		control.Awake();
		control.saturation = 0.5f;
		control.brightness = 2;
		control.Update();
		panel.LateUpdate();
		Assert.Equal(0.5f, sprite.material.GetFloat("_Saturation"));
		Assert.Equal(2, sprite.material.GetFloat("_Brightness"));
		// Changes of 0.01 and 0.005 are expected to leave the material unchanged.
		control.saturation = 0.51f;
		control.brightness = 1.995f;
		control.Update();
		panel.LateUpdate();
		Assert.Equal(0.5f, sprite.material.GetFloat("_Saturation"));
	}
}

public class LayoutTests
{
	GameObject go = new GameObject("Layout");

	// ForceInit, the first child moved by hand, then the engine's Start and one Update.
	Transform Layout<T>() where T : UILayout, new()
	{
		for (int i = 0; i < 3; i++)
		{
			GameObject child = new GameObject("Child");
			child.transform.parent = go.transform;
			child.AddComponent<UIWidget>().height = 30;
		}

		T layout = go.AddComponent<T>();
		typeof(T).GetMethod("ForceInit").Invoke(layout, null);
		go.transform.GetChild(0).localPosition = new Vector3(-5, 5);
		// Start is protected, hence the NonPublic lookup; it runs after the hand move, as the
		// engine's would.
		typeof(T).GetMethod("Start", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(layout, null);
		layout.Update();
		return go.transform;
	}

	[Fact]
	public void GJUIGrid_ForceInit_lays_out_at_once_and_a_moved_child_stays()
	{
		Transform grid = Layout<GJUIGrid>();
		// 400 is two steps of 200; child 0 keeps its hand-set -5.
		Assert.Equal(-5, grid.GetChild(0).localPosition.x);
		Assert.Equal(400, grid.GetChild(2).localPosition.x);
	}

	[Fact]
	public void GJUITable_ForceInit_lays_out_at_once_and_a_moved_child_stays()
	{
		Transform table = Layout<GJUITable>();
		// -60 is two 30-high rows below 0.
		Assert.Equal(5, table.GetChild(0).localPosition.y);
		Assert.Equal(-60, table.GetChild(2).localPosition.y);
	}
}
