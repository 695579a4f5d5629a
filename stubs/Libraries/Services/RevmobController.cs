// Stand-in for the RevMob ad service wrapper: prints what was asked and shows nothing.
using UnityEngine;

public class RevmobController : MonoBehaviour
{
	public void ShowFullScreen() { Debug.Log("RevMob: full-screen ad asked"); }
}
