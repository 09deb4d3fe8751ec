/*
 * Overrides four part-method hooks, AllCreated and the three once_ frame calls, each with an empty
 * body.
 */
using UnityEngine;

[PS_Maker_of_PartMethod("NGUI", null, "", "", false)]
public class PS_Company_View____PartMethod : PS_PartMethod_Run
{
    public override void AllCreated() { }
    public override void once_Update() { }
    public override void once_LateUpdate() { }
    public override void once_OnGUI() { }
}
