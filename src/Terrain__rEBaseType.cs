/*
 * Base for markers that remove themselves on Start; subclasses may override it.
 */
using UnityEngine;

public abstract class Terrain__rEBaseType : MonoBehaviour{
	virtual public void Start () {
		Component.Destroy( this );
	}
}
