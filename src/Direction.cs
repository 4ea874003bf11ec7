using UnityEngine;

public class Direction : MonoBehaviour {
	
	public Texture		wheelTexture;		//Wheel Texture
	private Rect		wheelPosition;		//Wheel Position	

	public float		maximumAngle=500f;	//How far can the wheel rotate
	public float		wheelSize = 500f;	//Wheel Size
	
	private float 		wheelAngle;			//Wheel Angle
	private float 		wheelTempAngle;		//Wheel Temporal Angle
	
	private Vector2 	wheelCenter;		//Where the wheel position is centered
	public Vector2		deltaPivot = Vector2.zero;	
	
	public float		wheelFreeSpeed = 600f;			//How fast will the wheel return to 0 degree
	
	private Vector2 	touchPosition;		//The position of the touch
	
	public float		RectX = 100f;
	public float		RectY = 25f;
	
	private int 		touchId = -1;
	private bool		wheelBeingHeld;
	void Start () {
		
		//Set The Wheel to the bottom left
		wheelSize = 500f;
		// These assignments override any values set in the Inspector, so maximumAngle is always 90
		// at runtime.
		RectX = 100f;
		RectY = 25f;
		wheelFreeSpeed = 600f;
		maximumAngle = 90f;
		wheelBeingHeld = false;
		wheelPosition = new Rect(RectX,Screen.height - wheelSize - RectY,wheelSize,wheelSize);
		// Screen.height - y turns the top-left GUI rect back into bottom-left screen space, which
		// is what touch.position uses; for the default 500 wheel at (100, 25) on a 1080-high
		// screen the centre is (350, 275).
		wheelCenter = new Vector2(wheelPosition.x + (wheelPosition.width*0.5f), Screen.height - wheelPosition.y - (wheelPosition.height*0.5f));
		wheelAngle = 0.0f;
		
	}
	
	public float GetAngle()
	{
		// Gives -1 to 1 because wheelAngle is clamped to plus or minus maximumAngle while held.
		return (wheelAngle / maximumAngle);
	}
	
	void Update () {
	
		//Check if the Wheel is being held...
		if(wheelBeingHeld){
			
			//Look for the touch that belongs to the wheel
			foreach (Touch touch in Input.touches) {
				
				//Is it from the wheel?
				if(touch.fingerId == touchId){
					
					touchPosition = touch.position;
					
					if(touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended)
						wheelBeingHeld = false;
				}
			}
			
			//Rotate the GUI Wheel!
			//Get the offset angle!
			float t2wAngle = Vector2.Angle(Vector2.up,touchPosition - wheelCenter);
			
			//Avoid flickering when the touch position is in the center of the wheel
			if(Vector2.Distance(touchPosition,wheelCenter) > 20){
			
			//Which side the touch is?
			if(touchPosition.x > wheelCenter.x)
				wheelAngle -= (t2wAngle - wheelTempAngle);
			else
				wheelAngle += (t2wAngle - wheelTempAngle);
			}
			//Limit the Angle
			if(wheelAngle > maximumAngle)
				wheelAngle = maximumAngle;
			else if(wheelAngle < -maximumAngle)
				wheelAngle = -maximumAngle;
			
			// Remembering this frame's angle makes each frame add only the change since the last
			// frame, so the wheel follows the finger incrementally instead of jumping.
			wheelTempAngle = t2wAngle;
			
		}else{
			
			foreach (Touch touch in Input.touches) {
				
				//If I got a brand new Touch
				if(touch.phase == TouchPhase.Began){
					
					//Is the touch is from my wheel?
					if(wheelPosition.Contains(new Vector2(touch.position.x,Screen.height - touch.position.y))){
						
						wheelBeingHeld = true;
						wheelTempAngle = Vector2.Angle(Vector2.up, touch.position - wheelCenter);
						touchId = touch.fingerId;
					}
				}
			}
			
			//No Touch is being precessed on my wheel...
			//Bring the wheel to its default angle (0)
			
			if(!Mathf.Approximately(0f,wheelAngle)){
				
				float rotateAmount = wheelFreeSpeed * Time.deltaTime;
				// Snapping to zero when the step would overshoot stops the wheel oscillating
				// around straight; at 600 per second and 60 fps each step is 10 degrees.
				if(Mathf.Abs(rotateAmount) > Mathf.Abs(wheelAngle)){
					wheelAngle = 0;
					return;
				}
				
				if(wheelAngle > 0){
					wheelAngle -= rotateAmount;
				}
				else{
					wheelAngle += rotateAmount;
				}
			}
		}
	}
	
	void OnGUI(){
		
		Matrix4x4 svMat = GUI.matrix; //save current matrix
		
		//Substitute matrix - only for rotation
		GUIUtility.RotateAroundPivot(-wheelAngle,wheelPosition.center + deltaPivot);
		
		//Draw me wheel!
		GUI.DrawTexture(wheelPosition,wheelTexture);
		
		GUI.matrix = svMat; //restore matrix
	}
}
