/*
 * One configurable hit effect, made of prefabs to instantiate and audio clips to play at one spot.
 * The spot is the hit position shifted by adjustPosition along the attacker's forward, right and
 * up axes. Every spawned object can be parented to a follow object. Each one is registered with
 * the deleter part method together with lifeTime and the given parent object.
 */
using UnityEngine;

[System.Serializable]
public class PS_Effect____Set {

    public float pitch = 1f;
    public bool usePrefabAngle;

    /// <summary>
    /// Passed to the deleter entry of every spawned prefab and sound object.
    /// </summary>
    public float lifeTime = 5f;

    public float spatialBlend = 1f;
    public float volume = 1f;


    [SerializeField]
    private Vector3 adjustPosition = Vector3.zero;
    [SerializeField]
    private Vector3 adjustRotation = Vector3.zero;

    [SerializeField]
    private AudioClip[] AudioClips = new AudioClip[ 0 ];
    [SerializeField]
    private GameObject[] Prefabs = new GameObject[ 0 ];

// Function
// ----------------------------------------------------------------------------
    public void ShowEffect ( GameObject _parentObj, Vector3 _hitPosition, Vector3 _adjustEularAngle, Transform _atkTransform, GameObject _followeObj ) {
        // The deleter part method is looked up in the global registry by its type name on every
        // call.
        PS_withDeleter____PartMethod wdPM = PicnicSystem.My.Loaded_Methods[ typeof( PS_withDeleter____PartMethod ).Name ] as PS_withDeleter____PartMethod;

        // The position is computed once, so prefabs and sounds share the same spot.
        Vector3 spotPos = get_adjustedPosition( _hitPosition, _atkTransform );

        show_PrefabEffect( _parentObj, spotPos, _adjustEularAngle, wdPM, _followeObj );
        show_Sound( _parentObj, spotPos, wdPM, _followeObj );
    }

    public void show_PrefabEffect ( GameObject _parentObj, Vector3 _spotPosition, Vector3 _adjustEularAngle, PS_withDeleter____PartMethod _wdPM, GameObject _followeObj ) {
        foreach ( GameObject obj in Prefabs ) {
            // The caller's base angle plus this set's adjustRotation, per axis.
            Vector3 angle = _adjustEularAngle;
            angle.x += adjustRotation.x;
            angle.y += adjustRotation.y;
            angle.z += adjustRotation.z;

            // When set, the prefab's own Euler angles replace both the base angle and
            // adjustRotation.
            if ( usePrefabAngle ) {
                angle = obj.transform.eulerAngles;
            }
            // Spawned in world space first. Parenting afterwards keeps the world position, and the
            // effect then moves with the follow object.
            GameObject effect = (GameObject) Object.Instantiate( obj, _spotPosition, Quaternion.Euler( angle ) );

            if ( _followeObj != null ) {
                effect.transform.parent = _followeObj.transform;
            }

            // Each instance is handed to the deleter with its lifeTime; this method keeps no
            // reference of its own.
            _wdPM.AllSetList.Add( new PS_withDeleter____OneSet( _parentObj, effect, lifeTime ) );
        }
    }

    public void show_Sound ( GameObject _parentObj, Vector3 _spotPosition, PS_withDeleter____PartMethod _wdPM, GameObject _followeObj ) {
        foreach ( AudioClip clip in AudioClips ) {
            GameObject soundObj = new GameObject( clip.name );
            AudioSource asrc = soundObj.AddComponent< AudioSource >();

            soundObj.transform.position = _spotPosition;    //gameobject.

            // A new host object and AudioSource are created for each clip. Its blend, volume and
            // pitch are set right after playback starts.
            asrc.PlayOneShot( clip );
            asrc.spatialBlend = spatialBlend;
            asrc.volume = volume;
            asrc.pitch = pitch;

            if ( _followeObj != null ) {
                soundObj.transform.parent = _followeObj.transform;
            }

            _wdPM.AllSetList.Add( new PS_withDeleter____OneSet( _parentObj, soundObj, lifeTime ) );
        }
    }

    /// <summary>
    /// Offsets use the attacker's local axes. For example, with the attacker facing world +Z,
    /// adjustPosition (0.5, 1, 2) moves a hit at (10, 0, 0) to (10.5, 1, 2).
    /// </summary>
    public Vector3 get_adjustedPosition ( Vector3 _hitPosition, Transform _atkTransform ) {
        Vector3 result = _hitPosition;

        result += _atkTransform.forward * this.adjustPosition.z;
        result += _atkTransform.right * this.adjustPosition.x;
        result += _atkTransform.up * this.adjustPosition.y;

        return result;
    }
}
