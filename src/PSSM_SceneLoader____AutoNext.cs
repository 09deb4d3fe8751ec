/*
 * Forwards the selected scene type and ID to the loaded scene loader; returns true even if an
 * earlier request is still pending.
 */
using UnityEngine;

public class PSSM_SceneLoader____AutoNext : MonoBehaviour
{

	public string Selected_SceneType = string.Empty;
	public string Selected_SceneID = string.Empty;
	public string Selected_SceneName = string.Empty;

	public bool SceneMove(){
		
		PSSM_SceneLoader SceneLoader = (PSSM_SceneLoader)PicnicSystem.My.Loaded_Methods[typeof(PSSM_SceneLoader).Name];
		SceneLoader.moveScene(Selected_SceneType, Selected_SceneID);
		
		return true;
	}
}
