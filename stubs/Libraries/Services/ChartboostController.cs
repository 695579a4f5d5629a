// Stand-in for the Chartboost ad service wrapper: prints what was asked and shows nothing.
using UnityEngine;

public class ChartboostController : MonoBehaviour
{
	public void showInterstitial(string location) { Debug.Log("Chartboost: interstitial asked (" + location + ")"); }
}
