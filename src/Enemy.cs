/*
 * Handles health and the hit flash shared by enemy aircraft. UpdateHealth applies damage or
 * healing, keeps health between 0 and the value captured in Start, flashes the material on each
 * hit and calls EnemyDies when health reaches 0. EnemyRemoved, called before the object is
 * destroyed, stops a running flash and broadcasts the removal.
 */
using UnityEngine;
using System.Collections;

public abstract class Enemy : Airplane {
	public float damage;
	public float health;
	[HideInInspector]
	public float originHealth;
	
	protected int blinkCount = 0;
	protected CoroutineBase blinkCoroutine;
	protected Material mainTexture;
	
	/// <summary>
	/// Does nothing once health is 0, so EnemyDies fires once; e.g. health 5 with -8 clamps to 0
	/// and dies, and +20 on health 90 with originHealth 100 gives 100.
	/// </summary>
	public virtual void UpdateHealth(float healthModifier) {
        if (health > 0) {
            if (healthModifier < 0) {
                if (health+healthModifier < 0) {
                    health = 0;
                }
                else {
                    health += healthModifier;
                }
				Blink();
                if (health == 0) {
                	EnemyDies();
                }
            }
            else if (healthModifier > 0) {
            	if (health+healthModifier > originHealth) {
            		health = originHealth;
            	}
            	else {
            		health += healthModifier;
            	}
            }
        }
    }
    
    protected override void Awake () {
    	base.Awake();
		mainTexture = baseMesh.renderer.material;
	}
	
	protected virtual void Start () {
		blinkCount = 0;
		originHealth = health;
    }
    
    /// <summary>
    /// Each hit adds two 0.1 s steps (white, then gray), so the parity stays even; a hit during a
    /// flash lengthens the running coroutine instead of starting a second one.
    /// </summary>
    protected virtual void Blink() {
    	if (blinkCount == 0) {
    		blinkCount += 2;
    		blinkCoroutine = CoroutineManager.StartCoroutine(BlinkTexture());
    	}
    	else {
    		blinkCount += 2;
    	}
    }
    
    protected IEnumerable BlinkTexture() {
    	while(blinkCount > 0) {
    		if (blinkCount % 2 == 0) {
    			mainTexture.SetColor("_Color", Color.white);
    		}
    		else {
    			mainTexture.SetColor("_Color", Color.gray);
    		}
    		yield return new CoroutineManager.WaitForSeconds(0.1f);
    		blinkCount--;
    	}
    }
	
	protected virtual void EnemyDies() {
		levelData.scoreData.kills++;
		Messenger.Broadcast<GameObject>("EnemyDie", gameObject);
	}
	
	protected virtual void EnemyRemoved() {
		if (blinkCoroutine != null && blinkCoroutine.isRunning()) {
			CoroutineManager.DestroyCoroutine(blinkCoroutine);
			mainTexture.SetColor("_Color", Color.gray);
		}
		Messenger.Broadcast<GameObject>("EnemyRemove", gameObject);
	}
}
