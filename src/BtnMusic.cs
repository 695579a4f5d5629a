/*
 * Checkbox for music. When enabled it mirrors optionsData.optionMusic. Every Set call sets the
 * Music audio category volume to 1 or 0 and swaps the on/off objects, and clicks are also reported
 * to flurryController.
 */
using UnityEngine;

public class BtnMusic : MonoBehaviour {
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
	
	void Start () {
		flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
	}
	
	void Awake(){
		// Fetched in Awake because OnEnable reads optionData before Start runs.
		optionData = transform.root.GetComponent<GUIInterface>().levelData.optionsData;
	}
	
	void OnEnable(){
		if(optionData.optionMusic){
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
			flurryController.MusicOnOff(1);
		}
		else{
			flurryController.MusicOnOff(0);
		}
	}
	
	void Set(bool state){
		// Only a real change is written to optionData. The volume and objects below are applied
		// even when the state is unchanged, so OnEnable re-applies them.
		if(_isChecked!=state){
			_isChecked=state;
			optionData.optionMusic=state;
		}
		
		if(state == true){
			offObject.active = false;
			onObject.active = true;
			AudioController.SetCategoryVolume("Music",1);
		}
		else{
			offObject.active = true;
			onObject.active = false;
			AudioController.SetCategoryVolume("Music",0);
		}
	}
}
