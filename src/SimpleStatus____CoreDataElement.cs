/*
 * Base for components that each add their share into a CoreData that is passed in, given the
 * unit's SkilledData. The move unit calls them in list order on every stats rebuild.
 */
using UnityEngine;
using System.Xml.Serialization;
using UnityEngine.UI;

public abstract class PS_SimpleStatus____CoreDataElement : MonoBehaviour
{
    public abstract void ApplyElement(ref PS_SimpleStatus____CoreData _coreData, PS_SimpleStatus____SkilledData _skData);
}

public class PS_SimpleStatus____ItemConsum : PS_ItemBasicData____DataPart
{
    public int HP;
    public float Gr;
    public float Fi;
    public float Ic;
    public float Ve;
    public float Pa;
}
