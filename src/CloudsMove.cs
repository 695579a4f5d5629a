/*
 * Scrolls this object's material texture sideways over game time, starting from a fixed offset.
 */
using UnityEngine;

public class CloudsMove : MonoBehaviour {

	public float speed;
	public float offset;
	
	private Material mainMaterial;
	
	private void Start()
	{
		mainMaterial = gameObject.renderer.material;
	}
	
	private void FixedUpdate()
	{
		mainMaterial.mainTextureOffset = new Vector2(-speed * 0.01f * Time.time + offset, 0);
	}
}
