/*
 * One workbook row: the starting camera yaw for a scene, with the sheet name as the scene type.
 */
using UnityEngine;

public class PS_CameraHolder____ViewHero____InitAngle : PS_ExcelDatas____dInterface {
	public string SceneDeclare_Type = string.Empty;
	public string SceneDeclare_ID = string.Empty;
	public float Anlge_Y;



	public void set_xmlInfor (string _sheetName){
		this.SceneDeclare_Type = _sheetName;
	}
}
