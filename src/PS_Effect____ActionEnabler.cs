/*
 * Planner action that plays its effect sets at a target object's position and rotation. The target
 * is the move unit itself or, when a maker name is given, the first object the move unit returns
 * for that name. Each set is handed a parent object, the move unit's transform for offsets, and
 * optionally the target to follow.
 */
using UnityEngine;


public class PS_Effect____ActionEnabler : PS_ParallelPlanner____Action {

    public bool AnimOnly;
    public bool isFollowParent;

    public string targetMakerName = string.Empty;
    public PS_Effect____Set[] Sets = new PS_Effect____Set[0];

    private PS_ParallelPlanner____MoveUnit pMU;
    private PS_ParallelPlanner____Plan myPlan;

    private GameObject[] targetObjs;



    ///init
    public override void Init ( PS_ParallelPlanner____MoveUnit _pMU, PS_ParallelPlanner____Plan _myPlan ) {
        this.pMU = _pMU;
        this.myPlan = _myPlan;
    }

    public override void Run () {
        // Once a run has stored a non-empty target array, every later call returns here, so the
        // effects play only once per action instance.
        if ( targetObjs != null && targetObjs.Length > 0 ) { return; }

        targetObjs = new GameObject[]{ pMU.gameObject };

        // The move unit's own object is the default target; a non-empty maker name replaces the
        // whole array with that maker's objects.
        if ( ! string.IsNullOrEmpty( targetMakerName ) ) {
            targetObjs = pMU.get_MakerObjs( targetMakerName );
        }
        
        GameObject parentObj = null;
        // This parent object is passed on to the deleter entry of every spawned effect. AnimOnly
        // selects this component's object; otherwise the move unit's object is used.
        if ( AnimOnly ) {
            parentObj = this.gameObject;
        } else {
            parentObj = pMU.gameObject;
        }

        GameObject followeObj = null;
        // When following, spawned objects are parented to the first target and move with it.
        if ( isFollowParent ) {
            followeObj = targetObjs[ 0 ];
        }

        foreach ( PS_Effect____Set it in Sets ) {
            // Only the first target supplies the spawn position and base rotation; any further
            // targets are ignored.
            it.ShowEffect( parentObj, targetObjs[ 0 ].transform.position, targetObjs[ 0 ].transform.eulerAngles, pMU.transform, followeObj );
        }
    }


    ///worked circumstance
    public override bool canStart ( PS_ParallelPlanner____MoveUnit _pMU ) {
        return true;
    }
}
