/*
 * Enabler action that, on its first Run, fetches its target objects from the move unit, gives each
 * object's Intruder this action's enableSet and activates the object. Later Runs return early
 * because targetObjs is then non-empty. Destroying the action deactivates the fetched objects that
 * still exist.
 */
using UnityEngine;

public class PS_SimpleStatus____Action_iEnabler : PS_ParallelPlanner____ActionEnable
{
    PS_ParallelPlanner____MoveUnit pMU;
    PS_ParallelPlanner____Plan myPlan;

    public PS_SimpleStatus____EnableSet enableSet = new PS_SimpleStatus____EnableSet();

    public override void Init(PS_ParallelPlanner____MoveUnit _pMU, PS_ParallelPlanner____Plan _myPlan)
    {
        pMU = _pMU;
        myPlan = _myPlan;
    }

    public override void Run()
    {
        if (0 < targetObjs.Length)
            return;
        targetObjs = pMU.get_MakerObjs(targetObject);
        foreach (GameObject targetObj in targetObjs)
        {
            PS_SimpleStatus____Intruder intruder = targetObj.GetComponent<PS_SimpleStatus____Intruder>();
            // The intruder holds a reference to this same enableSet object, so any later change to
            // it here is seen by every activated target.
            intruder.enableSet = enableSet;
            targetObj.SetActive(true);
        }
    }

    void OnDestroy()
    {
        foreach (GameObject targetObj in targetObjs)
        {
            if (targetObj != null)
                targetObj.SetActive(false);
        }
    }
}
