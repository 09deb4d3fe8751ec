/*
 * Component holding a list of character type kinds in NextCarrer, empty unless set in the
 * inspector.
 */
using UnityEngine;

public class PS_CarrerSystem____MoveUnit : MonoBehaviour
{
	public PS_CharacterFileData____Data.CharacterTypeKind[] NextCarrer = new PS_CharacterFileData____Data.CharacterTypeKind[0];
}
