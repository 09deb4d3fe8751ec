/*
 * Debug part method that turns four arrow keys into an eight-way direction on one virtual button
 * each late update. Start resolves the button by key name and needs vkiPM, which AllCreated sets.
 * The button is the only shared state, and whatever reads it sees the state and direction written
 * here.
 */
using UnityEngine;

[PS_Maker_of_PartMethod("Debug", null, "", "", false)]
public class PS_TestAngleInput____PartMethod : PS_PartMethod_Run
{
	[SerializeField]
	private PS_VirtualKeyInput____PartMethod vkiPM;
    public string targetKey = "Direction";
	public KeyCode LeftKey = KeyCode.LeftArrow;
	public KeyCode RightKey = KeyCode.RightArrow;
	public KeyCode UpKey = KeyCode.UpArrow;
	public KeyCode DownKey = KeyCode.DownArrow;
	
	[SerializeField]
	private PS_VirtualKeyInput____ButtonBaseType targetButton;

    private void Start() {
        targetButton = vkiPM.get_Button(targetKey);
    }

    public override void AllCreated(){
		vkiPM = (PS_VirtualKeyInput____PartMethod) pSystem.Loaded_Methods[typeof(PS_VirtualKeyInput____PartMethod).Name];
	}
	
	public override void once_Update(){
	}
	
	public override void once_LateUpdate(){
		Button_check();
	}
	
	public override void once_OnGUI(){

	}
	
	private void Button_check(){
		// With noKeyBoard set, keys are ignored and the state and direction are left as they are.
		if(targetButton.noKeyBoard){
			return;
		}
		
		
		
		// Directions are degrees clockwise from up: 0 up, 90 right, 180 down, 270 left, with
		// diagonals between. Each branch requires exactly its listed keys, so right+up gives 45,
		// but right+up+down matches nothing.
		if(	!Input.GetKey(LeftKey)		&&	Input.GetKey(RightKey)			&&	Input.GetKey(UpKey)			&&	!Input.GetKey(DownKey)		){
			// 우상단
			targetButton.State = true;
			targetButton.Direction = 45;
		}
		else if(!Input.GetKey(LeftKey) 		&&	Input.GetKey(RightKey)			&&	!Input.GetKey(UpKey) 		&&	!Input.GetKey(DownKey)		){
			// 우
			targetButton.State = true;
			targetButton.Direction = 90;
		}
		else if(!Input.GetKey(LeftKey)		&&	Input.GetKey(RightKey)			&&	!Input.GetKey(UpKey)		&&	Input.GetKey(DownKey)		){
			// 우하단
			targetButton.State = true;
			targetButton.Direction = 135;
		}
		else if(!Input.GetKey(LeftKey)		&&	!Input.GetKey(RightKey)			&&	!Input.GetKey(UpKey)		&&	Input.GetKey(DownKey)		){
			// 하
			targetButton.State = true;
			targetButton.Direction = 180;
		}
		else if(Input.GetKey(LeftKey)		&&	!Input.GetKey(RightKey)			&&	!Input.GetKey(UpKey)		&&	Input.GetKey(DownKey)		){
			// 좌하단
			targetButton.State = true;
			targetButton.Direction = 225;
		}
		else if(Input.GetKey(LeftKey)		&&	!Input.GetKey(RightKey)			&&	!Input.GetKey(UpKey)		&&	!Input.GetKey(DownKey)		){
			// 좌
			targetButton.State = true;
			targetButton.Direction = 270;
		}
		else if(Input.GetKey(LeftKey)		&&	!Input.GetKey(RightKey)			&&	Input.GetKey(UpKey)			&&	!Input.GetKey(DownKey)		){
			// 좌상단
			targetButton.State = true;
			targetButton.Direction = 315;
		}
		else if(	!Input.GetKey(LeftKey)		&&	!Input.GetKey(RightKey)			&&	Input.GetKey(UpKey)			&&	!Input.GetKey(DownKey)		){
			// 상
			targetButton.State = true;
			targetButton.Direction = 0;
		}
		else{
			// Any other combination, including no keys or opposite keys held together, clears the
			// button and sets the direction to -1.
			targetButton.State = false;
			targetButton.Direction = -1;
			// 입력 없음
		}
	}
}
