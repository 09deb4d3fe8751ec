/*
 * Once all part methods exist, instantiates the UI root prefab and then every prefab whose row
 * matches the current scene's sheet name and scene ID. With no current scene declaration, only the
 * UI root is created.
 */
using UnityEngine;

[PS_Maker_of_PartMethod("Scene", new string[]{"PS_ExcelDatas____PartMethod"}, "PS_SceneAssetLoader____PartMethod____E", "Refresh", false)]
public class PS_SceneAssetLoader____PartMethod : PS_PartMethod
{
	public UIRoot prefab_uiRoot;
	public PS_SceneAssetLoader____SetData[] setDatas;

	private void init(){
		load_Root();
		load_Asset();
	}
	
	private void load_Root(){
		Instantiate(prefab_uiRoot.gameObject);
	}
	
	private void load_Asset(){
		if(PSSM_SceneLoader.SceneDeclaration == null) return;
		foreach (var item in setDatas) {
			
			if(
				(PSSM_SceneLoader.SceneDeclaration.SceneType == item.SheetName) 
			)
			if(
				(PSSM_SceneLoader.SceneDeclaration.SceneID == item.SceneID) 
			)
			{
				Instantiate(item.LoadPrefab);
			}
		}
	}

	public override void AllCreated ()
	{
		init ();
	}
}
