using UnityEngine;

// An object found by get_MakerObjs under a name, added at run time.
[System.Serializable]
public class PS_ParallelPlanner____FlexibleMaker
{
	public string makerName = string.Empty;
	public GameObject makerObj = null;
}
