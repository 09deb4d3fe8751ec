using UnityEngine;
using System.Collections.Generic;

[PS_Maker_of_PartMethod("Camera", null, "", "", false)]
public class PS_CameraHolder____PartMethod : PS_PartMethod_Run
{
	/// <summary>
	/// CameraUnit의 Member
	/// </summary>
	public bool SmoothLink; //카메라가 목적위치로 부드럽게 이동하게 하는 여부
	
	/// <summary>
	/// 시점의 주인?.
	/// </summary>
	[SerializeField]
	private Camera mainCamera;
	[SerializeField]
	private PS_CameraHolder____View _curView;
	[SerializeField]
	private string _baseHolder = "Hero";
	
	public Dictionary<string, PS_CameraHolder____View> _ViewDic = new Dictionary<string, PS_CameraHolder____View>();
	[SerializeField]
	private PS_CameraHolder____ViewHero viewHero = new PS_CameraHolder____ViewHero();
	
	public override void AllCreated(){
		mainCamera = Camera.main;
		
		Set_AllView();
		// Must follow Set_AllView, since the dictionary is empty until then and the lookup would
		// throw.
		ChangeView(_baseHolder);
	}
	
	/// <summary>
	/// Takes the short name: "Hero" becomes "PS_CameraHolder____ViewHero", which is the key that
	/// Set_AllView registers.
	/// </summary>
	public void ChangeView(string _newViewName){
		string _realName = PS_CameraHolder____View.get_realName(_newViewName);
		
		// An unregistered name throws KeyNotFoundException and leaves the current view unchanged.
		_curView = _ViewDic[_realName];
	}
	
	private void Set_AllView(){
		viewHero.Init();
		
		// Keyed by the full type name to match get_realName; a second call would throw on the
		// duplicate key.
		_ViewDic.Add(typeof(PS_CameraHolder____ViewHero).Name, viewHero);

		return;
	}
	
	public override void once_Update(){
		
	}
	
	/// <summary>
	/// Runs in LateUpdate so the camera follows positions already moved this frame.
	/// </summary>
	public override void once_LateUpdate(){
		if(_curView != null)
			_curView.Lookat(mainCamera);
		else{
		}
	}
	
	public override void once_OnGUI(){
		
	}

}


[System.Serializable]
public abstract class PS_CameraHolder____View
{
	/// <summary>
	/// 매서드에 의한 시점을 만듭니다.
	/// </summary>
	/// <param name="_targetCamera">
	/// A <see cref="Camera"/>
	/// </param>
	abstract public void Lookat(Camera _targetCamera);
		
	
	/// <summary>
	/// 매서드에 의한 시점을 조정합니다.
	/// </summary>
	abstract public void Ctrl(string _com);
	
	
	/// <summary>
	/// [static] Selects the create.
	/// </summary>
	/// <returns>
	/// The create.
	/// </returns>
	/// <param name='_className'>
	/// _class name.
	/// </param>
	static public PS_CameraHolder____View SelfCreate(string _className){
		// Type.GetType with an unqualified name looks only in the calling assembly and mscorlib.
		string _realName = get_realName(_className);
		System.Type type = System.Type.GetType(_realName);
		// An unknown name gives a null type and makes CreateInstance throw.
		return (PS_CameraHolder____View)System.Activator.CreateInstance(type);
	}
	
	/// <summary>
	/// [static] Gets the name of the real.
	/// </summary>
	/// <returns>
	/// The real name.
	/// </returns>
	/// <param name='_className'>
	/// _class name.
	/// </param>
	static public string get_realName(string _className){
		// Prefixes the short name, for example "Hero" becomes "PS_CameraHolder____ViewHero".
		const string head = "PS_CameraHolder____View";
		return string.Format("{0}{1}", head, _className);
	}
	
	/// <summary>
	/// 주인영웅을 찾음.
	/// </summary>
	/// <returns>
	/// 영웅 오브젝트.
	/// </returns>
	public GameObject get_Hero(){
		return null;
	}
}
