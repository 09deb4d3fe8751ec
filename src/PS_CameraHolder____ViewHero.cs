/*
 * Places the camera behind and above the controlled hero each late update, orbiting around the
 * vertical axis by a yaw that two virtual buttons turn. Init must run before Lookat: it fetches
 * part methods, resolves both buttons and seeds the yaw from the row matching the current scene.
 * The target unit is found lazily.
 */
using UnityEngine;

[System.Serializable]
public class PS_CameraHolder____ViewHero : PS_CameraHolder____View
{
	public float ViewAngle;
	public float Distance = 5.0f;
	public float Height = 1.2f;
	public float KeyAdjustSpeed = 180;
	public float MinDistance = 0.03f;
	public Vector3 targetAdjust = new Vector3(0, 1.3f, 0);
	public bool CtrlCharacterFirst = true;
	public string RotationMinusKey = "Key_Q";
	public string RotationPlusKey = "Key_E";
	
	[SerializeField]
	private PS_VirtualKeyInput____ButtonBaseType button_MinusRotation;
	[SerializeField]
	private PS_VirtualKeyInput____ButtonBaseType button_PlusRotation;
	
	private PS_muRelationship____MoveUnit _viewTarget;
	
	private PS_muRelationship____PartMethod muRelationship;
	private PS_VirtualKeyInput____PartMethod vkInputPM;
	private PS_ExcelDatas____PartMethod ePM;
	
	public void Init(){
		muRelationship = (PS_muRelationship____PartMethod) PicnicSystem.My.Loaded_Methods[typeof(PS_muRelationship____PartMethod).Name];
		vkInputPM = (PS_VirtualKeyInput____PartMethod) PicnicSystem.My.Loaded_Methods[typeof(PS_VirtualKeyInput____PartMethod).Name];
		ePM = (PS_ExcelDatas____PartMethod) PicnicSystem.My.Loaded_Methods[typeof(PS_ExcelDatas____PartMethod).Name];
		
		button_MinusRotation = vkInputPM.get_Button(RotationMinusKey);
		button_PlusRotation = vkInputPM.get_Button(RotationPlusKey);
		
		InitCameraAngle();
		
		return;
	}
	
	public void InitCameraAngle(){
		if(PSSM_SceneLoader.SceneDeclaration == null)
			return;
		
		// The first row matching both type and ID wins; with none, ViewAngle keeps its prior
		// value.
		PS_CameraHolder____ViewHero____InitAngle[] values = ePM.get_WorkbookData<PS_CameraHolder____ViewHero____InitAngle>();
		PS_CameraHolder____ViewHero____InitAngle selected = null;
		foreach (var item in values) {
			if( (item.SceneDeclare_Type == PSSM_SceneLoader.SceneDeclaration.SceneType) && (item.SceneDeclare_ID == PSSM_SceneLoader.SceneDeclaration.SceneID)){
				selected = item;
				break;
			}
		}
		
		if(selected == null) return;
		
		ViewAngle = selected.Anlge_Y;
		
		return;
	}
	
	
	/// <summary>
	/// 내 영웅.
	/// </summary>
	/// <value>
	/// The view target.
	/// </value>
	public PS_muRelationship____MoveUnit viewTarget{
		get{
			if(_viewTarget == null){
				// Cached once found; while the lookup gives null, it is retried every frame.
				_viewTarget = muRelationship.get_FirstMainUnit(muRelationship.CtrlHero.Name);
			}
			return _viewTarget;
		}
	}
		
	
	public override void Lookat(Camera _camera){
		ViewAdjust(_camera);
		ViewCharacter(_camera);
			
		return;
	}
		
	private void ViewCharacter(Camera _camera){
		PS_muRelationship____MoveUnit _mainUnit = viewTarget;
		if( _mainUnit == null ) {
			return;
		}
		
		// 카메라 위치 Update
		Vector3 CameraPos = _mainUnit.Position; 
		
		// Yaw is set first so forward and up can place the camera; e.g. angle 90, distance 5 and
		// height 1.2 put it 5 units along -X and 1.2 above the unit.
		_camera.transform.eulerAngles = new Vector3(0, ViewAngle, 0);
		CameraPos += _camera.transform.forward * (-1.0f * Distance);
		CameraPos += _camera.transform.up * Height;
		
		_camera.transform.position = CameraPos;
		
		// 카메라 방향 Update
		Vector3 targetPos = new Vector3( (_mainUnit.Position.x + targetAdjust.x),  (_mainUnit.Position.y + targetAdjust.y),  (_mainUnit.Position.z + targetAdjust.z));
		// LookAt then pitches the camera toward a point raised by targetAdjust, replacing the
		// rotation set above.
		_camera.transform.LookAt(targetPos);

	}
		
	private void ViewAdjust(Camera _camera){
		if(button_MinusRotation.State){
			// Scaled by deltaTime: with speed 180, holding the key turns 180 degrees per second of
			// game time.
			ViewAngle -= Time.deltaTime * KeyAdjustSpeed;
		}
		if(button_PlusRotation.State){
			ViewAngle += Time.deltaTime * KeyAdjustSpeed;
		}
		
		// C# % keeps the sign, so the angle stays within (-360, 360): 370 becomes 10 and -370
		// becomes -10.
		ViewAngle %= 360;
		
		return;
	}
	
	public override void Ctrl(string _com){
		return;
	}
	
	public float get_GlobalAngle(float localAngle){
		return localAngle + ViewAngle;
	}
}
