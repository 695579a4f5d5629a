/*
 * Drives the player's plane through a state machine: Intro flies it in while healing it to full,
 * Idle turns touch or tilt input into bounded movement and runs the fire coroutine, and Die plays
 * the crash and reports the wave reached. Health changes go through UpdateHealth, which switches
 * to Die at zero. Timed power-ups each run a 0.5 s countdown that scales the shared
 * damageMultiplier, and every shot reads that multiplier. Armory equipment flags choose the magnet
 * range, regeneration, crosshairs, third cannon, fire rate and laser ammo.
 */
using UnityEngine;
using System.Collections;

public class Player : Airplane, ITFSMClient
{
	/// <summary>
	/// health is the live value. Start copies its inspector value to originHealth as the cap, and
	/// movementLimit and heightLimit bound the plane around originPos.
	/// </summary>
	public float health,movementLimit=9,heightLimit=4;
	[HideInInspector]
	public float originHealth,damageMultiplier;
	public float damage,damageAdditional;
	/// <summary>
	/// Regeneration waits regainHealthAfter seconds without a hit, then heals regainHealthRate of
	/// originHealth per second.
	/// </summary>
	public float regainHealthAfter,regainHealthRate;
	public float shootCooldown;
	public GameObject cannon1,cannon2,cannon3,bullet,bulletDouble,laser,crosshair,magnet,splash,muzzle,megaBomb,flareBomb,forceField;
	
	/// <summary>
	/// _lastDamage is the Time.time of the last counted hit; originShootCooldown keeps the
	/// inspector cooldown so FireTimer can rebuild it.
	/// </summary>
	float _lastDamage,originShootCooldown;
	
	ArmoryStatus armoryData;
	FlurryController flurryController;
	
	/// <summary>
	/// The intro heal and field repair share this field, so a repair cannot start while either one
	/// is running.
	/// </summary>
	CoroutineBase fieldRepairCoroutine;
	
	public bool godMode=false,spreadAttack=false,doubleDamage=false;
	
	float invincibleTime,spreadTime,doubleDamageTime;
	
	TFSMState currentState=null,previousState=null;
	
	Transform myTransform;
	
	bool regenerateHealthIsRunning=false,fireTimerIsRunning=false;
	
	CoroutineBase fireTimerCoroutine;
	
	GameObject ammoType; //laser or bullet
	string audioType;

	public class Intro:TFSMState
	{
		public static float introAnimLength=3.0f;
		/// <summary>
		/// Drops health to 1 and heals it back over the intro, while the plane flies from (10,10,0)
		/// to originPos.
		/// </summary>
		public override void PrepareToExecute (ITFSMClient obj)
		{
			Player client=obj as Player;
			//Run regeneration once during intro
			client.health=1.0f;
			client.fieldRepairCoroutine=CoroutineManager.StartCoroutine(client.RegenerateHealthOnce(introAnimLength));
			//Prepare to move into position
			client.transform.position=new Vector3(10,10,0);
			iTween.MoveTo(client.gameObject,iTween.Hash("position",client.originPos,"time",introAnimLength-0.5f,"easetype",iTween.EaseType.easeOutExpo));
			// When the rotation completes, iTween calls AlterState with Idle, so the intro ends
			// after introAnimLength seconds; the move is 0.5 s shorter and has already landed.
			iTween.RotateBy(client.gameObject,iTween.Hash("amount",new Vector3(0,0,2),"time",introAnimLength,"easetype",iTween.EaseType.easeOutExpo,"oncomplete","AlterState","oncompleteparams",typeof(Idle)));
			AudioController.Play("Fly Intro Loud",client.myTransform);
		}
		public override System.Type ExecuteStateLogic (ITFSMClient obj)
		{
			return null;
		}
		public override void ExecutionDone (ITFSMClient obj)
		{
			Messenger.Broadcast("GameIntroDone");
		}
	}
	
	public class Idle:TFSMState
	{
		/// <summary>
		/// These fields are static, so the input setup is shared by every Idle instance; analogPad
		/// and fireButton must be assigned before Idle runs with controlType 0.
		/// </summary>
		public static float defaultY,invertControl,controlEffect;
		public static Joystick analogPad,fireButton;
		public static int controlType,gameMode;
		
		static float scrWidth,scrHeight;
		
		public override void PrepareToExecute (ITFSMClient obj)
		{
			Player client=obj as Player;
			
			scrWidth=Screen.width;
			scrHeight=Screen.height;
			
			defaultY=client.levelData.optionsData.calibration;
			controlEffect=0.0f;
			if(client.levelData.optionsData.invertControl)
				invertControl=-1.0f;
			else
				invertControl=1.0f;
			
			// The listeners added here are removed in ExecutionDone; without that, stale handlers
			// would stay registered.
			Messenger.AddListener<bool>("InvertControl",OnInvertControl);
			Messenger.AddListener<int>("Raining",OnRaining);
			Messenger.AddListener("RainingStop",OnRainingStop);
			
			if(client.armoryData.itemEquipped[0]==true)
				CoroutineManager.StartCoroutine(client.RegenerateHealth());
				
			client.fireTimerCoroutine=CoroutineManager.StartCoroutine(client.FireTimer());
			AudioController.Play("Fly Normal");
		}
		
		public override System.Type ExecuteStateLogic (ITFSMClient obj)
		{
			Player client=obj as Player;
			float xChange=0.0f,yChange=0.0f,propAngle=0.0f;
			// Each mode yields a horizontal step xChange, a vertical step yChange and a bank angle
			// propAngle with a ±2 degree sine wobble; gameMode 1 flips the bank direction.
			if(controlType==0)//Analog
			{
				// Rain's controlEffect makes the plane drift sideways. For example, pad x 0.5 at
				// speed 10 with 0.02 s steps gives 0.075 before drift.
				xChange=-analogPad.position.x*client.speed*Time.deltaTime*0.75f-controlEffect;
				yChange=invertControl*analogPad.position.y*client.speed*Time.deltaTime*0.5f;
				if(gameMode==1)
				{
					propAngle=Mathf.Clamp(-analogPad.position.x*30.0f,-30.0f,30.0f)+Mathf.Sin(Time.time*6f)*2f;
				}else
				{
					propAngle=Mathf.Clamp(analogPad.position.x*30.0f,-30.0f,30.0f)+Mathf.Sin(Time.time*6f)*2f;					
				}
			}
			else if(controlType==1)
			{
				// Tilt acts like a spring toward x = -18 × the rounded tilt. At tilt 0.25 and x 0,
				// xChange is positive, so the negated translate moves the plane toward -4.5 and it
				// slows as it nears.
				xChange=(client.myTransform.position.x+(Mathf.Round(Input.acceleration.y*50.0f)/50.0f)*18.0f)*client.speed*Time.deltaTime*0.2f-controlEffect*3.0f;
				// Vertical tilt is measured from calibration and rounded to tenths, so deviations
				// below 0.05 give no motion.
				yChange=invertControl*(Mathf.Round((Input.acceleration.x-defaultY)*10.0f)/10.0f)*client.speed*Time.deltaTime*2.0f;
				if(gameMode==1)
				{
					propAngle=Mathf.Clamp(Input.acceleration.y*60f,-30.0f,30.0f)+Mathf.Sin(Time.time*6f)*2f;
				}else
				{
					propAngle=Mathf.Clamp(-Input.acceleration.y*60f,-30.0f,30.0f)+Mathf.Sin(Time.time*6f)*2f;
				}
			}
			else if(controlType==2)//Steering Wheel
			{
				xChange=Mathf.Round(Input.acceleration.y*20.0f)/20.0f*client.speed*Time.deltaTime*2.0f-controlEffect;
				yChange=invertControl*(Mathf.Round((Input.acceleration.x-defaultY)*10.0f)/10.0f)*client.speed*Time.deltaTime*2.0f;
				if(gameMode==1)
				{
					propAngle=Mathf.Clamp(Input.acceleration.y*120f,-30.0f,30.0f)+Mathf.Sin(Time.time*6f)*2f;
				}else
				{
					propAngle=Mathf.Clamp(-Input.acceleration.y*120f,-30.0f,30.0f)+Mathf.Sin(Time.time*6f)*2f;
				}
			}
	        
			client.myTransform.Translate(-xChange,Mathf.Clamp(yChange,-0.2f,0.2f),0,Space.World);
			client.myTransform.localEulerAngles=Vector3.forward*Mathf.LerpAngle(client.myTransform.localEulerAngles.z,propAngle,5.0f*Time.deltaTime);
			
			// Keeps the plane within originPos ± movementLimit in x and ± heightLimit in y, for
			// example x from -9 to 9 when originPos.x is 0, and pins z.
			client.myTransform.position=new Vector3(Mathf.Clamp(client.myTransform.position.x,client.originPos.x-client.movementLimit,client.originPos.x+client.movementLimit),Mathf.Clamp(client.myTransform.position.y,client.originPos.y-client.heightLimit,client.originPos.y+client.heightLimit),client.originPos.z);
			
			return null;
		}
		public override void ExecutionDone (ITFSMClient obj)
		{
			Player client=obj as Player;
			
			client.regenerateHealthIsRunning=false;
			client.fireTimerIsRunning=false;
			CoroutineManager.DestroyCoroutine(client.fireTimerCoroutine);
			Messenger.RemoveListener<bool>("InvertControl",OnInvertControl);
			Messenger.RemoveListener<int>("Raining",OnRaining);
			Messenger.RemoveListener("RainingStop",OnRainingStop);
		}
		void OnInvertControl(bool state)
		{
			if(state==true)
			{
				invertControl=-1.0f;
				Debug.Log("Inverted");
			}
			else
			{
				invertControl=1.0f;
				Debug.Log("Not Inverted");
			}
		}
		/// <summary>
		/// Direction 0 pushes one way and any other value pushes the other way, by 0.05 each step
		/// until RainingStop.
		/// </summary>
		void OnRaining(int direction)
		{
			if(direction==0)
				controlEffect=-0.05f;
			else
				controlEffect=0.05f;
		}
		void OnRainingStop()
		{
			controlEffect=0.0f;
		}
	}
	
	public class Die:TFSMState
	{
		public override void PrepareToExecute (ITFSMClient obj)
		{
			Player client=obj as Player;
			
			// The plane explodes, spins and sinks 9 units below originPos, then hides its child
			// laser sights and reports the wave to FlurryController.
			Instantiate(client.explosion,client.myTransform.position,Quaternion.identity);
			iTween.RotateBy(client.gameObject,iTween.Hash("amount",new Vector3(0.2f,0,2),"time",3f,"easetype",iTween.EaseType.linear));
			iTween.MoveTo(client.gameObject,iTween.Hash("y",client.originPos.y-9,"speed",5f));
			
			//Disable laser sights
			foreach(Transform childTF in client.transform)
			{
				if(childTF.name.Contains("LaserSight"))
				{
					childTF.gameObject.active=false;
				}
			}
			
			client.flurryController.PlayerDied(client.levelData.scoreData.wave);
		}
		
		public override System.Type ExecuteStateLogic (ITFSMClient obj)
		{
			return null;
		}
		public override void ExecutionDone (ITFSMClient obj)
		{
			Player client=obj as Player;
			
			Instantiate(client.explosion,client.myTransform.position,Quaternion.identity);
		}
	}
	
	public float lastDamage{get{return _lastDamage;}}
	
	void OnDisable()
	{
		fireTimerIsRunning=false;
		regenerateHealthIsRunning=false;
	}
	void Start()
	{
		originHealth=health;
		damageMultiplier=1.0f;
		originShootCooldown=shootCooldown;
		
		armoryData=levelData.armoryData;
		flurryController=GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
		
		// Slot 2 widens the magnet from 3 to 12, for both pull speed and collider radius.
		if(armoryData.itemEquipped[2]==true)
		{
			magnet.GetComponent<Magnet>().magnetSpeed=12.0f;
			magnet.GetComponent<SphereCollider>().radius=12.0f;
		}
		else
		{
			magnet.GetComponent<Magnet>().magnetSpeed=3.0f;
			magnet.GetComponent<SphereCollider>().radius=3.0f;
		}
		
		forceField.active=false;
		
		// Runs last because the states read armoryData and flurryController, which are set above.
		StartFSM();
	}
	
	/// <summary>
	/// Damage counts only while the plane is alive and out of god mode, and health is floored at 0:
	/// health 5 hit by -8 becomes 0 and switches to Die. Healing is capped at originHealth, and a
	/// zero modifier does nothing.
	/// </summary>
	public void UpdateHealth(float healthModifier)
	{
		if(IsAlive()==true)
		{
			if(healthModifier<0.0f&&godMode==false)//Added checking for god mode
			{
				if(health+healthModifier<0)
					health=0;
				else
					health+=healthModifier;
				
				_lastDamage=Time.time;
				
				Messenger.Broadcast<float>("PlayerTakingDamage",healthModifier);
				
				//Update view
				baseMesh.renderer.material.color=Color.white;
				
				if(levelData.optionsData.optionVibrate==true)
					Handheld.Vibrate();
				
				if(health==0)
				{
					Messenger.Broadcast<GameObject>("PlayerDie",gameObject);
					AlterState(typeof(Die));
				}
			}
			else if(healthModifier>0.0f)
			{
				if(health+healthModifier>originHealth)
					health=originHealth;
				else
					health+=healthModifier;
				
				Messenger.Broadcast<float>("PlayerGainHealth",healthModifier);
			}
		}
	}
	
	public bool IsAlive()
	{
		if(health>0)
			return true;
		
		return false;
	}
	
	/// <summary>
	/// Bomb and flare need stock, the Idle state and no existing object tagged Consumables, so only
	/// one runs at a time. The bomb spawns at the world origin, the flare at the plane.
	/// </summary>
	public void StartBombing()
	{
		if(armoryData.consumablesAmount[0]>0&&currentState.GetType()==typeof(Idle)&&GameObject.FindGameObjectWithTag("Consumables")==null)
		{
			armoryData.consumablesAmount[0]--;
			Instantiate(megaBomb,Vector3.zero,Quaternion.identity);
		}
	}
	/// <summary>
	/// Repair needs stock and missing health, and won't overlap a running heal; it heals a third of
	/// originHealth per second until full.
	/// </summary>
	public void StartRepair()
	{
		if(armoryData.consumablesAmount[1]>0&&health<originHealth)
		{
			if(fieldRepairCoroutine==null||fieldRepairCoroutine.isRunning()==false)
			{
				fieldRepairCoroutine=CoroutineManager.StartCoroutine(RegenerateHealthOnce(3.0f));
				armoryData.consumablesAmount[1]--;
				Messenger.Broadcast("StartFieldRepair");
			}
		}
	}
	public void StartFlare()
	{
		if(armoryData.consumablesAmount[2]>0&&currentState.GetType()==typeof(Idle)&&GameObject.FindGameObjectWithTag("Consumables")==null)
		{
			armoryData.consumablesAmount[2]--;
			Instantiate(flareBomb,myTransform.position,Quaternion.identity);
		}
	}
	/// <summary>
	/// Calling this while already active only resets the remaining time, so no second countdown
	/// starts; the force field turns on either way.
	/// </summary>
	public void StartInvincibility(float time)
	{
		invincibleTime=time;
		
		if(godMode==false)
		{
			godMode=true;
			CoroutineManager.StartCoroutine(InvincibleTimer());
		}
		forceField.active=true;
		
		Messenger.Broadcast<float>("PlayerInvincibilityStart",time);
	}
	/// <summary>
	/// Ticks every 0.5 s, starting at once. A start of 10 reaches 5.0 on the tenth tick, which
	/// sends the warning, and reaches 0 on the twentieth, which ends the effect.
	/// </summary>
	IEnumerable InvincibleTimer()
	{
		while(godMode)
		{
			invincibleTime-=0.5f;
			
			if(invincibleTime==5.0f)
				Messenger.Broadcast<float>("PlayerInvincibilityAboutToStop",5.0f);
			else if(invincibleTime<=0.0f)
			{
				godMode=false;
				forceField.active=false;
				Messenger.Broadcast("PlayerInvincibilityStop");
			}
			
			yield return new CoroutineManager.WaitForSeconds(0.5f);
		}
	}
	public void StartSpreadAttack(float time)
	{
		spreadTime=time;
		
		if(spreadAttack==false)
		{
			spreadAttack=true;
			// This halving pairs with the doubling when the countdown ends; each of the two angled
			// shots carries half damage.
			damageMultiplier*=0.5f;
			CoroutineManager.StartCoroutine(SpreadAttackTimer());
		}
		
		Messenger.Broadcast<float>("PlayerSpreadAttackStart",time);
	}
	IEnumerable SpreadAttackTimer()
	{
		while(spreadAttack)
		{
			spreadTime-=0.5f;
			
			if(spreadTime==5.0f)
				Messenger.Broadcast<float>("PlayerSpreadAttackAboutToStop",5.0f);
			else if(spreadTime<=0.0f)
			{
				spreadAttack=false;
				damageMultiplier*=2.0f;
				Messenger.Broadcast("PlayerSpreadAttackStop");
			}
			
			yield return new CoroutineManager.WaitForSeconds(0.5f);
		}
	}
	public void StartDoubleDamage(float time)
	{
		doubleDamageTime=time;
		
		if(doubleDamage==false)
		{
			doubleDamage=true;
			damageMultiplier*=2.0f;
			
			// Only plain bullets swap to the double-damage prefab; the laser keeps its ammo and
			// just gains the multiplier.
			if(ammoType==bullet)//If not using laser
				ammoType=bulletDouble;
			CoroutineManager.StartCoroutine(DoubleDamageTimer());
		}
		
		Messenger.Broadcast<float>("PlayerDoubleDamageStart",time);
	}
	IEnumerable DoubleDamageTimer()
	{
		while(doubleDamage)
		{
			doubleDamageTime-=0.5f;
			
			if(doubleDamageTime==5.0f)
				Messenger.Broadcast<float>("PlayerDoubleDamageAboutToStop",5.0f);
			else if(doubleDamageTime<=0.0f)
			{
				doubleDamage=false;
				damageMultiplier*=0.5f;
				
				if(ammoType==bulletDouble)
					ammoType=bullet;
				Messenger.Broadcast("PlayerDoubleDamageStop");
			}
			
			yield return new CoroutineManager.WaitForSeconds(0.5f);
		}
	}
	
	#region FSM
	public TFSMState CurrentState{get{return currentState;}set{currentState=value;}}
	public TFSMState PreviousState{get{return previousState;}set{previousState=value;}}
	
	void StartFSM()
	{
		// Cached before the first state, because Intro's audio call reads myTransform.
		myTransform=transform;
		
		TFSM.Instance.RegisterState<Intro>(typeof(Player));
		TFSM.Instance.RegisterState<Idle>(typeof(Player));
		TFSM.Instance.RegisterState<Die>(typeof(Player));
		
		AlterState(typeof(Intro));//Initial State
	}
	void FixedUpdate()
	{
		TFSM.Instance.Execute(this);
	}
	void AlterState(System.Type nextState)
	{
		TFSM.Instance.SetState(this,nextState);
	}
	#endregion
	
	/// <summary>
	/// lastRegen starts regainHealthAfter seconds back, so with no hits the first regeneration
	/// check passes about 0.1 s in.
	/// </summary>
	IEnumerable RegenerateHealth()//Apply after damage time
	{
		regenerateHealthIsRunning=true;
		bool isRegenerating=false;
		float lastRegen=Time.time-regainHealthAfter;
		
		while(regenerateHealthIsRunning)
		{
			// A hit since the last mark, with 0.1 s of slack, restarts the waiting period.
			if(lastDamage>lastRegen-0.1f)//Got hit
			{
				isRegenerating=false;
				lastRegen=Time.time;
			}
			
			// After a quiet period the inner loop heals every 0.1 s until a hit or full health.
			// For example, rate 0.1 on 100 health gives 1 per tick.
			if((Time.time-lastRegen)>regainHealthAfter)//Regain
			{
				isRegenerating=true;
				lastRegen=Time.time;
			}
			
			while(isRegenerating)
			{
				if(lastDamage>lastRegen)//Got hit
				{
					isRegenerating=false;
					lastRegen=Time.time;
				}
				else if(health>=originHealth)//Regenerated back to full
				{
					health=originHealth;
					isRegenerating=false;
				}
				else if(health<originHealth)//Regenerate
				{
					UpdateHealth(originHealth*regainHealthRate*0.1f);
				}
				
				yield return new CoroutineManager.WaitForSeconds(0.1f);
			}
			yield return new CoroutineManager.WaitForSeconds(0.1f);
		}
	}
	/// <summary>
	/// Heals originHealth divided by introLength each second: 100 over 3 s gives about 3.33 per 0.1
	/// s tick.
	/// </summary>
	public IEnumerable RegenerateHealthOnce(float introLength)
	{
		bool isRegenerating=true;
		
		// Ends at death too, as UpdateHealth gives no health to a dead player.
		while(isRegenerating&&IsAlive())
		{
			if(health>=originHealth)//Regenerated back to full
			{
				health=originHealth;
				isRegenerating=false;
			}
			else if(health<originHealth)//Regenerate
			{
				UpdateHealth((originHealth/introLength)*0.1f);
			}
			
			yield return new CoroutineManager.WaitForSeconds(0.1f);
		}
	}
	
	/// <summary>
	/// Applies the equipment loadout once, then polls the fire input every 0.1 s.
	/// </summary>
	IEnumerable FireTimer()
	{
		fireTimerIsRunning=true;
		
		//Enable the third cannon
		if(armoryData.itemEquipped[3]==true)
			cannon3.active=true;
		else
			cannon3.active=false;
		
		//Update damage and ammo attribute
		if(armoryData.itemEquipped[5]==true)
		{
			// Slot 5 selects the laser at multiplier 2 with double cooldown; both branches set
			// damageMultiplier outright.
			ammoType=laser;
			audioType="Shoot Laser";
			damageMultiplier=2.0f;
			shootCooldown=originShootCooldown*2f;
		}else
		{
			ammoType=bullet;
			audioType="Shoot Normal";
			damageMultiplier=1.0f;
			shootCooldown=originShootCooldown;
		}
		
		//Update rate of fire
		if(armoryData.itemEquipped[4]==true)
		{
			// Slot 4 cuts the cooldown by a quarter: a 0.2 base becomes 0.4 with the laser, then
			// 0.3.
			shootCooldown*=0.75f;
		}
		
		//Set up crosshair
		if(armoryData.itemEquipped[1]==true)
		{
			GameObject crosshairObj=Instantiate(crosshair,cannon1.transform.position,cannon1.transform.rotation) as GameObject;
			crosshairObj.transform.parent=cannon1.transform;
			
			crosshairObj=Instantiate(crosshair,cannon2.transform.position,cannon2.transform.rotation) as GameObject;
			crosshairObj.transform.parent=cannon2.transform;

			if(cannon3.active==true)
			{
				crosshairObj=Instantiate(crosshair,cannon3.transform.position,cannon3.transform.rotation) as GameObject;
				crosshairObj.transform.parent=cannon3.transform;
			}
		}
		
		// Backdated by one cooldown so the first press can fire at once.
		float lastShootTime=Time.time-shootCooldown;
		
		while(fireTimerIsRunning)
		{
			yield return new CoroutineManager.WaitForSeconds(0.1f);
			// Analog mode reads taps on the on-screen fire button; the other modes read the Fire1
			// input button.
			if((Idle.controlType==0&&Idle.fireButton.tapCount>0)||(Idle.controlType>=1&&Input.GetButton("Fire1")))
			{
				if((Time.time-shootCooldown)>lastShootTime)
				{
					Messenger.Broadcast("PlayerFire");
					
					Shoot(cannon1.transform);
					Shoot(cannon2.transform);
					
					if(doubleDamage||spreadAttack)
						AudioController.Play(audioType,1.0f);
					else
						AudioController.Play(audioType);
					
					if(cannon3.active==true)
					{
						Shoot(cannon3.transform);
					}
						
					lastShootTime=Time.time;
				}
			}
		}
	}
	/// <summary>
	/// Each shot's damage is damage × damageMultiplier + damageAdditional, for example 10 × 2 + 3 =
	/// 23. Spread mode fires two shots at -5 and +5 degrees of yaw instead of following the cannon.
	/// </summary>
	void Shoot(Transform cannon)
	{
		if(spreadAttack==true)
		{
			GameObject bulletObj=Instantiate(ammoType,cannon.position,Quaternion.Euler(0,-5,0)) as GameObject;
			bulletObj.GetComponent<Bullet>().damage=damage*damageMultiplier+damageAdditional;
			
			bulletObj=Instantiate(ammoType,cannon.position,Quaternion.Euler(0,5,0)) as GameObject;
			bulletObj.GetComponent<Bullet>().damage=damage*damageMultiplier+damageAdditional;
		}
		else
		{
			GameObject bulletObj=Instantiate(ammoType,cannon.position,Quaternion.Euler(0,cannon.eulerAngles.y,0)) as GameObject;
			bulletObj.GetComponent<Bullet>().damage=damage*damageMultiplier+damageAdditional;
		}
		Instantiate(muzzle,cannon.position+cannon.forward*0.15f,Quaternion.identity);
	}
}
