/*
 * On click, finds this object's position in GalleryController.thumbsLocked and opens the buy
 * dialog for the photo at that index.
 */
using UnityEngine;

public class ClickUnlockPhoto : MonoBehaviour {
	public GalleryController galleryController;
	
	void Start() {
		// When no controller is assigned, the first GalleryController found under this hierarchy's
		// root is used instead.
		if (!galleryController) {
			galleryController = transform.root.GetComponentInChildren<GalleryController>();
		}
	}
	
	void OnClick() {
		int photoIndex = GetThumbIndex();
		if (photoIndex != -1) {
			galleryController.BuyPhotoDialog(photoIndex);
		} else {
			Debug.LogError("Wrong photo index");
		}
	}
	
	/// <summary>
	/// Matches by object identity and returns -1 when this object is not a locked thumb; OnClick
	/// logs that case as an error.
	/// </summary>
	private int GetThumbIndex() {
		GameObject[] thumbs = galleryController.thumbsLocked;
		for (int i = 0; i < thumbs.Length; i++) {
			if (thumbs[i].Equals(gameObject)) {
				return i;
			} 
		}
		return -1;
	}
}
