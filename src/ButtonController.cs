/*
 * Swaps each hangar menu button between a pressed and a released sprite, using one Down and one Up
 * handler per button. It also shows or hides the four main hangar buttons when the
 * "OnDisableAllArmoryButton" and "OnEnableAllArmoryButton" messages arrive through Messenger.
 * Every Down or Up handler also sets the button's local scale to 240 by 80 by 0 and its local
 * rotation to zero. So any scale or rotation left on that button by other code is overwritten on
 * each press and release. The two message handlers are only subscribed while this component is
 * enabled.
 */
using UnityEngine;

public class ButtonController : MonoBehaviour {
	
	public GameObject root;
	
	/// <summary>
	/// The four main hangar buttons. These are the only buttons the two messages turn on and off;
	/// the rest only get press and release sprites.
	/// </summary>
	public GameObject buttonArmory;
	public GameObject buttonRecords;
	public GameObject buttonArchives;
	public GameObject buttonMainMenu;
	
	/// <summary>
	/// Archive sub-buttons. No message touches them; they change only through their own Down and Up
	/// handlers.
	/// </summary>
	public GameObject buttonPilot;
	public GameObject buttonPlane;
	public GameObject buttonEnemy;
	public GameObject buttonBack;

	public GameObject buttonMissions;
	
	public GameObject buttonGallery;
	
	/// <summary>
	/// Subscribes by message name, so these strings must match exactly what the sender broadcasts.
	/// OnDisable undoes this, so a disabled controller receives no messages.
	/// </summary>
	private void OnEnable()
	{
		Messenger.AddListener("OnDisableAllArmoryButton", OnDisableHangarButtons);		
		Messenger.AddListener("OnEnableAllArmoryButton", OnEnableHangarButtons);		
	}
	
	/// <summary>
	/// Removal matches on the same message name and method, so both must stay identical to the ones
	/// added in OnEnable or the handler stays subscribed.
	/// </summary>
	private void OnDisable()
	{
		Messenger.RemoveListener("OnDisableAllArmoryButton", OnDisableHangarButtons);		
		Messenger.RemoveListener("OnEnableAllArmoryButton", OnEnableHangarButtons);		
	}
		
	/// <summary>
	/// Each Down handler shows the pressed sprite and its Up partner shows the released one. Both
	/// reapply the same fixed scale and zero rotation, so the button's size never depends on which
	/// handler ran last.
	/// </summary>
	public void GalleryDown()
	{
		buttonGallery.GetComponent<UISprite>().spriteName = "button-empty-down@2x.png";
		buttonGallery.transform.localScale = new Vector3(240, 80, 0);
		buttonGallery.transform.localEulerAngles = new Vector3(0, 0, 0);
	}

	public void GalleryUp()
	{
		buttonGallery.GetComponent<UISprite>().spriteName = "button-empty-up@2x.png";
		buttonGallery.transform.localScale = new Vector3(240, 80, 0);
		buttonGallery.transform.localEulerAngles = new Vector3(0, 0, 0);
	}	

	public void MissionsDown()
	{
		buttonMissions.GetComponent<UISprite>().spriteName = "button-empty-down@2x.png";
		buttonMissions.transform.localScale = new Vector3(240, 80, 0);
		buttonMissions.transform.localEulerAngles = new Vector3(0, 0, 0);
	}

	public void MissionsUp()
	{
		buttonMissions.GetComponent<UISprite>().spriteName = "button-empty-up@2x.png";
		buttonMissions.transform.localScale = new Vector3(240, 80, 0);
		buttonMissions.transform.localEulerAngles = new Vector3(0, 0, 0);
	}

	public void ArmoryDown()
	{
		buttonArmory.GetComponent<UISprite>().spriteName = "button-empty-down@2x.png";
		buttonArmory.transform.localScale = new Vector3(240, 80, 0);
		buttonArmory.transform.localEulerAngles = new Vector3(0, 0, 0);
	}

	public void ArmoryUp()
	{
		buttonArmory.GetComponent<UISprite>().spriteName = "button-empty-up@2x.png";
		buttonArmory.transform.localScale = new Vector3(240, 80, 0);
		buttonArmory.transform.localEulerAngles = new Vector3(0, 0, 0);
	}

	public void RecordsDown()
	{
		buttonRecords.GetComponent<UISprite>().spriteName = "button-empty-down@2x.png";
		buttonRecords.transform.localScale = new Vector3(240, 80, 0);
		buttonRecords.transform.localEulerAngles = new Vector3(0, 0, 0);
	}

	public void RecordsUp()
	{
		buttonRecords.GetComponent<UISprite>().spriteName = "button-empty-up@2x.png";
		buttonRecords.transform.localScale = new Vector3(240, 80, 0);
		buttonRecords.transform.localEulerAngles = new Vector3(0, 0, 0);
	}

	public void ArchivesDown()
	{
		buttonArchives.GetComponent<UISprite>().spriteName = "button-empty-down@2x.png";
		buttonArchives.transform.localScale = new Vector3(240, 80, 0);
		buttonArchives.transform.localEulerAngles = new Vector3(0, 0, 0);
	}

	public void ArchivesUp()
	{
		buttonArchives.GetComponent<UISprite>().spriteName = "button-empty-up@2x.png";
		buttonArchives.transform.localScale = new Vector3(240, 80, 0);
		buttonArchives.transform.localEulerAngles = new Vector3(0, 0, 0);
	}

	public void MainMenuDown()
	{
		buttonMainMenu.GetComponent<UISprite>().spriteName = "button-empty-down@2x.png";
		buttonMainMenu.transform.localScale = new Vector3(240, 80, 0);
		buttonMainMenu.transform.localEulerAngles = new Vector3(0, 0, 0);
	}

	public void MainMenuUp()
	{
		buttonMainMenu.GetComponent<UISprite>().spriteName = "button-empty-up@2x.png";
		buttonMainMenu.transform.localScale = new Vector3(240, 80, 0);
		buttonMainMenu.transform.localEulerAngles = new Vector3(0, 0, 0);
	}

	public void PilotDown()
	{
		buttonPilot.GetComponent<UISprite>().spriteName = "button-empty-down@2x.png";
		buttonPilot.transform.localScale = new Vector3(240, 80, 0);
		buttonPilot.transform.localEulerAngles = new Vector3(0, 0, 0);
	}

	public void PilotUp()
	{
		buttonPilot.GetComponent<UISprite>().spriteName = "button-empty-up@2x.png";
		buttonPilot.transform.localScale = new Vector3(240, 80, 0);
		buttonPilot.transform.localEulerAngles = new Vector3(0, 0, 0);
	}

	public void PlaneDown()
	{
		buttonPlane.GetComponent<UISprite>().spriteName = "button-empty-down@2x.png";
		buttonPlane.transform.localScale = new Vector3(240, 80, 0);
		buttonPlane.transform.localEulerAngles = new Vector3(0, 0, 0);
	}

	public void PlaneUp()
	{
		buttonPlane.GetComponent<UISprite>().spriteName = "button-empty-up@2x.png";
		buttonPlane.transform.localScale = new Vector3(240, 80, 0);
		buttonPlane.transform.localEulerAngles = new Vector3(0, 0, 0);
	}

	public void EnemyDown()
	{
		buttonEnemy.GetComponent<UISprite>().spriteName = "button-empty-down@2x.png";
		buttonEnemy.transform.localScale = new Vector3(240, 80, 0);
		buttonEnemy.transform.localEulerAngles = new Vector3(0, 0, 0);
	}

	public void EnemyUp()
	{
		buttonEnemy.GetComponent<UISprite>().spriteName = "button-empty-up@2x.png";
		buttonEnemy.transform.localScale = new Vector3(240, 80, 0);
		buttonEnemy.transform.localEulerAngles = new Vector3(0, 0, 0);
	}

	public void BackDown()
	{
		buttonBack.GetComponent<UISprite>().spriteName = "button-empty-down@2x.png";
		buttonBack.transform.localScale = new Vector3(240, 80, 0);
		buttonBack.transform.localEulerAngles = new Vector3(0, 0, 0);
	}

	public void BackUp()
	{
		buttonBack.GetComponent<UISprite>().spriteName = "button-empty-up@2x.png";
		buttonBack.transform.localScale = new Vector3(240, 80, 0);
		buttonBack.transform.localEulerAngles = new Vector3(0, 0, 0);
	}

	/// <summary>
	/// SetActiveRecursively(false) deactivates each button and all of its children, so they stop
	/// drawing and taking input until the enable message arrives. The Gallery, Missions and archive
	/// sub-buttons stay as they are.
	/// </summary>
	private void OnDisableHangarButtons()
	{
		buttonArchives.SetActiveRecursively(false);
		buttonArmory.SetActiveRecursively(false);
		buttonRecords.SetActiveRecursively(false);
		buttonMainMenu.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Reactivates the same four buttons. Because activation is recursive, any child that was
	/// switched off on its own before this is turned on too.
	/// </summary>
	private void OnEnableHangarButtons()
	{
		buttonArchives.SetActiveRecursively(true);
		buttonArmory.SetActiveRecursively(true);
		buttonRecords.SetActiveRecursively(true);
		buttonMainMenu.SetActiveRecursively(true);
	}
}
