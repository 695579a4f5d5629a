/*
 * On wake, caps the frame rate at 30 and seeds Random from the clock's ticks. It then instantiates
 * each essential prefab unless an object named "<prefab>(Clone)" already exists, so re-entering
 * the scene does not make duplicates.
 */
using UnityEngine;

public class LoadEssentials : MonoBehaviour 
{
	public GameObject[] essentials;
	public string language;

	private void Awake()
	{
		Application.targetFrameRate = 30;
		Random.seed = (int)System.DateTime.Now.Ticks;

		foreach(GameObject essential in essentials)
		{
			if(GameObject.Find(essential.name + "(Clone)") == null)
			{
				Instantiate(essential);
			}
		}
	}

	private void Start () 
	{

	}
}
