/*
 * Shows one full-screen ad when the scene wakes, using the plugins object tagged
 * PluginsController. A Random.value below 0.4 shows a Chartboost interstitial, which happens in
 * about 40% of loads. Any other value shows a RevMob full-screen ad.
 */
using UnityEngine;

public class MainMenuAds : MonoBehaviour 
{	
	RevmobController revmobController;
	ChartboostController chartboostController;

	private void Awake()
	{
		float showAd = Random.value;

		if(showAd < 0.4f)
		{
			chartboostController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<ChartboostController>();
			chartboostController.showInterstitial("");
		}

		else
		{
			revmobController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<RevmobController>();
			revmobController.ShowFullScreen();
		}
	}
}
