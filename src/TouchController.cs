/*
 * Turns keyboard keys and EasyTouch swipes into GestureType values broadcast on the static
 * On_Gesture event. Keys are polled once per frame by a coroutine started in Start. Swipes arrive
 * through EasyTouch handlers that are subscribed while enabled and go through Swipe. Both paths
 * are blocked by isInputsDisabled and by a false isInputControll.
 */
using UnityEngine;
using System.Collections;


public class TouchController : MonoBehaviour
{
	
	public enum GestureType
	{
		LeftSwipe,
		RightSwipe,
		UpSwipe,
		DownSwipe,
		SingleTap,
		DubbleTap

	};
	
	private bool isAction;
	public bool isInputsDisabled = false;
	public static TouchController Instance;
	public bool isInputControll = true;
	
	public delegate void GestureHandler(GestureType type);
	/// <summary>
	/// It is raised without a null check, so it must have at least one subscriber before any input
	/// arrives or raising it throws.
	/// </summary>
	public static event GestureHandler On_Gesture;
	
	private Vector2 insPosition;
	
	void Awake()
	{
    	Instance = this;
	}
	
	void Start()
	{
		StartCoroutine(UpdateGestures());
	}
	
	IEnumerator UpdateGestures()
	{
		while(true)
		{
			TouchandInputControll ();
			
			
			// Yielding 0 resumes on the next frame, so input is polled once per frame.
			yield return 0;
		}
	}

	/// <summary>
	/// Codes 1 to 4 map to right, left, up and down. Any other value raises nothing.
	/// </summary>
	public void Swipe(int value)
	{

		if(isInputsDisabled)
		{
		 return;
		}
	   
		if(isInputControll)
		{
			if(value == 1){
				
				On_Gesture(GestureType.RightSwipe);
				
			}else if(value == 2)
			{
				
				On_Gesture(GestureType.LeftSwipe);
				
			}else if(value == 3)
			{
				
				On_Gesture(GestureType.UpSwipe);
				
				
			}else if(value == 4){
				
				On_Gesture(GestureType.DownSwipe);
				
				
			}
			
			value = 0;
			
		}
	
	}
	
	void TouchandInputControll()
	{

		if(isInputsDisabled)
		{
		    return;
		}
	   
		if(isInputControll)
		{
			////////////////////KEYDOWN///////////////////
			
			if(Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S))
			{
				On_Gesture(GestureType.DownSwipe);
			}
			else if(Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.W))
			{
				On_Gesture(GestureType.UpSwipe);
			}
			else if(Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.D))
			{
				On_Gesture(GestureType.RightSwipe);
			}
			else if(Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.A))
			{
				On_Gesture(GestureType.LeftSwipe);
			}
			
			if(Input.GetKeyDown(KeyCode.LeftShift) || Input.GetKeyDown(KeyCode.RightShift) || Input.GetKeyDown(KeyCode.F))
			{
				On_Gesture(GestureType.SingleTap);
			}
			
		}
		
	}
	
	void OnEnable()
	{

        EasyTouch.On_SwipeStart += On_SwipeStart;
        EasyTouch.On_Swipe += On_Swipe;
        EasyTouch.On_SwipeEnd += On_SwipeEnd;

	}
	
	void OnDisable()
	{     
		 // Unsubscribing on both disable and destroy is harmless, because removing a handler that
		 // is not attached does nothing.
		 UnsubscribeEvent();
	}
	
	void OnDestroy()
	{
		 UnsubscribeEvent();
	}
	
	void UnsubscribeEvent()
	{
		EasyTouch.On_SwipeStart -= On_SwipeStart;
		EasyTouch.On_Swipe -= On_Swipe;
		EasyTouch.On_SwipeEnd -= On_SwipeEnd;
	}


	void On_SwipeStart( Gesture gesture){
		
		if (gesture.fingerIndex == 0){
		}
	}
	
	
	
	void On_Swipe( Gesture gesture){
		
		// Swipe detection    
		// Only with the first gesture  
		
		if(isAction == false){
			
			
			if (gesture.swipe == EasyTouch.SwipeType.Right)
			{
				isAction = true;
				Instance.Swipe(1);
				
			}
			else if (gesture.swipe == EasyTouch.SwipeType.Left)
			{
				isAction = true;
				Instance.Swipe(2);
				
			}else if(gesture.swipe == EasyTouch.SwipeType.Up)
			{
				
				isAction = true;
				Instance.Swipe(3);
				
			}else if(gesture.swipe == EasyTouch.SwipeType.Down)
			{
				
				isAction = true;
				Instance.Swipe(4);
				
			}
		}
		
		
		gesture.deltaTime = 0;
		
	}
	
	
	
	void On_SwipeEnd(  Gesture gesture){
		isAction = false;
	}
	
}
