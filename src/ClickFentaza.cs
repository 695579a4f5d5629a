/*
 * Logs a website click through the FlurryController, then opens a fixed web address with
 * Application.OpenURL.
 */
using UnityEngine;

public class ClickFentaza : MonoBehaviour {

	private FlurryController flurryController;

	void Start () {
		flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
	}
	
	void OnClick () {
		flurryController.FentazaWebsiteClicked();
		Application.OpenURL("http://www.gamestudio.example");

	}
}
