// Stand-in for the Twitter sign-in and sharing wrapper: never signed in; the login and post calls
// print what was asked.
using UnityEngine;

public class TwitterController : MonoBehaviour
{
	public void init() { Debug.Log("Twitter: init"); }
	public bool isLoggedIn() { return false; }
	public void showLogin() { Debug.Log("Twitter: login asked"); }
	public void postStatusUpdate(string status) { Debug.Log("Twitter: post asked: " + status); }
}
