/*
 * A PartMethod that PicnicSystem also drives every frame through Update, LateUpdate and OnGUI.
 */
using UnityEngine;

public abstract class PS_PartMethod_Run : PS_PartMethod
{
	public abstract void once_Update();
	public abstract void once_LateUpdate();
	public abstract void once_OnGUI();
}
