using UnityEngine;

/// <summary>
/// Base for pickups: drifts along -z until a Magnet clears isRunning, and removes itself after 15
/// seconds.
/// </summary>
public abstract class Reward : MonoBehaviour
{
    // Animation of hovering reward
    public GameObject animatedObject;


    protected LevelInfo levelData;
    protected Transform myTransform;

    public float speed = 5.0f;
    public bool isRunning = true;


    // Get LevelInfo Component (has player's data inside)
    private void Awake()
    {
		// Needs a GameController-tagged object with LevelInfo in the scene before any reward
		// wakes.
		levelData = GameObject.FindGameObjectWithTag("GameController").GetComponent<LevelInfo>();
    }

    // Use this for initialization
    private void Start()
    {
        myTransform = this.transform;
        isRunning = true; // Make sure the reward is moving forward

        // This is to make the hovering obj looks like it is hovering when flying forward (local transform), can be disable if it's bad
        if (animatedObject)
        {
            animatedObject.transform.animation.wrapMode = WrapMode.Loop;
            // Intro plays once, then the queued Normal clip loops.
            animatedObject.transform.animation["Intro"].wrapMode = WrapMode.Once;
            animatedObject.transform.animation.PlayQueued("Normal");
        }
        Destroy(gameObject, 15);
    }

    // Update is called once per frame
    private void FixedUpdate()
    {
        // Time.deltaTime inside FixedUpdate is the fixed timestep, so the drift is speed units per
        // second.
        if (isRunning)
            myTransform.Translate(0, 0, -Time.deltaTime * speed);
    }
}
