using UnityEngine;

public class NGUI_Base : MonoBehaviour
{
	/// <summary> LandscapeLeft when the screen is wider than tall, else Portrait. </summary>
	public ScreenOrientation isLandScape()
	{
		if (Screen.width > Screen.height)
			return ScreenOrientation.LandscapeLeft;

		return ScreenOrientation.Portrait;
	}

	/// <summary> The main camera's screen point of a world position, centred on the UI root; z is the depth. </summary>
	public static Vector3 toNGUIPosition(Vector3 _worldPos)
	{
		Vector3 aScreen = Camera.main.WorldToScreenPoint(_worldPos);
		return new Vector3(aScreen.x - Screen.width / 2f, aScreen.y - Screen.height / 2f, aScreen.z);
	}

	/// <summary> The UI position is on screen, in front of the camera and nearer than _far. </summary>
	public static bool check_ValidArea(Vector3 _uiPos, float _far)
	{
		if (_uiPos.z < 0f || _uiPos.z > _far)	return false;

		float aHalfW = Screen.width / 2f;
		float aHalfH = Screen.height / 2f;
		if (_uiPos.x < -aHalfW || _uiPos.x > aHalfW)	return false;
		if (_uiPos.y < -aHalfH || _uiPos.y > aHalfH)	return false;

		return true;
	}
}
