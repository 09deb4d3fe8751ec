/*
 * Pairs a career type with the career set before it, calling ButtonDisable on Awake and from
 * button_Check when no preceding set is assigned.
 */
using UnityEngine;


public class NGUI__CarrerSet : MonoBehaviour
{
    public PS_CharacterFileData____Data.CharacterTypeKind MyType;
    public NGUI__CarrerSet preCarrer;

    void Awake()
    {
        ButtonDisable();
    }

    private void button_Check(PS_CharacterFileData____Data _cData)
    {
        if (preCarrer == null)
        {
            ButtonDisable();
        }
    }

    private void ButtonEnable()
    {

    }

    private void ButtonDisable()
    {

    }
}
