/*
 * Loading screen: picks a random tip, loads the Game scene additively in the background and shows
 * a stage message as progress rises. When loading finishes it nearly freezes time and hides the
 * game's pause button until Fire1 is pressed, which restores both and removes the loading screen.
 */
using UnityEngine;
using System.Collections;

public class LoadingController : MonoBehaviour {
	
	public UILabel loadingText;
	public UILabel telegramText;
	
	private AsyncOperation loadingProcess;
	private GameObject pauseButton;
	
	private UILanguage loadingTranslation;
	private UILanguage telegramTranslation;
	private FlurryController flurryController;
	
	/// <summary>
	/// Runs as a coroutine; the lines after the yield wait for the load to complete, so the
	/// GUI-tagged object exists when it is looked up.
	/// </summary>
	IEnumerator Start(){
		
		Application.backgroundLoadingPriority = ThreadPriority.High;
		flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
		flurryController.StartLoadingEvent();
		
		loadingTranslation = loadingText.GetComponent<UILanguage>();
		telegramTranslation = telegramText.GetComponent<UILanguage>();
		
		RandomizeTelegram();

		loadingProcess = Application.LoadLevelAdditiveAsync("Game");
		yield return loadingProcess;
		
		// The game runs almost frozen until Update sets timeScale back to 1.
		Time.timeScale = 0.000001f;
		
		pauseButton = GameObject.FindGameObjectWithTag("GUI").GetComponent<GUIInterface>().btnPause;
		pauseButton.active = false;
	}
	
	void RandomizeTelegram(){
		int randomize = Random.Range(0, 3);
		
		switch(randomize){
			case 0:
				telegramTranslation.key = "LoadingDesc1";
				break;
			case 1:
				telegramTranslation.key = "LoadingDesc2";
				break;
			case 2:
				telegramTranslation.key = "LoadingDesc3";
				break;
		}
		
		telegramTranslation.RefreshWidget();
	}
	
	void Update () {
		// Fire1 does nothing until pauseButton is set after the load; until then the key follows
		// progress, e.g. 0.65 selects LoadingText2.
		if(loadingProcess.isDone && Input.GetButton("Fire1")){
			if(pauseButton){
				pauseButton.active = true;
				Time.timeScale = 1;
				Destroy(gameObject);
			}
		} else {
	        if(loadingProcess.progress < 0.5f){
				loadingTranslation.key = "LoadingText1";
			}
			else if(loadingProcess.progress >= 0.5f && loadingProcess.progress < 0.7f){
				loadingTranslation.key = "LoadingText2";
			}
			else if(loadingProcess.progress >= 0.7f && loadingProcess.progress < 0.8f){
				loadingTranslation.key = "LoadingText3";
			}
			else if(loadingProcess.progress >= 0.8f && loadingProcess.progress < 1){
				loadingTranslation.key = "LoadingText4";
			} else {
				loadingTranslation.key = "LoadingTextFinal";
				flurryController.EndLoadingEvent();
			}
			loadingTranslation.RefreshWidget();
		}
	}
}
