/*
 * Queues warning signs and plays them one at a time with iTween. StartMessage appends a sign by
 * 1-based id and calls PlayMessage, which does nothing while a sign is showing. A sign slides in
 * from a side chosen by its index and slides out through a ScrapMessage callback. DisableMessage
 * then restores the sign, hides it, broadcasts WarningFinish and plays the next queued sign.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class WarningSplash : MonoBehaviour {
	
	
	public GameObject[] signs = new GameObject[7];
	
	//0-warning
	//1-charger
	//2-clusterbomb
	//3-EnemyWave
	//4-staffCommander
	//5-Reinforcement
	//6-BossIncoming
	
	private GameObject messageObj;
	private ArrayList messagesList;
	private bool isRunning;

    private Vector3 messageOriginPos;
	
	private float maxXValue = 490;
	private float minXValue = -490;
	
	private float maxYValue = 225;
	private float minYValue = -225;

    void OnEnable()
    {
		messagesList = new ArrayList();
        isRunning = false;
    }

    public void StartMessage(int messageId)
    {
        // Ids run from 1 to signs.Length, so id 1 selects signs[0]; any other id only logs.
        if (messageId > 0 && messageId <= signs.Length)
        {
			messagesList.Add(signs[messageId - 1] as GameObject);
			PlayMessage();
        }
        else
        {
            Debug.Log("Wrong message ID");
        }
    }

    private void PlayMessage()
    {
        if (!isRunning)
        {
            isRunning = true;
			// Takes the oldest queued sign, so signs show in the order requested.
			messageObj = messagesList[0] as GameObject;
			messagesList.RemoveAt(0);
			messageObj.SetActiveRecursively(true);
            
			// remember the original position
            messageOriginPos = messageObj.transform.position;

			// Indexes 0 to 2 enter from x 490 and leave to -490, and index 6 enters from y 225 and
			// leaves to -225. Others enter from -225 and leave to 225. A sign missing from signs
			// gets -1 and takes the horizontal path.
			int signValue = FindSign(messageObj);
			if (signValue < 3)
			{
				//horizontal sign
				iTween.MoveFrom(messageObj, iTween.Hash("x", maxXValue, "time", 2.0f, "easetype", iTween.EaseType.easeOutExpo, 
	                                          "oncomplete", "ScrapMessageHorizontal", "oncompletetarget", this.gameObject));
			}
			else if (signValue == 6)
			{
				//center sign
				iTween.MoveFrom(messageObj, iTween.Hash("y", maxYValue, "time", 1.0f, "easetype", iTween.EaseType.easeOutExpo, 
	                                          "oncomplete", "ScrapMessageDown", "oncompletetarget", this.gameObject));	
			}
			else
			{
				//vertical sign
				iTween.MoveFrom(messageObj, iTween.Hash("y", minYValue, "time", 1.0f, "easetype", iTween.EaseType.easeOutExpo, 
	                                          "oncomplete", "ScrapMessageUp", "oncompletetarget", this.gameObject));	
			}

        }
    }

    private void ScrapMessageHorizontal()
    {
        iTween.MoveTo(messageObj, iTween.Hash("x", minXValue, "time", 2.0f, "delay", 1.0f, "easetype", iTween.EaseType.easeOutExpo, 
            "oncomplete", "DisableMessage", "oncompletetarget", this.gameObject));
    }

    private void ScrapMessageUp()
    {
        iTween.MoveTo(messageObj, iTween.Hash("y", maxYValue, "time", 1.0f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutExpo,
            "oncomplete", "DisableMessage", "oncompletetarget", this.gameObject));
    }
	
	private void ScrapMessageDown()
	{
		iTween.MoveTo(messageObj, iTween.Hash("y", minYValue, "time", 1.0f, "delay", 1.0f, "easetype", iTween.EaseType.easeOutExpo, 
            "oncomplete", "DisableMessage", "oncompletetarget", this.gameObject));
	}

    private void DisableMessage()
    {
        // MoveTo leaves the sign at its exit point, so the position is reset for the next MoveFrom
        // to end in the right place.
        messageObj.transform.position = messageOriginPos;
        messageObj.SetActiveRecursively(false);
        Messenger.Broadcast("WarningFinish");
        // This must be cleared before the call below, or PlayMessage would skip the next sign.
        isRunning = false;
		
		// for multiparallel messages
		if (messagesList.Count > 0) {
        	PlayMessage();	
		}
    }

	private int FindSign(GameObject theSign)
	{
		for(int i = 0; i < signs.Length; i++)
		{
			if(signs[i].Equals(theSign))
				return i;
		}
		return -1;
	}
}
