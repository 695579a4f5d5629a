/*
 * Defines the projectiles: a base class that flies forward and self-destructs, enemy bullets and
 * shootable missiles that hurt the player, and player bullets and a raycast laser that hurt
 * enemies. The shooter fills in damage right after Instantiate, before Start or any trigger runs.
 */
using UnityEngine;

public abstract class Bullet:MonoBehaviour
{
	[HideInInspector]
	public float damage;
	public float speed;
	public GameObject explosion;
	
	protected Transform myTransform;
	
	/// <summary>
	/// Subclasses must call base.Start so that myTransform is set before FixedUpdate uses it.
	/// </summary>
	protected virtual void Start()
	{
		Destroy(gameObject,8);
		myTransform=transform;
	}
	void OnBecameInvisible()
	{
		Destroy(gameObject);
	}
	
	protected virtual void FixedUpdate()
	{
		myTransform.Translate(Vector3.forward*speed*Time.deltaTime);
	}
	public virtual void Explode()
	{
		Instantiate(explosion,transform.position,explosion.transform.rotation);
		Destroy(gameObject);
	}
}

public class EnemyBullet:Bullet
{
	void OnTriggerEnter(Collider other)
	{
		if(other.tag=="Player")
		{
			Instantiate(explosion,transform.position,explosion.transform.rotation);
			Player playerObj=other.gameObject.GetComponent<Player>();
			playerObj.UpdateHealth(-damage);
			Destroy(gameObject);
		}
	}
}

public class EnemyMissile:Bullet
{
	public GameObject smallExplosion;
	public GameObject halo;
	public float health;
	
	protected Transform parentTransform;
	
	/// <summary>
	/// The missile body is a child, so the parent is what moves and what gets destroyed.
	/// </summary>
	protected override void Start ()
	{
		base.Start ();
		parentTransform=transform.parent;
	}
	
	protected override void FixedUpdate()
	{
		parentTransform.Translate(Vector3.forward*speed*Time.deltaTime);
		
		// The halo blinks: it shows only during the last 0.1 s of each 0.5 s cycle, so it is on at
		// Time.time 2.45 but off at 2.3.
		if(Time.time%0.5f>0.4f)
		{
			if(!halo.active)
			{
				halo.active=true;
			}
		}
		else
		{
			if(halo.active)
			{
				halo.active=false;
			}
		}
	}
	void OnBecameInvisible()
	{
		Destroy(parentTransform.gameObject);
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.tag=="Player")
		{
			Player playerObj=other.GetComponent<Player>();
			playerObj.UpdateHealth(-damage);
			Explode();
			Camera.mainCamera.GetComponent<CameraShake>().Shake(0.5f,1.0f);
			return;
		}
		else if(other.tag=="PlayerBullet")
		{
			// Each player bullet subtracts its damage; at zero or below the missile broadcasts
			// MissileShotDown and explodes.
			health-=other.GetComponent<Bullet>().damage;
			if(health<=0)
			{
				Messenger.Broadcast("MissileShotDown");
				Explode();
			}
			else
			{
				Instantiate(smallExplosion,transform.position,explosion.transform.rotation);
			}
			return;
		}
	}
	public override void Explode()
	{
		Instantiate(explosion,transform.position,explosion.transform.rotation);
		Destroy(parentTransform.gameObject);
	}
}

public class PlayerBullet:Bullet
{
	void OnTriggerEnter(Collider other)
	{
		if(other.tag=="Enemy")
		{
			Instantiate(explosion,transform.position,explosion.transform.rotation);
			Enemy enemyObj=other.gameObject.GetComponent<Enemy>();
			enemyObj.UpdateHealth(-damage);
			Destroy(gameObject);
		}
	}
}

public class PlayerLaser:Bullet
{
	public float laserLength;
	
	float maxLaserSize,currentLaserSize;
	
	protected override void Start ()
	{
		base.Start();
		Destroy(gameObject,0.3f);
		maxLaserSize=1.5f;
		currentLaserSize=transform.localScale.x;
		laserLength=transform.localScale.z;
		
		DetectCollision();
	}
	
	protected override void FixedUpdate ()
	{
		// Width grows 4 units per second from the prefab's x scale until it passes 1.5, which
		// takes about 0.25 s from 0.5.
		if(currentLaserSize<=maxLaserSize)
		{
			myTransform.localScale=new Vector3(currentLaserSize,myTransform.localScale.y,laserLength);
			currentLaserSize+=Time.deltaTime*4;
		}
		
	}
	void DetectCollision()
	{
		RaycastHit hit;
		// Casts once, at Start, for the prefab's z length; the first Enemy hit shortens the beam
		// to the hit distance and takes damage once.
		if(Physics.Raycast(transform.position,transform.forward,out hit,transform.localScale.z))
		{
			if(hit.collider.tag=="Enemy")
			{
				laserLength=hit.distance;
				
				Instantiate(explosion,hit.point,explosion.transform.rotation);
				
				Enemy enemyObj=hit.collider.GetComponent<Enemy>();
				enemyObj.UpdateHealth(-damage);
			}
		}
	}
}
