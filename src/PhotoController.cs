/*
 * Runs a full-screen photo viewer. DisplayPhoto sets the sprite, resets the view and fades the
 * photo in. ClosePhoto fades it out and then hides it. Each frame, LateUpdate applies pinch zoom
 * and pan from DetectTouchMovement and clamps the view so the zoomed photo cannot be dragged past
 * its edges. All fades pass through UpdateAlpha, which iTween calls with the current value.
 */
using UnityEngine;

public class PhotoController : MonoBehaviour 
{
	public UIFilledSprite bigPhotoSprite;
	public UISprite blackBgSprite;
	public UISprite closeButtonSprite;

	private GameObject bigPhotoObj;
	private GameObject blackBgObj;
	private GameObject closeButtonObj;

	// Use this for initialization
	private void Start() 
	{
		bigPhotoObj = bigPhotoSprite.gameObject;
		blackBgObj = blackBgSprite.gameObject;
		closeButtonObj = closeButtonSprite.gameObject;
	}

	/// <summary>
	/// Resets the view to position (-140, 0, 0) at scale 1. This is the only position the
	/// LateUpdate clamp allows at scale 1.
	/// </summary>
	public void DisplayPhoto(string photoName, UIAtlas photoAtlas)
	{
		bigPhotoSprite.atlas = photoAtlas;
		bigPhotoSprite.spriteName = photoName;

		bigPhotoObj.active = true;
		blackBgObj.active = true;
		closeButtonObj.SetActiveRecursively(true);

		gameObject.transform.localPosition = new Vector3(-140f, 0f, 0f);
		gameObject.transform.localScale = Vector3.one;

		closeButtonObj.transform.localPosition = new Vector3(0f, 0f, -15f);

		// Tweens a value from 0 to 1 and passes each step to UpdateAlpha, which fades the photo
		// in.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1f, 
			"onupdate", "UpdateAlpha"));	
	}

	public void ClosePhoto()
	{
		// Starts the fade-out only when no iTween is running on this object, so a close during the
		// fade-in is ignored. DisablePhoto hides the objects once the value reaches 0.
		if(gameObject.GetComponent<iTween>() == null || !gameObject.GetComponent<iTween>().isRunning)
		{
			iTween.ValueTo(gameObject, iTween.Hash("from", 1f, "to", 0f, 
				"onupdate", "UpdateAlpha", "oncomplete", "DisablePhoto"));
		}
	}

	private void UpdateAlpha(float newAlpha)
	{
		bigPhotoSprite.alpha = newAlpha;
		// The background runs at half the photo's alpha. For example, a value of 1 gives 0.5.
		blackBgSprite.alpha = newAlpha/2f;
		closeButtonSprite.alpha = newAlpha;
	}

	private void DisablePhoto()
	{
		bigPhotoObj.active = false;
		blackBgObj.active = false;
		closeButtonObj.SetActiveRecursively(false);
	}

	private void LateUpdate()
	{
		float pinchDist = 0f;
		Vector2 panDist = Vector2.zero;

		// The touch deltas are recalculated every frame, whether or not a photo is shown.
		DetectTouchMovement.Calculate();

		if(Mathf.Abs(DetectTouchMovement.pinchDistanceDelta) > 0f)
		{
			pinchDist = DetectTouchMovement.pinchDistanceDelta;
		}

		panDist = DetectTouchMovement.panDinstanceDelta;

		if (pinchDist != 0f)
		{
			// A pinch delta of 100 adds 0.5 to the x and y scale. Scale is then kept between 1 and
			// 2.5, and z is fixed at 1.
			gameObject.transform.localScale += new Vector3(1f, 1f, 0f) * pinchDist / 200f;
			gameObject.transform.localScale = new Vector3(
				Mathf.Clamp(
					gameObject.transform.localScale.x, 
					1f, 
					2.5f), 

					Mathf.Clamp(
						gameObject.transform.localScale.y, 
						1f, 
						2.5f), 

						1f);
		}

		if(panDist != Vector2.zero)
		{
			// The pan is added in world space, and the clamp below then limits the result in local
			// space.
			gameObject.transform.position += new Vector3(panDist.x, panDist.y, 0f);
		}

		// The allowed range widens with zoom: x stays within -140 ± (scale - 1) × 450 and y within
		// ± (scale - 1) × 300. At scale 2, x runs from -590 to 310 and y from -300 to 300. At
		// scale 1 the photo is pinned to (-140, 0). Local z is forced to 0.
		gameObject.transform.localPosition = new Vector3(
			Mathf.Clamp(
				gameObject.transform.localPosition.x,
				-((gameObject.transform.localScale.x - 1f) * 450f) - 140f,
				((gameObject.transform.localScale.x - 1f) * 450f) - 140f),

			Mathf.Clamp(
				gameObject.transform.localPosition.y,
				-((gameObject.transform.localScale.y - 1f) * 300f),
				((gameObject.transform.localScale.y - 1f) * 300f)),

			0f);
	}
}
