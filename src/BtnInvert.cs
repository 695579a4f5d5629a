/*
 * Checkbox for inverted controls. When enabled it mirrors optionsData.invertControl, stores and
 * broadcasts changes through Set, and reports each click to flurryController as 1 or 0.
 */
using UnityEngine;

public class BtnInvert : MonoBehaviour {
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
	
	/// <summary>
	/// Fetched in Awake because OnEnable, which reads optionData, runs before Start.
	/// </summary>
	void Awake(){
		optionData = transform.root.GetComponent<GUIInterface>().levelData.optionsData;
	}
	
	void OnEnable(){
		if(optionData.invertControl){
			isChecked=true;
		}
		else{
			isChecked=false;
		}
	}
	
	
	void OnClick(){
		// The state flips only while this component is enabled, but the report below is sent
		// either way.
		if(enabled){
			isChecked = !isChecked;
		}
		if(isChecked){
			flurryController.InvertControl(1);
		}
		else{
			flurryController.InvertControl(0);
		}
	}
	
	void Set(bool state){
		// Storing and broadcasting happen only on a real change, but the on/off objects below are
		// refreshed on every call.
		if(_isChecked!=state){
			_isChecked=state;
			optionData.invertControl=state;
			Messenger.Broadcast<bool>("InvertControl",state);
		}
		
		if(state == true){
			offObject.active = false;
			onObject.active = true;
		}
		else{
			offObject.active = true;
			onObject.active = false;
		}
	}
}
