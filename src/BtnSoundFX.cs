/*
 * Checkbox for sound effects. When enabled it mirrors optionsData.optionSound. Every Set call sets
 * the SoundFX audio category volume to 1 or 0 and swaps the on/off objects, and clicks are
 * reported to flurryController as 1 or 0.
 */
using UnityEngine;

public class BtnSoundFX : MonoBehaviour {
	public GameObject offObject;
	public GameObject onObject;
	bool _isChecked;
	
	private SavedOptions optionData;
	private FlurryController flurryController;
	
	public bool isChecked {
		get {
			return _isChecked;
		}
		
		set {
			Set(value);
		}
	}
	
	// Use this for initialization
	void Start () {
		flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
	}
	
	void Awake(){
		// Fetched in Awake because OnEnable reads optionData before Start runs.
		optionData = transform.root.GetComponent<GUIInterface>().levelData.optionsData;
	}
	
	void OnEnable(){
		if(optionData.optionSound){
			isChecked=true;
		}
		else{
			isChecked=false;
		}
	}
	
	void OnClick(){
		if(enabled){
			isChecked = !isChecked;
		}
		if(isChecked){
			flurryController.SoundOnOffClicked(1);
		}
		else{
			flurryController.SoundOnOffClicked(0);
		}
	}
	
	void Set(bool state){
		// Only a real change is written to optionData. The volume and objects below are applied on
		// every call, so enabling the button re-applies the saved state.
		if(_isChecked!=state){
			_isChecked=state;
			optionData.optionSound=state;
		}
		
		if(state==true){
			offObject.active=false;
			onObject.active=true;
			AudioController.SetCategoryVolume("SoundFX",1);
		}
		else{
			offObject.active=true;
			onObject.active=false;
			AudioController.SetCategoryVolume("SoundFX",0);
		}
	}
}
