/*
 * Turns on-screen NGUI buttons into virtual key state. Self_Create spawns a direction pad and four
 * key buttons under the first UI root, fetches the matching virtual buttons by name from the
 * virtual-key part-method, and binds each button's press callback to a handler that writes the
 * press state into its virtual button. While the pad is pressed by touch, LateUpdate keeps its
 * Direction set to the angle from the pad's center to the touch point. That touch point is found
 * by raycasting each touch against the pad's collider.
 */
using UnityEngine;


public class NGUI_Control_Panel : MonoBehaviour {
	public GameObject prefab_Button_Dic;
	public GameObject prefab_Button_X;
	public GameObject prefab_Button_Z;
	public GameObject prefab_Button_Q;
	public GameObject prefab_Button_E;
	
	public PS_VirtualKeyInput____PartMethod vk_PM;
	
	public NGUI_Control_Panel__Button Button_Dic;
	public NGUI_Control_Panel__Button Button_Z;
	public NGUI_Control_Panel__Button Button_X;
	public NGUI_Control_Panel__Button Button_Q;
	public NGUI_Control_Panel__Button Button_E;
	
	
	/// <summary>
	/// Filled once by Self_Create. The handlers and LateUpdate read these, so they rely on the
	/// panel having been built through Self_Create.
	/// </summary>
	PS_VirtualKeyInput____ButtonBaseType vkButton_Dic;
	PS_VirtualKeyInput____ButtonBaseType vkButton_Z;
	PS_VirtualKeyInput____ButtonBaseType vkButton_X;
	PS_VirtualKeyInput____ButtonBaseType vkButton_Q;
	PS_VirtualKeyInput____ButtonBaseType vkButton_E;

	[SerializeField]
	Collider myCollider;
	[SerializeField]
	UISprite ButtonImageSprite;

	Camera ui2Dcamera;


	public void Link_ButtonEvent()
	{

		Button_Dic.ButtonPress = this.OnClick_Direction;
		Button_Z.ButtonPress = this.OnClick_Z_Button;
		Button_X.ButtonPress = this.OnClick_X_Button;
		Button_Q.ButtonPress = this.OnClick_Q_Button;
		Button_E.ButtonPress = this.OnClick_E_Button;
	}

	/// <summary>
	/// noKeyBoard and State both follow the press flag. As a result, LateUpdate tracks the angle
	/// only from a touch press until its release.
	/// </summary>
	public void OnClick_Direction(bool _press)
	{
		vkButton_Dic.noKeyBoard = _press;
		vkButton_Dic.State = _press;

		vkButton_Dic.ClickTime = float.MaxValue;
	}

	/// <summary>
	/// Same pattern as the direction handler, for the X key; the Z, Q and E handlers below differ
	/// only in which virtual button they write.
	/// </summary>
	public void OnClick_X_Button(bool _press)
	{
		vkButton_X.noKeyBoard = _press;
		vkButton_X.State = _press;
		vkButton_X.ClickTime = float.MaxValue;
	}

	public void OnClick_Z_Button(bool _press)
	{
		vkButton_Z.noKeyBoard = _press;
		vkButton_Z.State = _press;
		vkButton_Z.ClickTime = float.MaxValue;
	}

	public void OnClick_Q_Button(bool _press)
	{
		vkButton_Q.noKeyBoard = _press;
		vkButton_Q.State = _press;
		vkButton_Q.ClickTime = float.MaxValue;
	}

	public void OnClick_E_Button(bool _press)
	{		
		vkButton_E.noKeyBoard = _press;
		vkButton_E.State = _press;
		vkButton_E.ClickTime = float.MaxValue;
	}




	// Update is called once per frame
	void LateUpdate () {
		// Angle tracking runs only while the pad is flagged by touch and held down; otherwise the
		// last Direction is left as it was.
		if (!vkButton_Dic.noKeyBoard)
			return;
	
		if (!vkButton_Dic.State)
			return;



		// Stores NaN when no current touch ray hits the pad's collider.
		vkButton_Dic.Direction = get_HitAngle ();
	}

	float get_HitAngle()
	{

		// Every active touch is checked in order, so with several fingers down, the first one
		// whose ray hits the pad decides the angle.
		Touch[] touches = Input.touches;
		foreach (Touch tc in touches) {
			// Places the touch on the UI camera's near plane and casts along the camera's forward
			// axis for the far-clip distance. RaycastAll collects every hit, so the pad is found
			// even when other colliders lie in front of it.
			Vector3 v3 = ui2Dcamera.ScreenToWorldPoint(new Vector3(tc.position.x, tc.position.y, ui2Dcamera.nearClipPlane));
			RaycastHit[] hits = Physics.RaycastAll(v3, ui2Dcamera.transform.forward, ui2Dcamera.farClipPlane);
			
			bool checkCollide = false;
			foreach (RaycastHit hit in hits) {
				if(hit.collider == myCollider)
				{
					checkCollide = true;
					break;
				}
			}
			
			if(checkCollide)
			{						
				Vector3 buttonCenterPos = ui2Dcamera.WorldToScreenPoint(ButtonImageSprite.transform.position);

				// Adds half the sprite's width and height to its screen position to reach its
				// center. This holds only when the sprite's pivot is its bottom-left corner and
				// widget units match screen pixels.
				buttonCenterPos = new Vector3(buttonCenterPos.x + ButtonImageSprite.width / 2f, buttonCenterPos.y + ButtonImageSprite.height / 2f, 0);
				

				float distanceX = tc.position.x - buttonCenterPos.x;
				float distanceY = tc.position.y - buttonCenterPos.y;
				
				return get_Angle(distanceX, distanceY);

			}
		}

		return float.NaN;
		
	}

	/// <summary>
	/// Maps the offset to a bearing measured clockwise from straight up. For x=1, y=1: atan(1)=45,
	/// so 90−45=45. For x=−1, y=1: atan(−1)=−45, so 270+45=315. For x=1, y=0 the result is 90.
	/// </summary>
	float get_Angle(float _x, float _y)
	{
		float slope = _y / _x;
		float rad = Mathf.Atan (slope);
		float deg = rad * Mathf.Rad2Deg;

		if (_x > 0)
			deg = 90 - deg;
		else
			deg = 270 - deg;

		return deg;
	}


	/// <summary>
	/// Fetches the virtual buttons before Link_ButtonEvent runs. It captures the pad's collider and
	/// sprite from the spawned direction button so get_HitAngle can test against them. It needs a
	/// non-empty UIRoot.list, a camera under the first root, and the virtual-key part-method
	/// loaded.
	/// </summary>
	public static NGUI_Control_Panel Self_Create(GameObject _prefab)
	{
		GameObject panel = Instantiate (_prefab);
		NGUI_Control_Panel NGUI_Panel = panel.GetComponent<NGUI_Control_Panel> ();

		NGUI_Panel.vk_PM = (PS_VirtualKeyInput____PartMethod)PicnicSystem.My.Loaded_Methods [typeof(PS_VirtualKeyInput____PartMethod).Name];

		NGUI_Panel.vkButton_Dic = NGUI_Panel.vk_PM.get_Button ("Direction");
		NGUI_Panel.vkButton_Z = NGUI_Panel.vk_PM.get_Button ("Key_Z");
		NGUI_Panel.vkButton_X = NGUI_Panel.vk_PM.get_Button ("Key_X");
		NGUI_Panel.vkButton_Q = NGUI_Panel.vk_PM.get_Button ("Key_Q");
		NGUI_Panel.vkButton_E = NGUI_Panel.vk_PM.get_Button ("Key_E");

		GameObject buttonDic_Obj = GameObject.Instantiate (NGUI_Panel.prefab_Button_Dic)as GameObject;
		
		// Only the button component's transform is moved under the UI root and reset to unit
		// scale; the instantiated prefab root stays where it was spawned.
		NGUI_Panel.Button_Dic = buttonDic_Obj.GetComponentInChildren<NGUI_Control_Panel__Button> ();
		NGUI_Panel.Button_Dic.transform.parent = UIRoot.list [0].transform;
		NGUI_Panel.Button_Dic.transform.localScale = new Vector3 (1f, 1f, 1f);
		
		// The first camera found under the first UI root serves as the UI camera for the touch
		// raycasts.
		NGUI_Panel.ui2Dcamera = UIRoot.list [0].GetComponentInChildren<Camera> ();
		
		NGUI_Panel.myCollider = NGUI_Panel.Button_Dic.GetComponentInChildren<Collider> ();
		NGUI_Panel.ButtonImageSprite = NGUI_Panel.Button_Dic.GetComponentInChildren<UISprite> ();
		

		
		GameObject button_Z = GameObject.Instantiate (NGUI_Panel.prefab_Button_Z)as GameObject;
		NGUI_Panel.Button_Z = button_Z.GetComponentInChildren<NGUI_Control_Panel__Button> ();
		NGUI_Panel.Button_Z.transform.parent = UIRoot.list [0].transform;
		NGUI_Panel.Button_Z.transform.localScale = new Vector3 (1f, 1f, 1f);
		
		GameObject button_X= GameObject.Instantiate (NGUI_Panel.prefab_Button_X)as GameObject;
		NGUI_Panel.Button_X = button_X.GetComponentInChildren<NGUI_Control_Panel__Button> ();
		NGUI_Panel.Button_X.transform.parent = UIRoot.list [0].transform;
		NGUI_Panel.Button_X.transform.localScale = new Vector3 (1f, 1f, 1f);

		GameObject button_Q= GameObject.Instantiate (NGUI_Panel.prefab_Button_Q)as GameObject;
		NGUI_Panel.Button_Q = button_Q.GetComponentInChildren<NGUI_Control_Panel__Button> ();
		NGUI_Panel.Button_Q.transform.parent = UIRoot.list [0].transform;
		NGUI_Panel.Button_Q.transform.localScale = new Vector3 (1f, 1f, 1f);
		
		GameObject button_E= GameObject.Instantiate (NGUI_Panel.prefab_Button_E)as GameObject;
		NGUI_Panel.Button_E = button_E.GetComponentInChildren<NGUI_Control_Panel__Button> ();
		NGUI_Panel.Button_E.transform.parent = UIRoot.list [0].transform;
		NGUI_Panel.Button_E.transform.localScale = new Vector3 (1f, 1f, 1f);
		
		// Runs last, so every button field is assigned before its callback is set.
		NGUI_Panel.Link_ButtonEvent ();

		return NGUI_Panel;
	}
}
