/*
 * Closes the photo dialog through the assigned GalleryController when clicked.
 */
using UnityEngine;

public class ClickCloseDialog : MonoBehaviour {
	public GalleryController galleryController;
	
	public void OnClick() {
		galleryController.ClosePhotoDialog();
	}
}
