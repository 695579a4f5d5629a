using UnityEngine;

/// <summary>
/// Localised label: shows the current language's text for key on the UILabel of its object.
/// </summary>
public class UILanguage : MonoBehaviour
{
	public string key;
	
	private void Start()
	{
		RefreshWidget();
	}
	
	/// <summary>Sent by Localization when the language changes.</summary>
	private void OnLocalize(Localization localization)
	{
		RefreshWidget();
	}
	
	/// <summary>
	/// Called after key changes, and by BroadcastMessage("RefreshWidget"). A label with no key yet
	/// keeps its text.
	/// </summary>
	public void RefreshWidget()
	{
		UILabel label = GetComponent<UILabel>();
		if(label != null && !string.IsNullOrEmpty(key) && Localization.instance != null)
		{
			label.text = Localization.instance.Get(key);
		}
	}
}
