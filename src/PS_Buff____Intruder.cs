/*
 * Declares no members, so it behaves exactly as PS_riSystem____Intruder.
 */
using UnityEngine;

public class PS_Buff____Intruder : PS_riSystem____Intruder {
	
}
