using UnityEngine;

/// <summary>
/// Base of every plane: the player, the enemies and the bosses. Health, damage and death belong to
/// the subclasses; this holds what they share and looks it up in Awake.
/// </summary>
public class Airplane : MonoBehaviour
{
	public float speed;
	public GameObject explosion;
	public GameObject baseMesh;
	
	// Spawn position and Euler rotation, taken before any script moves the plane.
	[HideInInspector]
	public Vector3 originPos;
	[HideInInspector]
	public Vector3 originRot;
	
	[HideInInspector]
	public LevelInfo levelData;
	
	protected virtual void Awake()
	{
		originPos = transform.position;
		originRot = transform.eulerAngles;
		
		// Left empty in a scene without a GameController.
		GameObject gameController = GameObject.FindGameObjectWithTag("GameController");
		if(gameController)
		{
			levelData = gameController.GetComponent<LevelInfo>();
		}
	}
}
