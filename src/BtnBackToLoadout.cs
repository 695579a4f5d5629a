/*
 * Loads the infiniteSkyLoadout scene whenever this object receives a click.
 */
using UnityEngine;

public class BtnBackToLoadout : MonoBehaviour {
	private void OnClick(){
		Application.LoadLevel("infiniteSkyLoadout");
	}
}
