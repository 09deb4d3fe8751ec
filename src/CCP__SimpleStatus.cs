#if UNITY_EDITOR || EDITOR_PICNIC_SYSTEM
using System;
#endif

using UnityEngine;

[System.Serializable]
public class PS_SimpleStatus____EnableSet
{
    public enum SwingTypeKind
    {
        Straight,
        Left,
        Right,
        Back
    }
    public SwingTypeKind SwingType;
    public float DamageRate = 1.0f;
    public float GroggyRate = 1.0f;
    public float FireRate = 1.0f;
    public float IceRate = 1.0f;
    public float VenomRate = 1.0f;
    public float PanicRate = 1.0f;
    public PS_SimpleStatus____EnableSet_Extensions[] ExtensionSets = new PS_SimpleStatus____EnableSet_Extensions[0];

    public T GetType<T>() where T : class
    {
        foreach ( PS_SimpleStatus____EnableSet_Extensions Set in ExtensionSets)
        {
            T check = Set as T;
            if (check != null)
                return check;
        }
        return null;
    }
}

public abstract class PS_SimpleStatus____EnableSet_Extensions : MonoBehaviour
{ }
