/*
 * Row mapping a scene type and ID to the Unity scene to load; the sheet name gives the type.
 */
using UnityEngine;

[System.Serializable]
public class SceneDeclaration_Data : PS_ExcelDatas____dInterface
{
	public string SceneType = string.Empty;
	public string SceneID = string.Empty;

	public string SceneName = string.Empty;
	public string Description = string.Empty;


	public void set_xmlInfor(string _sheetName){
		SceneType = _sheetName;
	}
}
