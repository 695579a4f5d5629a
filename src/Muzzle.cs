/*
 * Muzzle flash that removes itself after 0.1 seconds, randomly spun about Z.
 */
using UnityEngine;

public class Muzzle : MonoBehaviour
{
	private void Start()
	{
		Destroy (gameObject, 0.1f);
		transform.Rotate(0.0f, 0.0f, Random.Range(0.0f, 360.0f));
	}
}
