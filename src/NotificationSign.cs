/*
 * Queues title and description pairs and shows them one at a time on a sliding sign. One polling
 * coroutine slides the sign in when it is free; the tween callback shows the queue head, removes
 * it and starts a 3-second timer that clears the text and slides the sign back, after which
 * StopNotification frees the sign.
 */
using UnityEngine;
using System.Collections;

public class NotificationSign : MonoBehaviour {
	
	public UILabel titleText;
	public UILabel descText;
	
	private struct Notification{
		public string title;
		public string description;
		
		public Notification(string newTitle, string newDescription){
			title = newTitle;
			description = newDescription;
		}
	}
	
	public ArrayList notificationsList; // All notifications that haven't been seen yet if shown;
	
	private bool isShowing;
	private bool queuingNotifications;
	private TweenPosition uiTween;
	
	void Awake(){
		notificationsList = new ArrayList();
		uiTween = GetComponent<TweenPosition>();
	}
	
	public void AddNotification(string title, string content){
		notificationsList.Add(new Notification(title, content));
		StartNotification();
	}
		
	void StartNotification(){
		// Keeps a single ProcessNotification loop running; notifications added meanwhile are
		// picked up by that loop.
		if(!queuingNotifications){
			queuingNotifications = true;
			CoroutineManager.StartCoroutine(ProcessNotification());
		}
	}
		
	IEnumerable ProcessNotification(){
		while(notificationsList.Count > 0){
			// isShowing stays true from slide-in until StopNotification, so polling every 0.5 s
			// never starts a second slide-in over one still shown.
			if(!isShowing){
				isShowing = true;
				
				ClearText();
					
				uiTween.from = new Vector3(0, 230, 0);
				uiTween.to = new Vector3(0, 125, 0);
				uiTween.duration = 0.5f;
				uiTween.callWhenFinished = "ShowNotification";
				uiTween.Play(true);
			}
			yield return new CoroutineManager.WaitForSeconds(0.5f);
		}
		queuingNotifications = false;
	}
	
	void ShowNotification(){
		titleText.text = ((Notification)notificationsList[0]).title;
		descText.text = ((Notification)notificationsList[0]).description;
		notificationsList.RemoveAt(0);
		CoroutineManager.StartCoroutine(CloseNotification());
	}
	
	IEnumerable CloseNotification(){
		yield return new CoroutineManager.WaitForSeconds(3f);
		ClearText();
		uiTween.callWhenFinished = "StopNotification";
		uiTween.Play(false);
	}
		
	void ClearText(){
		titleText.text = string.Empty;
		descText.text = string.Empty;
	}
	
	void StopNotification(){
		isShowing = false;
	}
}
