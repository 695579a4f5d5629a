/*
 * Screen-wide bomb: it shows a white fade layer and shakes the camera. At full white it damages
 * every Enemy-tagged object, then fades back and cleans up. The sequence is chained through the
 * iTween callbacks Fading, Bombing and DestroyBomb, which share guiData and filledSprite set in
 * Start.
 */
using UnityEngine;

public class MegaBomb : MonoBehaviour
{ 
	public float fadeSpeed;
    public float damage;

    private GUIInterface guiData;
    private UIFilledSprite filledSprite;

    private GameObject[] enemies;

    void Start()
    {
        guiData = GameObject.FindGameObjectWithTag("GameController").GetComponent<LevelInfo>().guiData;
        guiData.fadeLayer.active = true;
		filledSprite = guiData.fadeLayer.GetComponent<UIFilledSprite>();

        Messenger.Broadcast<GameObject>("StartMegaBomb", this.gameObject);
        filledSprite.color = Color.white;

        // Reaching alpha 1 triggers Bombing, so damage lands at peak white.
        iTween.ValueTo(this.gameObject, iTween.Hash("from", 0.0f, "to", 1.0f, "speed", fadeSpeed, "onupdate", "Fading", "oncomplete", "Bombing"));

        Camera.mainCamera.GetComponent<CameraShake>().Shake(2.0f, 3.5f, 0.5f);
    }

    void Fading(float newAlpha)
    {
        // Clamp keeps alpha within 0 to 1.
        filledSprite.color = new Color(1.0f, 1.0f, 1.0f, Mathf.Clamp01(newAlpha));
    }

    void Bombing()
    {
        // The fade-out starts after a half-second delay and ends in DestroyBomb, which hides the
        // fade layer again.
        iTween.ValueTo(this.gameObject, iTween.Hash("from", 1.0f, "to", 0.0f, "speed", fadeSpeed, "delay", 0.5f, "onupdate", "Fading", "oncomplete", "DestroyBomb"));

        enemies = GameObject.FindGameObjectsWithTag("Enemy");

        foreach (GameObject go in enemies)
        {
            // Any enemy whose name contains BossArado takes the boss multiplier.
            if (go.name.Contains("BossArado"))
			{
				// MegaBomb while facing the boss is 4x more lethal
				go.GetComponent<Enemy>().UpdateHealth(-damage * 4);
			}
			else
			{
				go.GetComponent<Enemy>().UpdateHealth(-damage);
			}
        }
    }

    void DestroyBomb()
    {
        Messenger.Broadcast("StopMegaBomb");
        guiData.fadeLayer.active = false;
        Destroy(this.gameObject);
    }
}
