/*
 * Drives a two-cannon zeppelin through Alive and Die states ticked every 0.1 s by the shared TFSM.
 * Alive is entered at start and drifts it 75 units along the x part of its facing, while FireTimer
 * aims both cannons at the player and fires in bursts. Reaching the end of the drift calls
 * EnemyExit by name, which broadcasts and destroys it. Die hides the normal and propeller meshes
 * and drops the zeppelin under gravity. BurningEffect then spawns fire effects and finally
 * destroys it.
 */
using UnityEngine;
using System;
using System.Collections;

public class EnemyZeppelin : RegularEnemy, ITFSMClient
{
	public GameObject burningEffect;
	public GameObject cannon1;
	public GameObject cannon2;
	
	private Transform myTransform;
	private Vector3 maximumDistance;
	
	private bool hitTerrain;
	
	private TFSMState currentState;
	public TFSMState CurrentState
	{
		get
		{
			return this.currentState;
		}
		set
		{
			this.currentState = value;
		}
	}
	private TFSMState previousState;
	public TFSMState PreviousState
	{
		get
		{
			return this.previousState;
		}
		set
		{
			this.previousState = value;
		}
	}
	
	private bool fsmIsRunning;
	private bool fireTimerIsRunning;
	
#region Initialization Functions
	protected override void Start()
	{
		base.Start();
		// Cached before StartFSM because the Alive state reads it to plan the drift, and FireTimer
		// uses it for the range check.
		this.myTransform = this.transform;
		StartFSM();
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Water" && !hitTerrain) {
			Instantiate(this.splash, transform.position, Quaternion.identity);
		}
		
		if(other.gameObject.tag == "Terrain") {
			hitTerrain = true;
			
			// Terrain contact spawns two explosions offset 0.1 units in x and y to either side.
			Instantiate(this.explosion, transform.position - new Vector3(0.1f, 0.1f, 0), Quaternion.identity);
			Instantiate(this.explosion, transform.position + new Vector3(0.1f, 0.1f, 0), Quaternion.identity);
		}
	}
	
	void OnDisable()
	{
		this.fireTimerIsRunning = false;
		this.fsmIsRunning = false;
	}
#endregion
	
#region FSM Functions
	
	private void StartFSM()
	{
		TFSM.Instance.RegisterState<Alive> (typeof (EnemyZeppelin));
		TFSM.Instance.RegisterState<Die> (typeof (EnemyZeppelin));
		// There is no intro, so the zeppelin begins in Alive.
		this.AlterState(typeof(Alive));
	
		CoroutineManager.StartCoroutine(ExecuteFSM());
	}
	
	private IEnumerable ExecuteFSM()
	{
		this.fsmIsRunning = true;
		while(this.fsmIsRunning) {
			TFSM.Instance.Execute(this);
			yield return new CoroutineManager.WaitForSeconds(0.1f);
		}
	}
	
	private void AlterState(Type nextState)
	{
		TFSM.Instance.SetState(this, nextState);
	}
	
	protected override void EnemyDies()
	{
		this.AlterState(typeof(Die));		
		base.EnemyDies();
	}
	
	protected override void EnemyExit()
	{
		base.EnemyExit();
		this.DestroyThis();
	}
#endregion
	
#region Utility Functions
	
	// Call it this way or the object will be destroyed before the last animation ends
	private void DestroyThis()
	{
		this.EnemyRemoved();
		Destroy(gameObject);
	}
	
#endregion
	
#region Coroutines
	private IEnumerable BurningEffect()
	{
		bool exploding = true;
		int explosionCount = 0;
		while(exploding) {
			
			// Each effect lands at a random offset of -2 to 1 in x and -1 to 1 in y and z. After
			// the fourth spawn and its 0.7 s wait the loop ends, about 2.8 s in, and the wreck is
			// destroyed.
			Instantiate(this.burningEffect, new Vector3(transform.position.x + UnityEngine.Random.value * 3 - 2, 
			                                            transform.position.y + UnityEngine.Random.value * 2 - 1,
			                                            transform.position.z + UnityEngine.Random.value * 2 - 1), this.burningEffect.transform.rotation);
			explosionCount ++;
			yield return new CoroutineManager.WaitForSeconds(0.7f);
			if(explosionCount >= 4) {
				exploding = false;
			}
		}
		this.DestroyThis();
	}
	

	private IEnumerable FireTimer()
	{
		fireTimerIsRunning = true;
		
		Player playerData = levelData.playerData;
		
		Transform playerTransform = null;
		if (playerData) {
			playerTransform=playerData.transform;
		}
		
		Transform cannon1Transform = this.cannon1.transform;
		Transform cannon2Transform = this.cannon2.transform;
		
		// Shoots only while the zeppelin's x lies within the player's movement range; for example,
		// origin x 0 with movementLimit 6 gives -6 to 6.
		float minimumX = playerData.originPos.x - playerData.movementLimit;
		float maximumX = playerData.originPos.x + playerData.movementLimit;
		
		float lastAttackTime = Time.time - attackInterval;
		float lastShootTime = Time.time - shootCooldown;
		int shotsCount = 0;

		while(this.fireTimerIsRunning) {
			if (playerData.IsAlive()) {
				
				// Each cannon aims 0.4 units to its own side of the player, picked by which cannon
				// is further along x, so the aim lines do not cross.
				if(cannon1Transform.position.x > cannon2Transform.position.x) {
					cannon1Transform.LookAt(playerTransform.position + new Vector3(0.4f,0,0));
					cannon2Transform.LookAt(playerTransform.position + new Vector3(-0.4f,0,0));
				} else {
					cannon1Transform.LookAt(playerTransform.position + new Vector3(-0.4f,0,0));
					cannon2Transform.LookAt(playerTransform.position + new Vector3(0.4f,0,0));		
				}
				
				if(myTransform.position.x >= minimumX && myTransform.position.x <= maximumX) {
					// Bursts work as in the fighters: up to shotsPerAttack volleys, each at least
					// shootCooldown apart, with the count reset once attackInterval has passed
					// since the burst began.
					if(Time.time - lastAttackTime > attackInterval) {
						shotsCount = 0;
						lastAttackTime = Time.time;
					}
					if(Time.time - lastShootTime > shootCooldown && shotsCount < shotsPerAttack) {
						this.Shoot(cannon1Transform);
						this.Shoot(cannon2Transform);
						AudioController.Play("Shoot Normal", myTransform);
						shotsCount ++;
						lastShootTime = Time.time;
					}
				}
			}
			yield return new CoroutineManager.WaitForSeconds(0.1f);
		}
	}
#endregion
	
	
	private void Shoot(Transform cannon)
	{
		
		// Uses the cannon's full rotation, since LookAt has already aimed it at the player.
		GameObject bloodDrop = Instantiate(this.bullet, cannon.position, cannon.rotation) as GameObject;
		bloodDrop.GetComponent<Bullet>().damage = this.damage;
		
		Instantiate(this.muzzle, cannon.position + cannon.forward * 0.3f, Quaternion.identity);
	}
	
#region FSM States
	
	public class Alive : TFSMState
	{
		public override void PrepareToExecute(ITFSMClient obj)
		{
			EnemyZeppelin enemyData = obj as EnemyZeppelin;
			// The target x is the current x plus 75 times the x part of the facing; for example,
			// facing -x from x 40 ends at x -35.
			iTween.MoveTo(enemyData.gameObject, iTween.Hash(
				"x", enemyData.myTransform.position.x + enemyData.myTransform.forward.x * 75, 
				"speed", enemyData.speed,
				"easetype", iTween.EaseType.linear, 
				"oncomplete", "EnemyExit"
			));
			CoroutineManager.StartCoroutine(enemyData.FireTimer());
		}

		public override System.Type ExecuteStateLogic(ITFSMClient obj)
		{
			return null;
		}
		
		public override void ExecutionDone(ITFSMClient obj)
		{
			EnemyZeppelin enemyData = obj as EnemyZeppelin;
			iTween.Stop(enemyData.gameObject);
			enemyData.fireTimerIsRunning=false;
		}
	}
	
	public class Die : TFSMState
    {

        public override void PrepareToExecute(ITFSMClient obj)
        {
            EnemyZeppelin dieData = obj as EnemyZeppelin;
            dieData.baseMesh.GetComponent<MeshRenderer>().enabled = false;
            dieData.crash.GetComponent<MeshRenderer>().enabled = true;

            // foreach over a Transform visits only direct children, so only immediate children
            // named propeller are hidden.
            foreach (Transform trans in dieData.transform)
            {
                if (trans.name == "propeller")
                {
                    trans.GetComponent<MeshRenderer>().enabled = false;
                }
            }

            Instantiate(dieData.explosion, dieData.transform.position, dieData.transform.rotation);
            Camera.mainCamera.GetComponent<CameraShake>().Shake(0.5f, 2f);

            dieData.GetComponent<Rigidbody>().useGravity = true;

            // Destruction is left to BurningEffect rather than to a tween callback.
            CoroutineManager.StartCoroutine(dieData.BurningEffect());

            dieData.rewards.SpawnReward(dieData.gameObject, dieData.levelData);
        }

		public override System.Type ExecuteStateLogic(ITFSMClient obj)
		{
			
			return null;
		}
		
	}
#endregion
}
