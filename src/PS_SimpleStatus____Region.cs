/*
 * Hit region that, on Start, finds the status unit on its owning move unit so hit code can reach
 * that unit's stats.
 */
using UnityEngine;
using System.Xml.Serialization;
using UnityEngine.UI;

public class PS_SimpleStatus____Region : PS_riSystem____Region
{
    public PS_riSystem____MoveUnit.BodyPartKind BodyPart;
    public PS_SimpleStatus____MoveUnit.ssMaterial ssMat;
    public PS_SimpleStatus____MoveUnit ssMU;

    public void Start()
    {
        base.Start();
        ssMU = this.MU.GetComponent<PS_SimpleStatus____MoveUnit>();
    }
}
