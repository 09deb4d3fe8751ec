/*
 * Marks a unit as a spirit source: on Start it enrolls with the spirit part method, and isAlive
 * reports whether the unit's status HP is above zero.
 */
using UnityEngine;

public class PS_SpiritAbsorb_AfterDamage____MoveUnit : MonoBehaviour
{
    PS_SimpleStatus____MoveUnit ssMU = null;

    public bool ExistSpirit = true;

    void Start()
    {
        PS_SpiritAbsorb_AfterDamage____PartMethod.My.Add_SpiritMoveUnit(this);
    }

    /// <summary>
    /// 활성화 여부 확인
    /// </summary>
    /// <returns></returns>
    public bool isAlive()
    {
        if (ssMU == null)
            ssMU = GetComponent<PS_SimpleStatus____MoveUnit>();

        if (ssMU.PlayData.HP > 0) return true;
        return false;
    }
}
