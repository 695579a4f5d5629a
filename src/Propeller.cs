/*
 * Spins the object 15 degrees about z each physics step while isRotating holds.
 */
using UnityEngine;

public class Propeller : MonoBehaviour
{
	public bool isRotating;
	
	Transform myTransform;
	
	void Start()
	{
		isRotating=true;
		myTransform=transform;
	}
	void FixedUpdate()
	{
		if(isRotating)
		{
			myTransform.Rotate(0,0,-15);
		}
	}
}
