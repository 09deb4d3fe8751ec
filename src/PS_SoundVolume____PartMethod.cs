/*
 * Keeps the master volume in PlayerPrefs, writing 1 on first run, and applies it to AudioListener
 * at startup. The setter only stores the value.
 */
using UnityEngine;

[PS_Maker_of_PartMethod("Sound")]
public class PS_SoundVolume____PartMethod : PS_PartMethod
{
	public const string SoundVolumeKey = "SoundVolume";

	public override void AllCreated ()
	{
		if (PlayerPrefs.HasKey(SoundVolumeKey) == false)
		{
			PlayerPrefs.SetFloat(SoundVolumeKey, 1f);
		}

		AudioListener.volume = SoundVolume;
	}

	public float SoundVolume
	{
		get{
			return PlayerPrefs.GetFloat(SoundVolumeKey);
		}
		set{
			PlayerPrefs.SetFloat(SoundVolumeKey, value);
		}
	}
}
