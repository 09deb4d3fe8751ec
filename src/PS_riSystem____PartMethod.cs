/*
 * Collects every loaded part method that implements the touch-after interface and forwards each
 * contact report to all of them. Awake publishes the static My instance, and AllCreated builds the
 * receiver array, so reports sent before AllCreated reach none.
 */
using UnityEngine;

[PS_Maker_of_PartMethod("RI", null, "", "", false)]
public class PS_riSystem____PartMethod : PS_PartMethod
{
    /// <summary>
    /// Starts empty, so TouchAfter does nothing until AllCreated fills it.
    /// </summary>
    PS_riSystem____iTouchAfter[] touchAfters = new PS_riSystem____iTouchAfter[0];

    public PS_riSystem____PartMethod() : base() { }
    public static PS_riSystem____PartMethod My = null;

    /// <summary>
    /// 접촉 좁혀진 개체들을 대상으로 후반부 실행
    /// </summary>
    public void TouchAfter(object _report)
    {
        foreach (PS_riSystem____iTouchAfter after in touchAfters)
            after.TouchAfter(_report);
    }

    void Awake()
    {
        My = this;
    }

    /// <summary>
    /// 모든 팩토리 생성요소 생성이 끝난 후 반응하는 이벤트
    /// </summary>
    public override void AllCreated()
    {
        System.Collections.Generic.List<PS_riSystem____iTouchAfter> tempAfters = new System.Collections.Generic.List<PS_riSystem____iTouchAfter>();

        // Check All DPMs
        foreach (System.Collections.Generic.KeyValuePair<string, PS_PartMethod> pmPair
             in pSystem.Loaded_Methods)
        {
            // Part methods that don't implement the interface cast to null and are skipped.
            PS_riSystem____iTouchAfter temp = pmPair.Value as PS_riSystem____iTouchAfter;
            if (temp == null) continue;

            tempAfters.Add(temp);
        }

        touchAfters = tempAfters.ToArray();
    }
}
