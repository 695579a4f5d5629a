// Stand-in for the Etcetera review-prompt plugin wrapper: prints what was asked and shows nothing.
using UnityEngine;

public class EtceteraController : MonoBehaviour
{
	public void askForReview(int launchesUntilPrompt, int hoursUntilPrompt, string title, string message, string url)
	{
		Debug.Log("Etcetera: review prompt asked: " + title + " / " + message + " / " + url);
	}
}
