/*
 * Base for planner conditions: subclasses implement check_real, and callers use check, which
 * returns that result inverted when Reverse is true.
 */
using System.Xml.Serialization;

using UnityEngine;

public abstract class PS_ParallelPlanner____Condition : MonoBehaviour
{
	public bool KeepCondition  = false;
	public bool Reverse = false;
	public abstract bool check_real (PS_ParallelPlanner____MoveUnit _ppMU);
	
        public bool check (PS_ParallelPlanner____MoveUnit _ppMU)
        {
            bool aRES = check_real(_ppMU);
            if(Reverse == true ){
                aRES = !aRES;   
            }
            return aRES;
        }
    
}
