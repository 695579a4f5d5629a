using UnityEngine;

public class Magnet : MonoBehaviour
{
    public float magnetSpeed;

    void OnTriggerEnter(Collider other)
    {
        //Stop powerup moving
        if (other.tag == "Powerup")
        {
            // Drift stops so only the magnet pull moves it; every Powerup-tagged object needs a
            // Reward component.
            other.GetComponent<Reward>().isRunning = false;
        }
    }

    // Move the the powerup to the player's position
    void OnTriggerStay(Collider other)
    {
        if (other.tag == "Powerup")
        {
            // MoveTowards never overshoots, so the pickup stops at the magnet's position.
            other.transform.position = Vector3.MoveTowards(other.transform.position, this.transform.position, magnetSpeed * Time.deltaTime);
        }
    }

    void OnTriggerExit(Collider other)
    {
        //Continue powerup moving
        if (other.tag == "Powerup")
        {
            // A pickup that leaves the field resumes drifting.
            other.GetComponent<Reward>().isRunning = true;
        }
        // Near miss bullet sound
        else if(other.tag == "EnemyBullet" && Random.value > 0.5f)
        {
			AudioController.Play("Bullet Fly By");
        }
    }
}
