/*
 * Forwards a click to GalleryController.BuyPhoto, passing -1 as its argument.
 */
using UnityEngine;

public class ClickBuyDialog : MonoBehaviour {
	public GalleryController galleryController;
	
	public void OnClick() {
		galleryController.BuyPhoto(-1);
	}
}
