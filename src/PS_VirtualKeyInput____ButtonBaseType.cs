using UnityEngine;

[System.Serializable]
public class PS_VirtualKeyInput____ButtonBaseType
{
	const float ClickDown = 0.1f;	// how long a click holds the button down

	public string Name;
	public KeyCode Key = KeyCode.None;	// "Key_Z" follows KeyCode.Z
	public bool State = false;
	public bool noKeyBoard = false;	// under touch: the key is not read
	public float ClickTime = float.MaxValue;	// seconds since the last click
	public float Direction = -1f;	// angle of a direction button
	public float CoolTime = 0f;
	public float CoolTimeLimit = 0f;

	public PS_VirtualKeyInput____ButtonBaseType(string _name)
	{
		Name = _name;
		// "Key_Z" gives KeyCode.Z; a name after "Key_" that KeyCode lacks makes Enum.Parse throw.
		if (_name.StartsWith("Key_"))
			Key = (KeyCode)System.Enum.Parse(typeof(KeyCode), _name.Substring(4));
	}

	public bool isMaxCoolTime()
	{
		// With CoolTimeLimit 0 the button is always ready.
		return CoolTimeLimit <= CoolTime;
	}

	public void OnClick()
	{
		if (isMaxCoolTime() == false)
			return;
		State = true;
		ClickTime = 0f;
		CoolTime = 0f;
	}

	// once a frame
	public void once_Update()
	{
		CoolTime += Time.deltaTime;
		if (CoolTimeLimit < CoolTime)
			CoolTime = CoolTimeLimit;
		ClickTime += Time.deltaTime;

		if (noKeyBoard || Key == KeyCode.None)
		{
			// State clears only on the frame ClickTime crosses 0.1 s: with 0.04 s frames, 0.08
			// keeps it and 0.12 clears it.
			if (ClickDown <= ClickTime && ClickTime - Time.deltaTime < ClickDown)
				State = false;	// a click's hold is over
			return;
		}
		State = Input.GetKey(Key) || ClickTime < ClickDown;
	}
}
