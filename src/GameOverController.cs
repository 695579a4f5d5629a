/*
 * Drives the game-over screen. On Start it adds the finished run's score to the saved lifetime
 * records and writes every save section, then spawns a wreck prefab for the chosen pilot. It then
 * runs a chain of TFSM states that reveal one result label after another. Each state fills its
 * label and scales it down from 50 to its normal size over one second, and the tween's oncomplete
 * sends AlterState back to this controller with the next state type. The last reveal works out the
 * rank from the lifetime medals that were just saved, then shows either the new rank or how many
 * medals are still needed.
 */
using UnityEngine;

public class GameOverController : MonoBehaviour, ITFSMClient
{
	// Persistent variables
	public UILabel lblKills;
	public UILabel lblWave;
	public UILabel lblGold;
	public UILabel lblMedals;
	public UILabel lblTotalGold;
	public UILabel lblRankTitle;
	public UILabel lblRank;
	public UILabel lblRankProgession;
	/// <summary>
	/// Prefab instantiated beside each result label after its slam, and on the rank label when a
	/// new rank is reached.
	/// </summary>
	public GameObject splashObj;
	
	[HideInInspector]
	public CurrentScore scoreData;
	[HideInInspector]
	public PlayerRecords recordsData;
	[HideInInspector]
	public ArmoryStatus armoryData;
	[HideInInspector]
	public SaveGameController saveController;
	
	public GameObject deadUS;
	public GameObject deadUK;
	public GameObject deadRUS;
	public GameObject deadFrench;
	public GameObject deadKor;
	
	public GameObject buttonFacebook;
	public GameObject buttonTwitter;
	public GameObject buttonMainMenu;
	
	// Plugins controller
	EtceteraController 	etceteraController;
	ChartboostController 	chartboostController;
	RevmobController		revmobController;
	
	// FSM
	private TFSMState currentState;
	/// <summary>
	/// The controller never assigns this slot itself; state changes go through AlterState and TFSM.
	/// </summary>
	public TFSMState CurrentState {
		get{ return currentState; }
		set{ currentState = value; }
	}
	
   private TFSMState previousState;
	public TFSMState PreviousState {
		get{ return previousState; }
		set{ previousState = value; }
	}
	
	void Start ()
	{
		// Find needed data in scene
		GameObject savedGame_GM = GameObject.FindGameObjectWithTag("Saved Game");
		scoreData    = GameObject.FindGameObjectWithTag("Score").GetComponent<CurrentScore>();
		recordsData  = savedGame_GM.GetComponent<PlayerRecords>();
		armoryData   = savedGame_GM.GetComponent<ArmoryStatus>();
		saveController = savedGame_GM.GetComponent<SaveGameController>();
		
		// Get plugins controller
    	etceteraController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<EtceteraController>();
		chartboostController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<ChartboostController>();
    		revmobController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<RevmobController>();
		
		if(this.scoreData == null)
		{
			Debug.LogError("No score object is found");
		}
		
		if(this.recordsData == null)
		{
			Debug.LogError("No save game object is found");
		}
		
		// Labels start blank so nothing shows until its state writes and slams it.
		this.lblKills.text 		= string.Empty;
		this.lblWave.text  		= string.Empty;
		this.lblGold.text  		= string.Empty;
		this.lblMedals.text 		= string.Empty;
		this.lblTotalGold.text 	= string.Empty;
		
		this.lblRankTitle.text	= string.Empty;
		this.lblRankProgession.text		= string.Empty;
		this.lblRank.text		= string.Empty;
		
		AudioController.PlayMusic("Music End");
		
		// Sets the armory flag at index 6 before SaveGameComplete, so the saved armory status
		// includes it.
		this.armoryData.itemBought[6] = true;
		
		this.SaveGameComplete();
		this.SpawnDeadPlane();
		
		this.StartFSM();
		
		Messenger.AddListener("OnDisableAllGameOverButton", OnDisableAllGameOverButton);
		Messenger.AddListener("OnEnableAllGameOverButton",  OnEnableAllGameOverButton);
	}
	
	void SaveGameComplete ()
	{
		// Update total records
		this.recordsData.totalGold   += this.scoreData.gold;
		this.recordsData.totalMedals += this.scoreData.medals;
		this.recordsData.totalKills  += this.scoreData.kills;
		this.recordsData.totalMissionsCompleted += this.scoreData.missionsCompleted;
		this.armoryData.playerGold 				+= this.scoreData.gold; // Gold to play the next game
		
		// highestWave keeps the maximum wave ever reached, while totalWave below accumulates every
		// run.
		if(this.recordsData.highestWave < this.scoreData.wave)
		{
			this.recordsData.highestWave = this.scoreData.wave;
		}
		
		this.recordsData.totalWave += this.scoreData.wave;
		++this.recordsData.numGamePlayed;
		// numGamePlayed is incremented first, so the divisor is at least 1 when it starts
		// non-negative. The float cast avoids integer division: 30 total waves over 4 games gives
		// 7.5, not 7.
		this.recordsData.waveRatio = (float)this.recordsData.totalWave / this.recordsData.numGamePlayed;
		this.recordsData.secondsPlayed += Time.timeSinceLevelLoad; // Plus play time current get
		
		this.saveController.SaveArmoryStatus();
		this.saveController.SavePlayerRecords();
		this.saveController.SaveGameOptions();
		this.saveController.SaveMissionRecords();
	}
	
	void SpawnDeadPlane()
	{
		// Maps pilot index to wreck prefab as 0 US, 1 RUS, 2 UK, 3 French, 4 Kor; note that 1 and
		// 2 are not in field declaration order. Any other index spawns nothing. Each copy uses the
		// prefab's own stored position and rotation.
		switch(this.scoreData.selectedPilot)
		{
			case 0:
				Instantiate(
					this.deadUS, this.deadUS.transform.position,
					this.deadUS.transform.rotation);
				break;
			
			case 1:
				Instantiate(
					this.deadRUS, this.deadRUS.transform.position,
					this.deadRUS.transform.rotation);
				break;
			
			case 2:
				Instantiate(
					this.deadUK, this.deadUK.transform.position,
					this.deadUK.transform.rotation);
				break;
			
			case 3:
				Instantiate(
					this.deadFrench, this.deadFrench.transform.position,
					this.deadFrench.transform.rotation);
				break;
				
			case 4:
				Instantiate(
					this.deadKor, this.deadKor.transform.position,
					this.deadKor.transform.rotation);
				break;
		}
		
		
	}
	
	////////////////////////////////////////
	// FSM
	////////////////////////////////////////
	
	private void StartFSM()
	{
		// Registers all seven states under this controller's type before the first SetState. The
		// run order comes from each tween's oncompleteparams: SlamKills, SlamWave, SlamGold,
		// SlamMedals, RollTotalGold, SlamRank, then Idle.
		TFSM.Instance.RegisterState<SlamKills>(typeof(GameOverController));
		TFSM.Instance.RegisterState<SlamWave>(typeof(GameOverController));
		TFSM.Instance.RegisterState<SlamGold>(typeof(GameOverController));
		TFSM.Instance.RegisterState<SlamMedals>(typeof(GameOverController));
		TFSM.Instance.RegisterState<RollTotalGold>(typeof(GameOverController));
		TFSM.Instance.RegisterState<SlamRank>(typeof(GameOverController));	
		TFSM.Instance.RegisterState<Idle>(typeof(GameOverController));
		
		this.AlterState(typeof(SlamKills));
	}
	
	private void Update()
	{
		// Hands this client to the shared FSM every frame so the current state's logic runs.
		TFSM.Instance.Execute(this);
	}
	
	/// <summary>
	/// Private, yet reached from the iTween oncomplete callbacks, which send the method name to
	/// this GameObject with the next state's Type as its argument.
	/// </summary>
	private void AlterState(System.Type nextState)
	{
        TFSM.Instance.SetState(this, nextState);
	}
	
	private void UpdateRollGold(int newGold)
	{
		// Writes an amount to the total-gold label with a "$" prefix, e.g. 750 becomes "$750".
		this.lblTotalGold.text = "$" + newGold.ToString();
	}
	
	///////////////////////////////////////
	// Game over button managing
	///////////////////////////////////////
	
	private void OnDisableAllGameOverButton()
	{
	}
	
	private void OnEnableAllGameOverButton()
	{
		// Called through the Messenger event registered in Start; it reactivates all three
		// game-over buttons using the legacy active flag.
		this.buttonFacebook.active = true;
      
      
      this.buttonTwitter.active = true;
      
      
      this.buttonMainMenu.active = true;
	}

	// State
	public class SlamKills : TFSMState
	{
		public override void PrepareToExecute(ITFSMClient obj)
		{
			GameOverController client = obj as GameOverController;
			// Kills, wave, gold, medals and total gold states all follow the same pattern: write
			// the text, then tween from 50x scale back to the label's set scale over 1 second,
			// linearly.
			client.lblKills.text = client.scoreData.kills.ToString();
			
			iTween.ScaleFrom(client.lblKills.gameObject, 
                iTween.Hash("x", 50f, "y", 50f,
                            "easetype", iTween.EaseType.linear, "time", 1f,
                            "oncomplete", "AlterState", "oncompleteparams", typeof(SlamWave),
                            "oncompletetarget", client.gameObject)
            );
		}
		
		public override System.Type ExecuteStateLogic(ITFSMClient obj)
		{
			
			return null;
		}
		
		public override void ExecutionDone (ITFSMClient obj)
		{
			GameOverController client = obj as GameOverController;
			// The splash is placed at the left end of the text. Character count times the label's
			// x scale estimates the text width, e.g. "125" at scale 40 gives 120, so it is offset
			// 60 units left and one unit toward the camera.
			float strLength = client.lblKills.GetComponent<UILabel>().text.Length * client.lblKills.transform.localScale.x;
			Instantiate(client.splashObj, client.lblKills.transform.localPosition + Vector3.back + Vector3.left*(strLength/2) , Quaternion.identity);
		}
	}
	
	// State
	public class SlamWave : TFSMState
	{
		public override void PrepareToExecute(ITFSMClient obj)
		{
			GameOverController client = obj as GameOverController;
			client.lblWave.text = client.scoreData.wave.ToString();
			
			iTween.ScaleFrom(client.lblWave.gameObject, 
                iTween.Hash("x", 50f, "y", 50f,
                            "easetype", iTween.EaseType.linear, "time", 1f,
                            "oncomplete", "AlterState", "oncompleteparams", typeof(SlamGold),
                            "oncompletetarget", client.gameObject)
            );
		}
		
		public override System.Type ExecuteStateLogic(ITFSMClient obj)
		{
			
			return null;
		}
		
		public override void ExecutionDone (ITFSMClient obj)
		{
			GameOverController client = obj as GameOverController;
			float strLength = client.lblWave.GetComponent<UILabel>().text.Length * client.lblWave.transform.localScale.x;
			Instantiate(client.splashObj, client.lblWave.transform.localPosition + Vector3.back + Vector3.left*(strLength/2) , Quaternion.identity);
		}
	}
	
	// State
	public class SlamGold : TFSMState
	{
		public override void PrepareToExecute(ITFSMClient obj)
		{
			GameOverController client = obj as GameOverController;
			// This label shows run gold minus 100 per medal, while RollTotalGold later shows the
			// full amount: gold 750 with 2 medals shows "$550" here and "$750" there.
			client.lblGold.text = "$" + (client.scoreData.gold - client.scoreData.medals * 100).ToString();
			
			iTween.ScaleFrom(client.lblGold.gameObject, 
                iTween.Hash("x", 50f, "y", 50f,
                            "easetype", iTween.EaseType.linear, "time", 1f,
                            "oncomplete", "AlterState", "oncompleteparams", typeof(SlamMedals),
                            "oncompletetarget", client.gameObject)
            );
		}
		
		public override System.Type ExecuteStateLogic(ITFSMClient obj)
		{
			
			return null;
		}
		
		public override void ExecutionDone (ITFSMClient obj)
		{
			GameOverController client = obj as GameOverController;
			float strLength = client.lblGold.GetComponent<UILabel>().text.Length * client.lblGold.transform.localScale.x;
			Instantiate(client.splashObj, client.lblGold.transform.localPosition + Vector3.back + Vector3.left*(strLength/2) , Quaternion.identity);
		}
	}
	
	// State
	public class SlamMedals : TFSMState
	{
		public override void PrepareToExecute(ITFSMClient obj)
		{
			GameOverController client = obj as GameOverController;
			client.lblMedals.text = client.scoreData.medals.ToString();
				
			iTween.ScaleFrom(client.lblMedals.gameObject, 
                iTween.Hash("x", 50f, "y", 50f,
                            "easetype", iTween.EaseType.linear, "time", 1f,
                            "oncomplete", "AlterState", "oncompleteparams", typeof(RollTotalGold),
                            "oncompletetarget", client.gameObject)
            );
		}
		
		public override System.Type ExecuteStateLogic(ITFSMClient obj)
		{
			
			return null;
		}
		
		public override void ExecutionDone (ITFSMClient obj)
		{
			GameOverController client = obj as GameOverController;
			float strLength = client.lblMedals.GetComponent<UILabel>().text.Length * client.lblMedals.transform.localScale.x;
			Instantiate(client.splashObj, client.lblMedals.transform.localPosition + Vector3.back + Vector3.left*(strLength/2) , Quaternion.identity);
		}
	}
	
	// State
	public class RollTotalGold : TFSMState
	{
		public override void PrepareToExecute(ITFSMClient obj)
		{
			GameOverController client = obj as GameOverController;
			client.lblTotalGold.text = "$" + client.scoreData.gold.ToString();
			
			iTween.ScaleFrom(client.lblTotalGold.gameObject, 
                iTween.Hash("x", 50f, "y", 50f,
                            "easetype", iTween.EaseType.linear, "time", 1f,
                            "oncomplete", "AlterState", "oncompleteparams", typeof(SlamRank),
                            "oncompletetarget", client.gameObject)
            );
		}
		
		public override System.Type ExecuteStateLogic(ITFSMClient obj)
		{
			
			return null;
		}
		
		public override void ExecutionDone (ITFSMClient obj)
		{
			GameOverController client = obj as GameOverController;
			float strLength = client.lblTotalGold.GetComponent<UILabel>().text.Length * client.lblTotalGold.transform.localScale.x;
			Instantiate(client.splashObj, client.lblTotalGold.transform.localPosition + Vector3.back + Vector3.left*(strLength/2) , Quaternion.identity);
		}
	}
	
	// State
	public class SlamRank : TFSMState
	{
		/// <summary>
		/// Kept on the state instance so ExecutionDone knows whether PrepareToExecute found a
		/// promotion.
		/// </summary>
		bool newRank;
		
		public override void PrepareToExecute(ITFSMClient obj)
		{
			GameOverController client = obj as GameOverController;
			
			int rank = 0;
			// rank ends as one more than the last index whose medal requirement is met, or 0 if
			// none is met. With requiredMedals {0,10,25} and 12 medals, rank is 2. The loop is
			// bounded by rankKey but indexes requiredMedals, so requiredMedals must be at least as
			// long as rankKey.
			for(int i=0; i<client.recordsData.rankKey.Length; ++i)
			{
				if(client.recordsData.totalMedals >= client.recordsData.requiredMedals[i])
				{
					rank = i + 1;
				}
			}
			
			Debug.Log("Current Rank: " + rank);
			Debug.Log("Record Rank: " + client.recordsData.playerRank);
			
			// Only a strictly higher rank is saved and shown, so an equal or lower computed rank
			// never lowers playerRank. rankKey[rank-1] is the key for the reached rank, since rank
			// counts from 1.
			if(rank > client.recordsData.playerRank)
			{
				this.newRank = true;
				client.recordsData.playerRank = rank;
				client.saveController.SavePlayerRecords();
				
				client.lblRankTitle.GetComponent<UILanguage>().RefreshWidget();
				client.lblRank.GetComponent<UILanguage>().key = client.recordsData.rankKey[rank-1];
				client.lblRank.GetComponent<UILanguage>().RefreshWidget();				
				
				iTween.ScaleFrom(client.lblRankTitle.gameObject, 
					iTween.Hash(
						"x", 50f, "y", 50f,
						"easetype", iTween.EaseType.linear, "time", 1f
            			)
        		);
				
				// Only this second tween carries the oncomplete, so Idle is entered after the rank
				// label finishes shrinking.
				iTween.ScaleFrom(client.lblRank.gameObject, 
					iTween.Hash(
						"x", 50f, "y", 50f,
						"easetype", iTween.EaseType.linear, "time", 1f,
                            			"oncomplete", "AlterState", "oncompleteparams", typeof(Idle),
 						"oncompletetarget", client.gameObject
                			)
            			);
				
			}
			else
			{
				// Hardcoded: max rank is 11 and there is no more need medals
				if(rank == 11)
				{
					client.lblRankProgession.text = "You have no life!";
				}
				else
				{
					// requiredMedals[rank] is the next threshold. With rank 2, a threshold of 25
					// and 12 medals, the label reads "13" followed by the localized suffix.
					int neededMedals = client.recordsData.requiredMedals[rank];
					int remainingMedals = neededMedals - client.recordsData.totalMedals;
					client.lblRankProgession.text = remainingMedals.ToString() + Localization.instance.Get("EndMoreMedals");
				}
				
				iTween.ScaleFrom(client.lblRankProgession.gameObject, 
					iTween.Hash(
						"x", 50f, "y", 50f,
						"easetype", iTween.EaseType.linear, "time", 1f
            			)
        		);
				
				this.newRank = false;
				// Without a promotion there is no callback chain, so Idle is entered at once while
				// the progression tween is still playing.
				client.AlterState(typeof(Idle));
			}
		}
		
		public override System.Type ExecuteStateLogic(ITFSMClient obj)
		{
			
			return null;
		}
		
		public override void ExecutionDone (ITFSMClient obj)
		{
			GameOverController client = obj as GameOverController;
			if(newRank)
			{
				Instantiate(client.splashObj, client.lblRank.transform.position, Quaternion.identity);
			}
			
			// Randomly show banners in game over
			float idx = Random.value;
			
			if(idx < 0.1f)
			{
				client.etceteraController.askForReview (3, 24, "Rate this app", "Like Sky Beauty? Rate this app!", "http://itunes.com/apps/sky-beauty");
			}
			else
			{
				if(Random.value < 0.5f)
				{
					client.revmobController.ShowFullScreen();
				}
				else
				{
					client.chartboostController.showInterstitial(string.Empty);
				}
			}
		}
	}
	
	// State
	public class Idle : TFSMState
	{
		/// <summary>
		/// Terminal state with no behaviour; the screen stays here once every result has been
		/// shown.
		/// </summary>
		public override System.Type ExecuteStateLogic(ITFSMClient obj)
		{
			return null;
		}
	}
}
