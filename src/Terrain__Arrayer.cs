/*
 * Removes itself from its object on Start, leaving the object intact.
 */
using UnityEngine;

public class Terrain__Arrayer : MonoBehaviour {
	void Start () {
		Component.Destroy( this );
	}
	
}
