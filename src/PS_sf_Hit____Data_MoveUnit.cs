using System.Collections.Generic;
using UnityEngine;

public class PS_sf_Hit____Data_MoveUnit : MoveUnit
{
    /// <summary> Direct 타격이 필요한 대상만을 여기에 저장 </summary>
    public Dictionary<string, PS_sf_Hit____Data> hitDataDic = new Dictionary<string, PS_sf_Hit____Data>();

    /// <summary>
    /// 생성한 뒤에
    /// DPM에 이 MU가 저장될 수 있게 한다.
    /// </summary>
    /// <param name="_gameObj"></param>
    public static PS_sf_Hit____Data_MoveUnit SelfCreate(GameObject _gameObj, PS_sf_Hit____Data_PartMethod hit_DPM)
    {
        System.Collections.Generic.List<PS_sf_Hit____Data> slotList = new System.Collections.Generic.List<PS_sf_Hit____Data>();

        foreach (PS_sf_Hit____Data data in hit_DPM.Orders)
            if (data.GameObjName == _gameObj.name) slotList.Add(data);

        PS_sf_Hit____Data[] hitDatas = slotList.ToArray();

        // No component is added when no Orders entry matches this object's name.
        if (hitDatas.Length == 0) return null;

        PS_sf_Hit____Data_MoveUnit hitSystem = _gameObj.AddComponent<PS_sf_Hit____Data_MoveUnit>();

        // Dictionary.Add throws if two matching entries share an ActionName.
        foreach (PS_sf_Hit____Data data in hitDatas)
            hitSystem.hitDataDic.Add(data.ActionName, data);

        return hitSystem;
    }
}
