/*
 * Once all part methods are created, plays the background music source matched to the current
 * scene type and remembers it as the playing source.
 */
using UnityEngine;

[PS_Maker_of_PartMethod("GameOperator")]
public class PS_StageSound____PartMethod : PS_PartMethod
{
	[SerializeField]
	AudioSource nowPlaySource;

	public string[] StageIDs = new string[0];
	public AudioSource[] BGMs = new AudioSource[0];

	public AudioSource get_audioSource(string _sceneType)
	{
		for( int i = 0 ; i < StageIDs.Length ; i++)
		{
			// StageIDs and BGMs are parallel arrays, so index i of one pairs with index i of the
			// other; the first matching ID wins.
			if (StageIDs[i] == _sceneType)	return BGMs[i];
		}

		return null;
	}

	#region Life_Cycle_PM

	public override void AllCreated()
	{
		// Without a scene declaration, no music is started.
		if (PSSM_SceneLoader.SceneDeclaration == null)	return;	// 데클레이션 없으면 진행 안함. - 임시 데이터.

		AudioSource source = get_audioSource( PSSM_SceneLoader.SceneDeclaration.SceneType);
		if (source == null)	return;

		source.Play();
		nowPlaySource = source;
	}

	#endregion
}
