/*
 * Holds version, game name and platform settings, and in the scene named targetSceneName it
 * creates a version label once an NGUI UIRoot exists.
 */
using UnityEngine;

[PS_Maker_of_PartMethod("BaseInformation")]
public class PS_BaseInformation____PartMethod : PS_PartMethod_Run
{
	public enum platformKind
	{
		iOS, Android, Naver, KoreaUnion
	}

	public string VerNo = "1";
	public string GameName = "RFC";
	public platformKind platform = platformKind.Android;
	public string targetSceneName = "RFC_Init";

	public GameObject prefab_verLabel;

	bool loaded;

	public override void AllCreated ()
	{
		// In any other scene the flag is set at once, so LateUpdate never creates the label.
		if (targetSceneName != Application.loadedLevelName)
		{
			loaded = true;
			return;
		}
	}
	public override void once_Update ()
	{
	}
	public override void once_LateUpdate ()
	{
		if (loaded == true)
			return;

		// Retries every frame until a UIRoot is registered, then creates the label one time.
		if (UIRoot.list != null
		    && UIRoot.list.Count > 0)
		{
			NGUI_version_Panel.SelfCreate(prefab_verLabel, this);
			loaded = true;
		}
	}
	public override void once_OnGUI ()
	{
	}
}
