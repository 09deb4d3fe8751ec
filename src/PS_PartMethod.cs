using UnityEngine;

public abstract class PS_PartMethod : MonoBehaviour
{
	public PicnicSystem pSystem;

	/// <summary>
	/// Once, after every PartMethod of the scene is gathered.
	/// </summary>
	public abstract void AllCreated();
}
