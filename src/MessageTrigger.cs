/*
 * When an object named toby or arrowTrigger enters, waits delay seconds, then plays the attached
 * audio once and sends each message to its matching object, with or without a float.
 */
using UnityEngine;

public class MessageTrigger : MonoBehaviour {
	public GameObject[] objectsToSendMessages;
	public string[] messages;
	public float[] values;
	public float delay;
	public bool oneUseOnly;
	
	bool isUsed;
	bool isPlayedSound;

	void OnTriggerEnter2D (Collider2D other)
	{
		//TRIGGER TRIGGER
		if(other.name=="toby" || other.name=="arrowTrigger"){ 
			// In one-use mode, later entries are ignored after the first.
			if(oneUseOnly && !isUsed){
				isUsed=true;
				Invoke ("SendMessagesDelayed", delay);
			}
			else if(!oneUseOnly){
				Invoke ("SendMessagesDelayed", delay);
			}
			else{
				return;
			}
		}
	}
	
	void SendMessagesDelayed()
	{
		if(GetComponent<AudioSource>()!=null && !isPlayedSound){
			isPlayedSound=true;
			GetComponent<AudioSource>().Play();
		}
		// Messages are sent only when both arrays have the same nonzero length. A non-empty values
		// array is read at the same index, so it needs at least that many entries.
		if(objectsToSendMessages.Length >0 && messages.Length == objectsToSendMessages.Length){
			for(int i=0;i < objectsToSendMessages.Length;i++){
				if(values.Length >0){
					objectsToSendMessages[i].SendMessage(messages[i], values[i]);
				}
				else{
					objectsToSendMessages[i].SendMessage(messages[i]);
				}
			}
		}
	}
}
