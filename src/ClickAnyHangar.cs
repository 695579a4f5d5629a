/*
 * Broadcasts a HangarButtonClick Messenger event carrying this button's frame object and name when
 * clicked.
 */
using UnityEngine;

public class ClickAnyHangar : MonoBehaviour 
{
	public string buttonName;
	public GameObject buttonFrame;
			
	void OnClick()
	{
		Messenger.Broadcast<GameObject, string>("HangarButtonClick", buttonFrame, buttonName);
	}
}
