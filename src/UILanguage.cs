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
	
	/// <summary>
	/// Called after key changes, and by BroadcastMessage("RefreshWidget").
	/// </summary>
	public void RefreshWidget()
	{
		UILabel label = GetComponent<UILabel>();
		if(label != null && Localization.instance != null)
		{
			label.text = Localization.instance.Get(key);
		}
	}
}
