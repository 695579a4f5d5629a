/*
 * In-game HUD controller: finds the level data, hides tutorial and power-up widgets, shows the
 * equipped consumable and plays an intro slide-in. While enabled it listens to Messenger events to
 * update the health bar, gold, wave, kills and medal labels, toggle the pause menu, and show
 * power-up indicators that blink through CoroutineManager before switching off. Listeners are
 * added in OnEnable and removed in OnDisable with the same event names and signatures.
 */
using UnityEngine;
using System.Collections;

public class GUIInterface : MonoBehaviour {
	
	/// <summary>
	/// Filled in Awake from the GameController-tagged object if not already set; other scripts read
	/// it through transform.root.
	/// </summary>
	[HideInInspector]
	public LevelInfo levelData;
	
	public WarningSplash warningController;
	public GameObject leftAnchor;
	public GameObject centerAnchor;
	public GameObject rightAnchor;  
	
	public float introAnimLength = 3f;
	
	//Panels
	public GameObject healthBar;
	public GameObject UIBg;
	public GameObject killsText;
	public GameObject goldText;
	public GameObject waveText;
	public GameObject medalsText;
	public GameObject leftButton;
	public GameObject rightButton;
	public GameObject btnBomb;
	public GameObject btnFlare; 
	public GameObject btnRepair; 
	public GameObject btnPause; 
	public GameObject ammoText;
	public GameObject buttonHalo;
	
	public GameObject pauseMenu;
	public GameObject fadeLayer;
	
	//Tutorial
	public GameObject tutorialX;
	public GameObject tutorialY;
	public GameObject tutorialJoypad;
	public GameObject tutorialShoot;
	public GameObject tutorialShootJoypad;
	public GameObject tutorialComplete;
	
	//Power up indicators
	public GameObject doubleDamageIndicator;
	public GameObject spreadShotIndicator;
	public GameObject invincibleIndicator;
	/// <summary>
	/// Handles of running blink coroutines, kept so a fresh start of the same power-up can cancel
	/// the older blink.
	/// </summary>
	private CoroutineBase doubleDamageStopCoroutine;
	private CoroutineBase spreadShotStopCoroutine;
	private CoroutineBase invincibleStopCoroutine;
	
	public GameObject joystickLeft;
	public GameObject joystickRight;
	public GameObject pauseCalibrateButton;
	public GameObject pauseCalibrateText;
	
	/// <summary>
	/// Runs before OnEnable and Start, so the event handlers and Start can rely on levelData; a
	/// value already assigned is kept.
	/// </summary>
	void Awake() {
		if(!levelData){
			levelData = GameObject.FindGameObjectWithTag("GameController").GetComponent<LevelInfo>();
		}
	}
	
	// Use this for initialization
	void Start () {
		fadeLayer.active = false;
		pauseMenu.active = false;
		
		//X and Y on-screen prompters become inactive
		tutorialX.active = false;
		tutorialY.active = false;
			
		tutorialShoot.active = false;
		tutorialComplete.active = false;
		
		doubleDamageIndicator.active = false;
		spreadShotIndicator.active = false;
		invincibleIndicator.active = false;
		
		buttonHalo.active = true;
				
		// Gold and medals start from saved totals and change later only through OnGoldChange and
		// OnMissionAccomplished.
		goldText.GetComponent<UILabel>().text = levelData.armoryData.playerGold.ToString();
		medalsText.GetComponent<UILabel>().text = levelData.recordsData.totalMedals.ToString();
		
		EquipSpecial();
		IntroAnim();
	}
	
	void OnEnable() {
		Messenger.AddListener<float>("PlayerTakingDamage", new Callback<float>(OnPlayerHealthChange));
		Messenger.AddListener<float>("PlayerGainHealth", new Callback<float>(OnPlayerHealthChange));
		Messenger.AddListener<int>("ReceiveGold", new Callback<int>(OnGoldChange));
		Messenger.AddListener<int>("WaveChange", new Callback<int>(OnWaveChange));
		Messenger.AddListener<bool>("PauseButtonPress", new Callback<bool>(OnPauseButtonPress));
		Messenger.AddListener<GameObject>("EnemyDie", new Callback<GameObject>(OnEnemyDie));
		Messenger.AddListener<Mission>("MissionAccomplished", new Callback<Mission>(OnMissionAccomplished));
		//Power up listeners
		Messenger.AddListener<float>("PlayerInvincibilityStart", new Callback<float>(OnPlayerInvincibilityStart));
		Messenger.AddListener<float>("PlayerInvincibilityAboutToStop", new Callback<float>(OnPlayerInvincibilityAboutToStop));
		Messenger.AddListener("PlayerInvincibilityStop", new Callback(OnPlayerInvincibilityStop));
		Messenger.AddListener<float>("PlayerSpreadAttackStart", new Callback<float>(OnPlayerSpreadAttackStart));
		Messenger.AddListener<float>("PlayerSpreadAttackAboutToStop", new Callback<float>(OnPlayerSpreadAttackAboutToStop));
		Messenger.AddListener("PlayerSpreadAttackStop", new Callback(OnPlayerSpreadAttackStop));
		Messenger.AddListener<float>("PlayerDoubleDamageStart", new Callback<float>(OnPlayerDoubleDamageStart));
		Messenger.AddListener<float>("PlayerDoubleDamageAboutToStop", new Callback<float>(OnPlayerDoubleDamageAboutToStop));
		Messenger.AddListener("PlayerDoubleDamageStop", new Callback(OnPlayerDoubleDamageStop));
	}
	
	/// <summary>
	/// Removal passes new delegates for the same methods; delegate equality compares target and
	/// method, so they match those added in OnEnable. If a ListenerException is thrown, the
	/// removals after it in the try are skipped and Messenger.Cleanup is called.
	/// </summary>
	void OnDisable() {
		try{
			Messenger.RemoveListener<float>("PlayerTakingDamage", new Callback<float>(OnPlayerHealthChange));
			Messenger.RemoveListener<float>("PlayerGainHealth", new Callback<float>(OnPlayerHealthChange));
			Messenger.RemoveListener<int>("ReceiveGold", new Callback<int>(OnGoldChange));
			Messenger.RemoveListener<int>("WaveChange", new Callback<int>(OnWaveChange));
			Messenger.RemoveListener<bool>("PauseButtonPress", new Callback<bool>(OnPauseButtonPress));
			Messenger.RemoveListener<GameObject>("EnemyDie", new Callback<GameObject>(OnEnemyDie));
			Messenger.RemoveListener<Mission>("MissionAccomplished", new Callback<Mission>(OnMissionAccomplished));
			Messenger.RemoveListener<float>("PlayerInvincibilityStart", new Callback<float>(OnPlayerInvincibilityStart));
			Messenger.RemoveListener<float>("PlayerInvincibilityAboutToStop", new Callback<float>(OnPlayerInvincibilityAboutToStop));
			Messenger.RemoveListener("PlayerInvincibilityStop", new Callback(OnPlayerInvincibilityStop));
			Messenger.RemoveListener<float>("PlayerSpreadAttackStart", new Callback<float>(OnPlayerSpreadAttackStart));
			Messenger.RemoveListener<float>("PlayerSpreadAttackAboutToStop", new Callback<float>(OnPlayerSpreadAttackAboutToStop));
			Messenger.RemoveListener("PlayerSpreadAttackStop", new Callback(OnPlayerSpreadAttackStop));
			Messenger.RemoveListener<float>("PlayerDoubleDamageStart", new Callback<float>(OnPlayerDoubleDamageStart));
			Messenger.RemoveListener<float>("PlayerDoubleDamageAboutToStop", new Callback<float>(OnPlayerDoubleDamageAboutToStop));
			Messenger.RemoveListener("PlayerDoubleDamageStop", new Callback(OnPlayerDoubleDamageStop));
		} catch (Messenger.ListenerException e){
			Debug.Log("Cannot remove some listeners.\n" + e.Message);
			Messenger.Cleanup();
		}
	}
	
	/// <summary>
	/// The bar's x scale is 154 times health/originHealth, so a fraction of 0.5 gives 77; the event
	/// argument is not used.
	/// </summary>
	void OnPlayerHealthChange(float healthModifier){
		Player player = levelData.playerData;
		healthBar.transform.localScale = new Vector3((player.health/player.originHealth)*154, healthBar.transform.localScale.y, healthBar.transform.localScale.z);
	}
	
	/// <summary>
	/// Label shows saved playerGold plus newGold, e.g. 200 saved and 35 received shows 235.
	/// </summary>
	void OnGoldChange(int newGold){
		goldText.GetComponent<UILabel>().text = (levelData.armoryData.playerGold + newGold).ToString();
	}
	
	void OnWaveChange(int newWave){
		waveText.GetComponent<UILabel>().text = newWave.ToString();
	}
	
	/// <summary>
	/// Kills are read from score data, not the event; SpaceyNumber pads to three digits, so 7 kills
	/// shows "0 0 7".
	/// </summary>
	void OnEnemyDie(GameObject theEnemy){
		killsText.GetComponent<UILabel>().text = SpaceyNumber(levelData.scoreData.kills, 3);
	}
	
	/// <summary>
	/// Medal label sums the saved total, medals earned this level and this mission's reward, e.g.
	/// 10 + 2 + 3 shows 15.
	/// </summary>
	void OnMissionAccomplished(Mission theMission){
		medalsText.GetComponent<UILabel>().text = (levelData.recordsData.totalMedals + levelData.scoreData.medals + theMission.medalReward).ToString();
		buttonHalo.active = true;
		warningController.StartMessage(7);
	}
	
	/// <summary>
	/// True opens the pause state: button colliders off, halo hidden, menu shown; with
	/// selectedControl 0 the joysticks and calibrate button are hidden, otherwise calibrate is
	/// shown. False re-enables buttons and, for control 0, the joysticks; the halo stays hidden.
	/// </summary>
	void OnPauseButtonPress(bool state){
		if(state){
			EnableButtons(false);
			buttonHalo.active = false;
			pauseMenu.SetActiveRecursively(true);
			if(levelData.scoreData.selectedControl == 0 ){
				joystickLeft.active = false;
				joystickRight.active = false;
				pauseCalibrateButton.SetActiveRecursively(false);
				pauseCalibrateText.active = false;
			} else {
				pauseCalibrateButton.SetActiveRecursively(true);
				pauseCalibrateText.active = true;
			}
		} else {
			EnableButtons(true);
			pauseMenu.SetActiveRecursively(false);
			if(levelData.scoreData.selectedControl == 0 ){
				joystickLeft.active = true;
				joystickRight.active = true;
			}
		}
	}
	
	/// <summary>
	/// A new start cancels a blink still running from an earlier about-to-stop event, so the
	/// indicator stays steadily on.
	/// </summary>
	void OnPlayerInvincibilityStart(float time){
		if(invincibleStopCoroutine != null && !invincibleStopCoroutine.isFinished){
			CoroutineManager.DestroyCoroutine(invincibleStopCoroutine);
		}
		invincibleIndicator.active = true;
		warningController.StartMessage(6);
	}	
	
	void OnPlayerSpreadAttackStart(float time){
		if(spreadShotStopCoroutine != null && !spreadShotStopCoroutine.isFinished){
			CoroutineManager.DestroyCoroutine(spreadShotStopCoroutine);
		}
		spreadShotIndicator.active = true;
		warningController.StartMessage(4);
	}
	
	void OnPlayerDoubleDamageStart(float time){
		if(doubleDamageStopCoroutine != null && !doubleDamageStopCoroutine.isFinished){
			CoroutineManager.DestroyCoroutine(doubleDamageStopCoroutine);
		}
		doubleDamageIndicator.active = true;
		warningController.StartMessage(5);
	}
	
	/// <summary>
	/// Starts a blink lasting time seconds and keeps its handle for the matching start handler; the
	/// spread and double-damage versions follow the same pattern.
	/// </summary>
	void OnPlayerInvincibilityAboutToStop(float time){
		invincibleStopCoroutine = CoroutineManager.StartCoroutine(BlinkIndicator(invincibleIndicator, time));
	}
	
	void OnPlayerSpreadAttackAboutToStop(float time){
		spreadShotStopCoroutine = CoroutineManager.StartCoroutine(BlinkIndicator(spreadShotIndicator, time));
	}
	
	void OnPlayerDoubleDamageAboutToStop(float time){
		doubleDamageStopCoroutine = CoroutineManager.StartCoroutine(BlinkIndicator(doubleDamageIndicator, time));
	}
	
	void OnPlayerInvincibilityStop(){
		invincibleIndicator.active = false;
	}
	
	void OnPlayerSpreadAttackStop(){
		spreadShotIndicator.active = false;
	}
	
	void OnPlayerDoubleDamageStop(){
		doubleDamageIndicator.active = false;	
	}
	
	/// <summary>
	/// consumablesEquipped 1, 2 and 3 map to consumablesAmount slots 0, 1 and 2 and to the bomb,
	/// repair and flare buttons; a button appears only when its stock is above zero, and any other
	/// value shows none.
	/// </summary>
	void EquipSpecial(){
		switch(levelData.armoryData.consumablesEquipped){
			case 1:
				if(levelData.armoryData.consumablesAmount[0] > 0){
					btnBomb.active = true;
					ammoText.active = true;
				}
				break;
			case 2:
				if(levelData.armoryData.consumablesAmount[1] > 0){
					btnRepair.active = true;
					ammoText.active = true;
				}
				break;
			case 3:
				if(levelData.armoryData.consumablesAmount[2] > 0){
					btnFlare.active = true;
					ammoText.active = true;
				}
				break;
		}
	}
	
	/// <summary>
	/// MoveFrom tweens each anchor from an offset back to its current place: left from 215 units
	/// further left, right from x = Screen.width/2 + 215 (integer halving, so 1024 gives 727),
	/// center from 70 units higher; ValueTo feeds UpdateAlpha 0 to 1 over introAnimLength.
	/// </summary>
	void IntroAnim(){
		iTween.MoveFrom(leftAnchor, 
			iTween.Hash("x", leftAnchor.transform.position.x - 215f, 
				"time", 2f, 
				"delay", 1f,
				"easetype", iTween.EaseType.easeOutExpo
		));
		iTween.MoveFrom(rightAnchor, 
			iTween.Hash("x",(Screen.width/2) + 215f, 
				"time", 2f, 
				"delay", 1f,
				"easetype", iTween.EaseType.easeOutExpo
		));
		iTween.MoveFrom(centerAnchor,	
			iTween.Hash("y", centerAnchor.transform.position.y + 70f, 
				"time", 1f, 
				"delay", 0.25f,
				"easetype", iTween.EaseType.easeInOutExpo
		));
		iTween.ValueTo(gameObject, 
			iTween.Hash("from", 0f,
				"to", 1f,
				"time", introAnimLength,
				"easetype", iTween.EaseType.linear,
				"onupdate", "UpdateAlpha"
		));
			
	}
	
	/// <summary>
	/// Sets sprites and labels under leftButton, but only sprites under rightButton, to white at
	/// the given alpha.
	/// </summary>
	void UpdateAlpha(float alpha){
		foreach(UISprite theSprite in leftButton.GetComponentsInChildren<UISprite>()){
			theSprite.color = new Color(1,1,1,alpha);
		}
		foreach(UILabel theText in leftButton.GetComponentsInChildren<UILabel>()){
			theText.color = new Color(1,1,1,alpha);
		}
		foreach(UISprite theSprite in rightButton.GetComponentsInChildren<UISprite>()){
			theSprite.color = new Color(1,1,1,alpha);
		}
	}
	
	/// <summary>
	/// Toggles every child collider, so the buttons stop or resume taking clicks while their
	/// visuals stay unchanged.
	/// </summary>
	public void EnableButtons(bool active){
		Collider[] leftColliders = leftButton.GetComponentsInChildren<Collider>();
		Collider[] rightColliders = rightButton.GetComponentsInChildren<Collider>();
		foreach(Collider theCollider in leftColliders){
			theCollider.enabled = active;
		}
		foreach (Collider theCollider in rightColliders){
			theCollider.enabled = active;
		}
	}
	
	/// <summary>
	/// Writes the digits separated by spaces and zero-padded to maxChar: SpaceyNumber(42, 3) gives
	/// "0 4 2". A number of 10^maxChar or more, 1000 for 3, logs an error and returns null.
	/// </summary>
	public string SpaceyNumber(int number, int maxChar){
		
		string spaceyNumber = string.Empty;
		int currentNumber = number;
		
		if(number/(int)Mathf.Pow(10, maxChar) < 1){
			for(int i = maxChar-1; i >= 0; i--){
				int thatDigit = currentNumber/(int)Mathf.Pow(10, i);
				currentNumber %= (int)Mathf.Pow(10, i);
				if(i == 0){
					spaceyNumber += thatDigit;
				} else{
					spaceyNumber = spaceyNumber + thatDigit + " ";
				}
			}
			return spaceyNumber;
		} else {
			Debug.LogError("Number exceeds maximum character");
			return null;
		}
	}
	
	/// <summary>
	/// Toggles the indicator every 0.25 s until timer seconds of Time.time have passed, then leaves
	/// it off whatever its last state was.
	/// </summary>
	IEnumerable BlinkIndicator(GameObject indicator, float timer){
		float startingTime = Time.time;
		while (Time.time < startingTime + timer){
			if(indicator.active){
				indicator.active = false;
			} else {
				indicator.active = true;
			}
			yield return new CoroutineManager.WaitForSeconds(0.25f);
		}
		indicator.active = false;
	}
}
