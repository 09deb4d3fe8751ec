using UnityEngine;

public class MoveUnit : MonoBehaviour
{
	public virtual void Start()
	{
	}

	/// <summary> Where the unit is. </summary>
	public Vector3 Position
	{
		get { return transform.position; }
	}

	/// <summary> Where the unit stands: its pivot is at its feet. </summary>
	public Vector3 EarthContactPosition
	{
		get { return transform.position; }
	}

	/// <summary> Where the target is, in degrees clockwise from this unit's front (seen from above), 0 to 360. </summary>
	public float get_TargetAngle(GameObject _target)
	{
		Vector3 aDir = _target.transform.position - transform.position;
		Vector3 aForward = transform.forward;
		float aAngle = ((float)System.Math.Atan2(aDir.x, aDir.z) - (float)System.Math.Atan2(aForward.x, aForward.z)) * Mathf.Rad2Deg;
		return (aAngle + 720f) % 360f;
	}
}
