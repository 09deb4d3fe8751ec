using UnityEngine;

public class PS_LAnim____MoveUnit : MonoBehaviour
{
	public bool absoluteAnimStop = false;	// holds the clip still
	public AnimationClip Clip = null;
	public float ClipTime = 0f;

	public void Play(AnimationClip _clip)
	{
		Clip = _clip;
		ClipTime = 0f;
	}

	// the clip now playing is a "Back" one (fell on its back)
	public bool isBackDown()
	{
		return Clip != null && Clip.name.Contains("Back");
	}

	void Update()
	{
		if (absoluteAnimStop)
			return;
		ClipTime += Time.deltaTime;
	}
}
