/*
 * Shows this button's big photo sprite, taken from its atlas, through PhotoController.
 */
using UnityEngine;

public class ClickSeePhoto : MonoBehaviour {
	public PhotoController photoController;
	public UIAtlas bigPhotoAtlas;
	public string bigPhotoSpriteName;
	
	void OnClick() {
		photoController.DisplayPhoto(bigPhotoSpriteName, bigPhotoAtlas);
	}
}
