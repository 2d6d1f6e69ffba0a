using System;
using UnityEngine;

public enum Swipe { None, Up, Down, Left, Right }; //directions

public class SwipeManager : MonoBehaviour
{
	const float MIN_SWIPE_LEN = 60f;
	/// <summary>
	/// Static, so all SwipeManager instances share one start point.
	/// </summary>
	static Vector2 _press_1; //first press position
	Vector2 _cur_swipe; //current swipe

	public static Swipe swipe_direction = Swipe.None;

	public static Vector2 first_point
	{
		get { return _press_1; }
	}

	public void Update()
	{
		// Only the first touch is read, and a direction stays set until a frame with no touches.
		if (Input.touches.Length <= 0) {
			swipe_direction = Swipe.None; //if no touches prev direction is forgotten
		}
		else { //if there is any touch
			Touch t = Input.GetTouch(0); //get first touch
			switch (t.phase) { //and analize its phase
			case TouchPhase.Began: //when finger first touches screen
				_press_1 = t.position; //remember its position
				break;

			case TouchPhase.Ended: //when finger is released
				ProcessSwipe(t.position);
				break;
			}
		}
	}

	void ProcessSwipe(Vector2 press_2)
	{ //find direction coeff, length, etc, determine swipe type
		_cur_swipe = new Vector3(press_2.x - _press_1.x,press_2.y -  _press_1.y); //raw swipe vector
		// Touch positions are in pixels, so anything under 60 px counts as no swipe.
		if (_cur_swipe.magnitude < MIN_SWIPE_LEN) { //too short swipes ignored
			swipe_direction = Swipe.None;
			return;
		}
		_cur_swipe.Normalize();
		// |x| < 0.5 on the unit vector means within 30 degrees of vertical, e.g. (30,100) becomes
		// (0.29,0.96), which is Up; near-diagonal swipes match no branch and keep the previous
		// direction.
		if (_cur_swipe.y > 0 && _cur_swipe.x > -0.5f && _cur_swipe.x < 0.5f) //swipe up
			swipe_direction = Swipe.Up;
		else
		if (_cur_swipe.y < 0 && _cur_swipe.x > -0.5f && _cur_swipe.x < 0.5f) //down
			swipe_direction = Swipe.Down;
		else
		if (_cur_swipe.x < 0 && _cur_swipe.y > -0.5f && _cur_swipe.y < 0.5f) //left
			swipe_direction = Swipe.Left;
		else
		if (_cur_swipe.x > 0 && _cur_swipe.y > -0.5f && _cur_swipe.y < 0.5f) //right
			swipe_direction = Swipe.Right;
	}

}
