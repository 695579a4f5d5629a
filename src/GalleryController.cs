/*
 * Shows each gallery thumbnail as locked or unlocked from saved flags, and sells locked photos for
 * gold through a dialog. Start gets a SavedGallery from the object tagged "Saved Game" and sets
 * each locked/unlocked thumbnail pair. BuyPhotoDialog stores the chosen index and opens the
 * dialog. BuyPhoto called with -1 reuses that index, takes the price off the ArmoryStatus gold,
 * unlocks the photo, saves and closes the dialog. thumbsLocked, thumbsUnlocked, unlockedPhotos and
 * photoPrices are parallel: one index names the same photo in each.
 */
using UnityEngine;

public class GalleryController : MonoBehaviour {
	
	public GameObject photoControllerObj;
	public GameObject[] thumbsLocked;
	public GameObject[] thumbsUnlocked;
	public UISprite bgBlack;
	public GameObject pnlDialog;
	public GameObject bgDialog;
	public GameObject btnOK;
	public GameObject btnCancel;
	public GameObject lblDialog;
	public GameObject lblGold;
	
	private SavedGallery galleryData;
	/// <summary>
	/// Set by BuyPhotoDialog and read by BuyPhoto(-1), so the dialog has to be opened before its OK
	/// button can buy the right photo.
	/// </summary>
	private int lastPhotoIndex;
	
	private void Start () {
		
		galleryData = GameObject.FindGameObjectWithTag("Saved Game").GetComponent<SavedGallery>();
		
		// A size mismatch is only logged. The loop below still runs over unlockedPhotos' length
		// and indexes both thumbnail arrays with it.
		if(thumbsLocked.Length != thumbsUnlocked.Length || thumbsLocked.Length != galleryData.unlockedPhotos.Length)
			Debug.LogError("All thumbnails container must be in the same size");
			
		for(int x=0; x < galleryData.unlockedPhotos.Length; x++)
		{
			if(galleryData.unlockedPhotos[x] == true)
				UnlockPhoto(x);
			else
				LockPhoto(x);
		}
		
		// The dialog starts hidden and only BuyPhotoDialog shows it.
		pnlDialog.SetActiveRecursively(false);	
	}
	
	public void BuyPhotoDialog(int index)
	{
		ArmoryStatus daArmory = galleryData.GetComponent<ArmoryStatus>();
		lastPhotoIndex = index;
		
		// Equal gold is enough: with 100 gold and a price of 100, the buy branch opens. The other
		// branch builds the same dialog but keeps OK hidden, so only Cancel can close it.
		if(daArmory.playerGold >= galleryData.photoPrices[index]) //Buy
		{	
			pnlDialog.active = true;
			bgDialog.SetActiveRecursively(true);
			btnOK.SetActiveRecursively(true);
			btnCancel.SetActiveRecursively(true);
			lblGold.SetActiveRecursively(true);
			lblDialog.SetActiveRecursively(true);
			bgBlack.gameObject.active = true;
			bgBlack.alpha = 0.5f;
			
			// The "[xxx]" placeholder in the localized text is replaced by the price, and the gold
			// label shows the current balance.
			lblDialog.GetComponent<UILabel>().text = Localization.instance.Get("GalleryBuyDialog").Replace("[xxx]", galleryData.photoPrices[index].ToString());
			lblGold.GetComponent<UILabel>().text = Localization.instance.Get("GalleryGold").Replace("[xxx]", daArmory.playerGold.ToString());
		}
		else //No Gold
		{
			pnlDialog.active = true;
			bgDialog.SetActiveRecursively(true);
			btnOK.SetActiveRecursively(false);
			btnCancel.SetActiveRecursively(true);
			lblGold.SetActiveRecursively(true);
			lblDialog.SetActiveRecursively(true);
			bgBlack.gameObject.active = true;
			bgBlack.alpha = 0.5f;
			
			lblDialog.GetComponent<UILabel>().text = Localization.instance.Get("GalleryNoGold").Replace("[xxx]", galleryData.photoPrices[index].ToString());	
			lblGold.GetComponent<UILabel>().text = Localization.instance.Get("GalleryGold").Replace("[xxx]", daArmory.playerGold.ToString());
		}
	}
	
	public void BuyPhoto(int index)
	{
		if(index == -1) //From DialogBox
			index = lastPhotoIndex;
			
		ArmoryStatus daArmory = galleryData.GetComponent<ArmoryStatus>();
		SaveGameController savedGame = galleryData.GetComponent<SaveGameController>();
		
		// Gold is taken off before the unlock, and both are saved.
		daArmory.playerGold -= galleryData.photoPrices[index];
		UnlockPhoto(index);
		savedGame.SaveGallery();
		savedGame.SaveArmoryStatus();
		
		ClosePhotoDialog();
	}
	
	public void ClosePhotoDialog()
	{
		// Alpha goes back to zero before the backdrop is switched off, and BuyPhotoDialog sets it
		// to 0.5 again on the next open.
		bgBlack.alpha = 0;
		bgBlack.gameObject.active = false;
		pnlDialog.SetActiveRecursively(false);	
	}
	
	public void UnlockPhoto(int index)
	{
		thumbsLocked[index].SetActiveRecursively(false);
		thumbsUnlocked[index].SetActiveRecursively(true);
		// Only UnlockPhoto writes the saved flag. LockPhoto changes the visuals and leaves
		// unlockedPhotos untouched.
		galleryData.unlockedPhotos[index] = true;
	}
	
	public void LockPhoto(int index)
	{
		thumbsLocked[index].SetActiveRecursively(true);
		thumbsUnlocked[index].SetActiveRecursively(false);
	}
}
