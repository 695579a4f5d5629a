/*
 * Asks the assigned PhotoController to close the displayed photo when clicked.
 */
using UnityEngine;

public class ClickClosePhoto : MonoBehaviour {
	public PhotoController photoController;
	
	void OnClick() {
		photoController.ClosePhoto();
	}

}
