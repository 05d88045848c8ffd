/*
 * Logs every gesture that TouchController raises. It subscribes on enable and unsubscribes on
 * disable, so a disabled object leaves no handler on the static event.
 */
using UnityEngine;


public class EventManager : MonoBehaviour {


	
	void OnEnable()
	{
		TouchController.On_Gesture += TestGesture;
	}
	
	void OnDisable()
	{
		TouchController.On_Gesture -= TestGesture;
	}
	
	void TestGesture(TouchController.GestureType type)
	{
		Debug.Log(type);
	}
}
