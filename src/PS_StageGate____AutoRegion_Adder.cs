/*
 * On Awake, gives its object a stage gate region and then removes itself.
 */
using UnityEngine;

public class PS_StageGate____AutoRegion_Adder : MonoBehaviour
{
	void Awake()
	{
		PS_StageGate____Region.Add_Gate_Region(gameObject);
		Destroy( this);	// 자체 파괴.
	}
}
