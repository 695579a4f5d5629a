/*
 * Fades the shield material out as the player's invincibility nears its end, and turns the shield
 * toward the camera each physics step. Messenger listeners added in OnEnable and removed in
 * OnDisable drive it. The about-to-stop event starts ShiftColor, which lowers alpha every 0.1
 * seconds. A new start event cancels an unfinished fade and restores full opacity.
 */
using System.Collections;
using UnityEngine;

public class ShieldBlink : MonoBehaviour
{
    private bool isShifting;
    private Material curMaterial;
    private Transform myTransform;

    CoroutineBase aboutToStop;

    private void OnEnable()
    {
        myTransform = this.transform;
        // The material is fetched only on the first enable and reused afterwards.
        if (!curMaterial)
        {
            curMaterial = this.renderer.material;
        }
        curMaterial.color = new Color(0.5f, 0.5f, 0.5f, 1);
        Messenger.AddListener<float>("PlayerInvincibilityAboutToStop", OnPlayerInvincibilityAboutToStop);
        Messenger.AddListener<float>("PlayerInvincibilityStart", OnPlayerInvincibilityStart);
    }

    private void OnDisable()
    {
        // Clearing isShifting makes any running ShiftColor loop exit at its next check.
        isShifting = false;
        try
        {
            Messenger.RemoveListener<float>("PlayerInvincibilityAboutToStop", OnPlayerInvincibilityAboutToStop);
            Messenger.RemoveListener<float>("PlayerInvincibilityStart", OnPlayerInvincibilityStart);
        }
        catch (Messenger.ListenerException e)
        {
            Debug.LogWarning(e.Message);
        }
    }

    private void OnPlayerInvincibilityStart(float timer)
    {
        if (aboutToStop != null && !aboutToStop.isFinished)
        {
            CoroutineManager.DestroyCoroutine(aboutToStop);
            curMaterial.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
        }
    }

    private void OnPlayerInvincibilityAboutToStop(float timer)
    {
        aboutToStop = CoroutineManager.StartCoroutine(ShiftColor(timer));
    }

    IEnumerable ShiftColor(float timer)
    {
        int counter = 0;
        isShifting = true;
        while (isShifting)
        {
            counter++;
            // t grows by 0.1/timer per step and reaches 1 after about timer seconds; with timer 2,
            // the tenth step gives t 0.5 and alpha 0.5.
            curMaterial.color = Color.Lerp(new Color(0.5f, 0.5f, 0.5f, 1.0f), new Color(0.5f, 0.5f, 0.5f, 0.0f), 0.1f * counter / timer);
            yield return new CoroutineManager.WaitForSeconds(0.1f);
        }
    }

    private void FixedUpdate()
    {
        myTransform.rotation = Quaternion.LookRotation(Camera.mainCamera.transform.position);
        myTransform.localEulerAngles = new Vector3(myTransform.localEulerAngles.x, 180, 0);
    }
}
