// Stand-in for the Facebook sign-in and sharing wrapper: never signed in; the login and post
// calls print what was asked.
using UnityEngine;

public class FacebookController : MonoBehaviour
{
	public void init() { Debug.Log("Facebook: init"); }
	public bool isSessionValid() { return false; }
	public void loginWithRequestedPermissions(string[] permissions) { Debug.Log("Facebook: login asked for " + string.Join(",", permissions)); }
	public void showPostMessageDialogWithOptions(string link, string linkName, string linkToImage, string caption)
	{
		Debug.Log("Facebook: post asked: " + caption);
	}
}
