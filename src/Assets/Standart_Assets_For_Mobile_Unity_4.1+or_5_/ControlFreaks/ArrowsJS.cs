/*
 * Aims the object named Player by turning it with on-screen arrows or the W, A, S and D keys, and
 * sets Throw.ThrowB from a throw button or Space. Start sets Har.GameState to 0 and lays out the
 * button rectangles once from the screen size. Update tests touches and keys against those
 * rectangles while GameState is 0, and OnGUI draws the same rectangles, so the drawn buttons match
 * the touch areas. turnRange and turnVRange add up the turning done so far to keep yaw and pitch
 * within limits. Escape loads the scene named Men in any state.
 */
using UnityEngine;

[System.Serializable]
public class ArrowsJS : MonoBehaviour
{
	/// <summary>
	/// Turn rate in degrees per second, scaled by Time.deltaTime each frame.
	/// </summary>
	private int 	turnSpeed = 25;
	/// <summary>
	/// Total yaw applied so far, kept near -80 to 80.
	/// </summary>
	public float 	turnRange;
	/// <summary>
	/// Total pitch applied so far, kept near -30 to 45.
	/// </summary>
	public float 	turnVRange;
	
	private GameObject 	Player;
	private Transform 	PlayerT;
	private Vector2		touchPosition;
	public Texture2D 	ArrowU;
	private Rect 		ArrowUT;
	public Texture2D 	ArrowL;
	private Rect 		ArrowLT;
	public Texture2D 	ArrowR;
	private Rect 		ArrowRT;
	public Texture2D 	ArrowD;
	private Rect 		ArrowDT;
	public Texture2D 	ThrowD;
	private Rect 		ThrowDT;
	private Rect 		SmallCamOnOff;


	public void  Start (){
		
		Har.GameState = 0;
		
		Player 		= GameObject.Find("Player");
		PlayerT 	= Player.transform;

		// Buttons are squares with a side of 10% of the screen width, with the arrow row at 80% of
		// the height. On a 1280x720 screen each is 128 px and the row starts at y 576, so the up
		// arrow sits at y 448, above the down arrow.
		ArrowLT 		= new Rect(Screen.width*0.01f, 	Screen.height*0.8f, 			Screen.width*0.1f, Screen.width*0.1f);
		ArrowDT 		= new Rect(Screen.width*0.11f, 	Screen.height*0.8f, 			Screen.width*0.1f, Screen.width*0.1f);
		ArrowUT 		= new Rect(Screen.width*0.11f, 	Screen.height*0.8f-(Screen.width*0.1f), Screen.width*0.1f, Screen.width*0.1f);
		ArrowRT 		= new Rect(Screen.width*0.21f, 	Screen.height*0.8f, 			Screen.width*0.1f, Screen.width*0.1f);
		
		ThrowDT 		= new Rect(Screen.width*0.7f, 	Screen.height*0.8f, 		Screen.width*0.1f, Screen.width*0.1f);
		
		// Sized from the screen height, unlike the other buttons; it is only drawn here.
		SmallCamOnOff	= new Rect(Screen.width*0.01f, 	Screen.height*0.24f, 		Screen.height*0.1f, Screen.height*0.1f);
	
	}
	
	public void  Update (){
		
		if(Har.GameState==0){

			for (int i = 0; i < Input.touchCount; ++i){
				touchPosition					= Input.GetTouch(i).position;
				// Touch positions have their origin at the bottom-left while GUI rectangles have
				// it at the top-left, so y is flipped before the Contains tests.
				touchPosition.y					= Screen.height - touchPosition.y;
					
				if(ArrowUT.Contains(touchPosition)){
					
					// The limit is checked before the step, so pitch can pass it by one step; at
					// 25 degrees per second and 0.02 s per frame that is 0.5 degrees.
					if(turnVRange > -30){
						Vector3 angles = PlayerT.localEulerAngles;
						angles.x-= turnSpeed * Time.deltaTime;
						PlayerT.localEulerAngles = angles;

						turnVRange-= turnSpeed * Time.deltaTime;
					}
				}
				if(ArrowLT.Contains(touchPosition)){
					
					if(turnRange > -80){
						Vector3 angles = PlayerT.localEulerAngles;
						angles.y-= turnSpeed * Time.deltaTime;
						PlayerT.localEulerAngles = angles;
						turnRange-= turnSpeed * Time.deltaTime;
					}
					
				}
				if(ArrowDT.Contains(touchPosition)){
					
					if(turnVRange < 45){
						Vector3 angles = PlayerT.localEulerAngles;
						angles.x+= turnSpeed * Time.deltaTime;
						PlayerT.localEulerAngles = angles;
						turnVRange+= turnSpeed * Time.deltaTime;
					}
				}
				if(ArrowRT.Contains(touchPosition)){
					if(turnRange < 80){
						Vector3 angles = PlayerT.localEulerAngles;
						angles.y+= turnSpeed * Time.deltaTime;
						PlayerT.localEulerAngles = angles;
						turnRange+= turnSpeed * Time.deltaTime;
					}

				}
				
				if(ThrowDT.Contains(touchPosition)){
					// Only raised here; nothing in this class clears it.
					Throw.ThrowB			= true;
				}	
					
					
			}

				// The keyboard repeats the touch controls with the same limits, so both inputs
				// share turnRange and turnVRange.
				if(Input.GetKey(KeyCode.Space)){
					Throw.ThrowB = true;
				}	
				if(Input.GetKey(KeyCode.W)){
					
					if(turnVRange > -30){
						Vector3 angles = PlayerT.localEulerAngles;
						angles.x-= turnSpeed * Time.deltaTime;
						PlayerT.localEulerAngles = angles;
						
						turnVRange-= turnSpeed * Time.deltaTime;
					}
				}
				
				if(Input.GetKey(KeyCode.A)){
					
					if(turnRange > -80){
						Vector3 angles = PlayerT.localEulerAngles;
						angles.y-= turnSpeed * Time.deltaTime;
						PlayerT.localEulerAngles = angles;
						turnRange-= turnSpeed * Time.deltaTime;
					}
					
				}
				
				if(Input.GetKey(KeyCode.S)){
					
					if(turnVRange < 45){
						Vector3 angles = PlayerT.localEulerAngles;
						angles.x+= turnSpeed * Time.deltaTime;
						PlayerT.localEulerAngles = angles;
						turnVRange+= turnSpeed * Time.deltaTime;
					}
				}
				
				if(Input.GetKey(KeyCode.D)){
					if(turnRange < 80){
						Vector3 angles = PlayerT.localEulerAngles;
						angles.y+= turnSpeed * Time.deltaTime;
						PlayerT.localEulerAngles = angles;
						turnRange+= turnSpeed * Time.deltaTime;
					}
					
				}
		}
		
		if(Input.GetKey(KeyCode.Escape)){
			Application.LoadLevel("Men");
		}
	}
	
	public void  OnGUI (){
		
		if(Har.GameState==0){
			
			GUI.DrawTexture(ArrowLT, ArrowL);
			
			
				// The icon follows SmallCamera.CamOff, using the left arrow texture when it is
				// false and the right one when it is true.
				if(SmallCamera.CamOff==false)
					GUI.DrawTexture(SmallCamOnOff, ArrowL);
				if(SmallCamera.CamOff==true)
					GUI.DrawTexture(SmallCamOnOff, ArrowR);
			
				GUI.DrawTexture(ArrowDT, ArrowD);
				GUI.DrawTexture(ArrowUT, ArrowU);
				GUI.DrawTexture(ArrowRT, ArrowR);
				
				GUI.DrawTexture(ThrowDT, ThrowD);
		}
	}
}
