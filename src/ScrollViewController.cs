using UnityEngine;

/// <summary>
/// Holds scroll bounds of 60 and 150, set on Start.
/// </summary>
public class ScrollViewController : MonoBehaviour
{
	float min, max;

	// Use this for initialization
	void Start ()
	{
		min = 60f;
		max = 150f;
	}
}
