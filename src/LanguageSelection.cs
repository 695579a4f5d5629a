/*
 * Fills an NGUI popup list with the names of the language assets known to Localization and selects
 * the current language. Choosing an item from the list sets that language as current.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Language Selection")]
[RequireComponent(typeof(UIPopupList))]
public class LanguageSelection : MonoBehaviour
{
    UIPopupList mList;

    void Start ()
    {
        mList = GetComponent<UIPopupList>();

        UpdateList();

        // Tells the popup to send the chosen item's text to OnLanguageSelection on this object.
        mList.eventReceiver = gameObject;
        mList.functionName = "OnLanguageSelection";
    }

    void UpdateList ()
    {
        if (Localization.instance != null && Localization.instance.languages != null)
        {
            // The list is cleared before refilling, so the entries exist only when Localization
            // and its languages array are present. Null language assets are skipped.
            mList.items.Clear();

            for (int i = 0, imax = Localization.instance.languages.Length; i < imax; ++i)
            {
                TextAsset asset = Localization.instance.languages[i];

                if (asset != null)
                {
                    mList.items.Add(asset.name);
                }
            }

            // Shows the active language as the popup's current choice.
            mList.selection = Localization.instance.currentLanguage;
        }
    }

    void OnLanguageSelection (string language)
    {
        if (Localization.instance != null)
        {
            Localization.instance.currentLanguage = language;
        }
    }
}
