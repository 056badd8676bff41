// Stand-in for the Easy Touch joystick (a store asset): its static move events, raised by Touch as a touch
// on the named stick does; end: the stick is let go.
using System;
using UnityEngine;

public class MovingJoystick {
	public string joystickName;
	public Vector2 joystickAxis;
}

public static class EasyJoystick {
	public static event Action<MovingJoystick> On_JoystickMove, On_JoystickMoveEnd;
	public static void Touch (string stick, Vector2 axis, bool end = false) {
		(end ? On_JoystickMoveEnd : On_JoystickMove)?.Invoke (new MovingJoystick { joystickName = stick, joystickAxis = axis });
	}
}
