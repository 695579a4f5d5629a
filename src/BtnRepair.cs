/*
 * Drives an in-game field-repair button. It stays unclickable until the intro-done message and
 * goes dead again when the player dies. On each click it starts a repair, refreshes the count from
 * consumable slot 1 and hides itself once that count reaches zero.
 */
using UnityEngine;

public class BtnRepair : MonoBehaviour {
	public UILabel ammoText;
	
	private LevelInfo levelData;
	
	void OnEnable(){
		Messenger.AddListener("GameIntroDone", OnGameIntroDone);
		Messenger.AddListener<GameObject>("PlayerDie",OnPlayerDie);
	}
	
	void OnDisable(){
		try{
			Messenger.RemoveListener("GameIntroDone", OnGameIntroDone);
			Messenger.RemoveListener<GameObject>("PlayerDie",OnPlayerDie);
		}catch(Messenger.ListenerException e){
			Debug.Log("Cannot remove some listeners.\n"+e.Message);
		}
	}
	
	// Use this for initialization
	void Start () {
		levelData = transform.root.GetComponent<GUIInterface>().levelData;
		// With the collider off, no clicks arrive until GameIntroDone turns it back on.
		collider.enabled = false;
		ammoText.text="x"+levelData.armoryData.consumablesAmount[1];
	}
	
	void OnGameIntroDone(){
		collider.enabled=true;
	}
	
	void OnPlayerDie(GameObject playerObj){
		collider.enabled=false;
	}
	
	private void OnClick(){
		if(levelData.playerObject){
			levelData.playerData.StartRepair();
		}
		// The count is read after StartRepair has run.
		ammoText.text="x"+levelData.armoryData.consumablesAmount[1];
		
		if(levelData.armoryData.consumablesAmount[1]<=0){
			// Deactivating this object also runs OnDisable, which removes both message listeners.
			ammoText.gameObject.active=false;
			gameObject.active=false;
		}
		
		// This counts every click, even when there was no player object to repair.
		levelData.scoreData.useRepair++;
	}
	
	private void OnPress(bool isDown){
		if(isDown){
			gameObject.GetComponent<UISprite>().spriteName="button_fieldrepair_down";
		}
		else{
			gameObject.GetComponent<UISprite>().spriteName="button_fieldrepair_up";
		}
		transform.localScale=new Vector3(60,60,1);
		transform.localPosition=new Vector3(40,-80,0);
	}
}
