/*
 * Sets Time.timeScale on key press: key_0_1 to 0.1, key_1 to 1 and key_4 to 4; if several keys go
 * down in one frame, the earliest listed wins.
 */
using UnityEngine;

[PS_Maker_of_PartMethod("Debug", null, "", "", false)]
public class PS_TimeScaler____PartMethod : PS_PartMethod_Run
{
	public string key_0_1 = "1";
	public string key_1 = "2";
	public string key_4 = "3";
	
	
	
	public override void AllCreated(){
	}
	
	public override void once_OnGUI(){
	}
	
	public override void once_Update(){
	}
	
	public override void once_LateUpdate(){
		if(Input.GetKeyDown(key_0_1)){
			Time.timeScale = 0.1f;
		}
		else if(Input.GetKeyDown(key_1)){
			Time.timeScale = 1.0f;
		}
		else if(Input.GetKeyDown(key_4)){
			Time.timeScale = 4.0f;
		}
		
		return;		
	}
}
