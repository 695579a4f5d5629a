/*
 * Vibration toggle: reads the saved flag when enabled, flips it on each click, writes every change
 * back to the shared options data, shows the on or off object, and reports 1 or 0 to the analytics
 * controller.
 */
using UnityEngine;

public class BtnVibration : MonoBehaviour {
	
	public GameObject offObject;
	public GameObject onObject;
	
	private bool _isChecked = false;
	
	private SavedOptions optionData;
	
	private FlurryController flurryController;
	
	void Start(){
		flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
	}
	
	public bool isChecked {
		
		get { 
			return _isChecked; 
		}
		
		set {
			Set(value);
		}
	}
	
	void Awake() {
		optionData = transform.root.GetComponent<GUIInterface>().levelData.optionsData;
	}
	
	void OnEnable () {
		if(optionData.optionVibrate == true){
			isChecked = true;
		} else {
			isChecked = false;
		}
	}
	
	void OnClick(){
		if(enabled){
			isChecked = !isChecked;
		}
		if(isChecked){
			flurryController.VibrationClicked(1);	
		} else {
			flurryController.VibrationClicked(0);
		}
	}
	
	/// <summary>
	/// The objects are updated even when the state is unchanged, so enabling with the flag false
	/// still shows offObject, although _isChecked already starts false.
	/// </summary>
	void Set(bool state){
		if(_isChecked != state){
			_isChecked = state;
			optionData.optionVibrate = state;
		}
		if(state){
			offObject.active = false;
			onObject.active = true;
		} else {
			offObject.active = true;
			onObject.active = false;
		}
	}
}
