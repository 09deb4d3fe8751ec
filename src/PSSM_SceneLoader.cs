/*
 * Queues a scene change by looking up a scene declaration row, then loads that row's scene on the
 * late update after the one that first sees it. The pending row is static, so it survives the
 * load. Awake in each new instance publishes it as SceneDeclaration and clears it.
 */
using UnityEngine;

[PS_Maker_of_PartMethod("Scene", null, "", "", false)]
public class PSSM_SceneLoader : PS_PartMethod_Run
{
	public static SceneDeclaration_Data next_SceneDeclaration;

	public PS_ExcelDatas____PartMethod eDatas;
	
    public bool isNextSceneMove = false;

	
	public void moveScene(string _SceneType, string _SceneID){
		// Later requests are ignored while one is still pending.
		if(next_SceneDeclaration != null) return;
		
		next_SceneDeclaration = eDatas.get_RowData<SceneDeclaration_Data>(_SceneType, _SceneID)[0];
	}

	static public SceneDeclaration_Data SceneDeclaration = null;
	private void Awake() {
		SceneDeclaration = next_SceneDeclaration;
		next_SceneDeclaration = null;
	}
	public override void AllCreated() {
		eDatas = (PS_ExcelDatas____PartMethod) pSystem.Loaded_Methods[typeof(PS_ExcelDatas____PartMethod).Name];
	}
	
	public override void once_Update() {
	}
	
	public override void once_LateUpdate() {
		if(next_SceneDeclaration != null){
			if(isNextSceneMove){
                Application.LoadLevel(next_SceneDeclaration.SceneName);
            }
			else{
                isNextSceneMove = true;
                return;
            }
		}
	}
	
	public override void once_OnGUI() {
	}
}
