// Replacements for the Unity standard assets and community scripts the game uses: the on-screen
// Joystick (fed by the host's `stick` and `fire` commands), AnimatedTexture (only switched on and
// off) and DetectTouchMovement (pinch and pan, fed by the host's `pinch` and `pan` commands).
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: InternalsVisibleTo("Host")]
[assembly: InternalsVisibleTo("Tests")]

public class Joystick : MonoBehaviour
{
	public Vector2 position;
	public int tapCount;
}

public class AnimatedTexture : MonoBehaviour { }

public static class DetectTouchMovement
{
	public static float pinchDistanceDelta;
	public static Vector2 panDinstanceDelta;
	internal static float pendingPinch;
	internal static Vector2 pendingPan;

	/// <summary>Takes this frame's pinch and pan, once.</summary>
	public static void Calculate()
	{
		pinchDistanceDelta = pendingPinch;
		panDinstanceDelta = pendingPan;
		pendingPinch = 0f;
		pendingPan = Vector2.zero;
	}
}
