/*
 * Row pairing a prefab with a scene ID; the sheet name supplies the scene type.
 */
using UnityEngine;

[System.Serializable]
public class PS_SceneAssetLoader____SetData : PS_ExcelDatas____dInterface {

	public GameObject LoadPrefab;
	public string SceneID = string.Empty;
	public string SheetName = string.Empty;
	
	public void set_xmlInfor(string _sheetName){
		SheetName = _sheetName;
	}
}
