using UnityEngine;

public class PS_riSystem____Intruder : MonoBehaviour
{
    /// <summary>
    /// The ray check runs only in OnEnable, never per trigger.
    /// </summary>
    public bool isRayType;
    public bool isBlocking;
    /// <summary> 해당 객체가 부모에서 참조하는 MoveUnit을 저장 </summary>
    public PS_riSystem____MoveUnit MU;
    /// <summary> 이 객체가 접촉한 횟수를 저장 </summary>
    public int TouchCount;
    /// <summary>
    /// int.MaxValue means no practical limit. The same value also caps how many ray hits are
    /// reported.
    /// </summary>
    public int TouchLimit = int.MaxValue;
    public bool onlyOnce = true;
    public bool useCharacterOrigin = true;
    public float RayDistance = 1000;
    public Vector3 AdjustRayPosition = Vector3.zero;

    public System.Collections.Generic.List<PS_riSystem____MoveUnit>
        ContactedList = new System.Collections.Generic.List<PS_riSystem____MoveUnit>();

    void OnTriggerEnter(Collider _cor)
    {
        PS_riSystem____Region region = _cor.GetComponent<PS_riSystem____Region>();

        if (region == null) return;

        // 이미 이 오브젝트와 접촉한 놈인지를 검사 : 주로 앙상블 구성시 CapsularObj간 조우 등에서 사용
        if (ContatedMU(region)) return;

        // 역참조를 이용하여 이 객체가 대상으로 하는 요소가 유효한 접촉 대상인지 확인하자.
        // 리폿되는 객체는 팩토리에서 확인하도록 넘어간다
        object reportData = validContact(region);
        // The reportData object from validContact is what the TouchAfter listeners receive.
        if (reportData == null) return;

        // With onlyOnce the unit is recorded, so its later triggers are ignored until OnEnable
        // clears the list.
        if (onlyOnce)
            // 접촉 목록에 추가
            Add_ContactedList(region.MU);

        // Touch Process Run!
        TouchCount++;
        // The object is deactivated once the limit is reached, yet this touch is still reported
        // below.
        if (TouchLimit <= TouchCount) gameObject.SetActive(false);
        PS_riSystem____PartMethod.My.TouchAfter(reportData);
    }

    // 오브젝트가 활성화될 때에 호출됨(OnTriggerEnter가 이미 접촉한 상황을 해소하지 못하기 때문에 그걸 커버)
    void OnEnable()
    {
        // UnionStart runs on every enable, so derived setups run again. The base version keeps MU
        // once it is found.
        UnionStart();

        // Contacts and count restart on each activation.
        ContactedList = new System.Collections.Generic.List<PS_riSystem____MoveUnit>();
        TouchCount = 0;

        // Ray hits are reported without raising TouchCount or entering ContactedList, so a trigger
        // may report the same unit again.
        RayShoot();
    }

    /// <summary>
    /// Start의 기능을 가진 부분.
    /// 상속받은 클래스에 의해 override 되어 Start에서의 기능을 대신하도록 하는 메서드... OnEnable위해 이렇게 처리
    /// </summary>
    public virtual void UnionStart()
    {
        // 이 카캐 객체가 지원하는 MoveUnit을 대입시키자
        if (MU != null) return;

        // 루트 객체가 MoveUnit을 가지고 있는지 체크하고, 없으면 이 오브젝트에서 MoveUnit을 찾아서 대입
        GameObject findTarget = transform.root.gameObject;
        if (findTarget == null) findTarget = this.gameObject;
        PS_riSystem____MoveUnit[] MUs = findTarget.GetComponentsInChildren<PS_riSystem____MoveUnit>(true);
        // Takes the first MoveUnit under the root, inactive ones included. If none is found, MU
        // stays null.
        if (MUs.Length > 0) MU = MUs[0];
    }

    /// <summary>
    /// 레이를 쏘아 접촉 대상이 유효한지 판정
    /// 통과된 대상에 대해서는...
    /// 팩토리에 보고되도록 처리
    /// </summary>
    private void RayShoot()
    {
        if (!isRayType) return;

        PS_riSystem____Region[] RayCasted = get_RayConatactedObj();

        foreach (PS_riSystem____Region r in RayCasted)
        {
            object reportData = validContact(r);
            if (reportData == null) continue;
            // Touch Process Run!
            PS_riSystem____PartMethod.My.TouchAfter(reportData);
        }
    }

    /// <summary>
    /// Ray를 쏘아 맞은 놈들 중 Region을 상속받은 놈들을 가져옴.
    /// </summary>
    /// <returns></returns>
    private PS_riSystem____Region[] get_RayConatactedObj()
    {
        GameObject _Core = get_RayCoreObj();

        Vector3 RayStart = Vector3.zero;
        Vector3 RayEnd = Vector3.zero;
        Get_RayPosition(_Core, ref RayStart, ref RayEnd);

        // RaycastAll returns hits in no guaranteed order, which is why they are sorted by distance
        // below.
        RaycastHit[] rayHits = Physics.RaycastAll(RayStart, _Core.transform.forward, RayDistance);
        System.Collections.Generic.List<GameObject> rayIgnorerList = new System.Collections.Generic.List<GameObject>();
        System.Collections.Generic.Dictionary<PS_riSystem____MoveUnit, PS_riSystem____Region> rayList =
            new System.Collections.Generic.Dictionary<PS_riSystem____MoveUnit, PS_riSystem____Region>();

        // 일단 ray로 검출된것 중 정적(static) 객체가 있다면 저장
        // ray로 검출된 객체중 Region이 존재하는 놈들만 저장
        foreach (RaycastHit hit in rayHits)
        {
            PS_riSystem____Region region = hit.collider.GetComponent<PS_riSystem____Region>();

            if (region == null)
            {
                // Static colliders without a Region act as blockers when isBlocking is set.
                if (hit.collider.gameObject.isStatic)
                    rayIgnorerList.Add(hit.collider.gameObject);

                continue;
            }

            // Only the first Region hit per unit is kept, so one unit is reported at most once.
            if (rayList.ContainsKey(region.MU)) continue;
            rayList.Add(region.MU, region);
        }

        System.Collections.Generic.List<PS_riSystem____Region> NearRegions = new System.Collections.Generic.List<PS_riSystem____Region>();

        // Insertion sort, nearest first, by distance from this transform rather than from the ray
        // start.
        foreach (var pair in rayList)
        {
            float Distance = Vector3.Distance(pair.Value.transform.position, this.transform.position);
            int insertIndex = -1;

            for (int i = 0; i < NearRegions.Count; i++)
            {
                PS_riSystem____Region nearOne = NearRegions[i];
                float nearDistance = Vector3.Distance(nearOne.transform.position, this.transform.position);

                // The comparison is strict, so regions at equal distance keep their original
                // order.
                if (nearDistance > Distance)
                {
                    insertIndex = i;
                    NearRegions.Insert(insertIndex, pair.Value);
                    break;
                }
            }

            if (insertIndex < 0) NearRegions.Add(pair.Value);
        }

        // 리턴리스트가 허용된 개수가 넘는다면, 거리가 가장 먼 놈까지 Delete
        if (TouchLimit < NearRegions.Count)
            NearRegions.RemoveRange(TouchLimit, NearRegions.Count - TouchLimit);

        // Block 모드이라서 zone의 안쪽에 정적 객체가 가까이 있다면, 그 경계 밖으로 있는 놈들은 NearRegions에서 탈락
        if (isBlocking && rayIgnorerList.Count > 0)
        {
            // The blocker cut runs after the TouchLimit trim, using the nearest static blocker's
            // distance from this transform.
            float blockDistance = float.MaxValue;

            foreach (GameObject g in rayIgnorerList)
            {
                float Distance = Vector3.Distance(g.transform.position, this.transform.position);
                if (Distance < blockDistance)
                    blockDistance = Distance;
            }

            int cutIndex = -1;
            // 여기서 블락되는 지점 경계에 걸친녀석 찾기
            for (int i = 0; i < NearRegions.Count; i++)
            {
                PS_riSystem____Region nearOne = NearRegions[i];
                float nearDistance = Vector3.Distance(nearOne.transform.position, this.transform.position);
                // The list is sorted, so the first region beyond the blocker marks where all the
                // rest are cut.
                if (nearDistance > blockDistance)
                {
                    cutIndex = i;
                    break;
                }
            }

            if (cutIndex > -1)
                NearRegions.RemoveRange(cutIndex, NearRegions.Count - cutIndex);
        }


        // The result is nearest first, at most TouchLimit long, and with blocking holds nothing
        // farther than the nearest blocker.
        return NearRegions.ToArray();
    }

    public virtual object validContact(PS_riSystem____Region _region)
    {
        // The base version accepts every region. Derived classes return null to reject one.
        return new object();
    }

    /// <summary>
    /// 이미 이 오브젝트와 접촉한 놈인지를 검사 : 주로 앙상블 구성시 CapsularObj간 조우 등에서 사용
    /// 케이스에 따라 MU체크임에 팀이 있다면 bMU로 대체하여 판단하면 됨
    /// </summary>
    /// <returns></returns>
    private bool ContatedMU(PS_riSystem____Region _region)
    {
        foreach (PS_riSystem____MoveUnit mu in ContactedList)
        {
            // Matching is by MU, so several Regions on one unit count as one contact.
            if (mu == _region.MU) return true;
        }
        return false;
    }

    #region 유틸 영역

    public GameObject get_RayCoreObj()
    {
        GameObject Ray_Core = this.gameObject;
        if (useCharacterOrigin)
        {
            // Returns null when aiming from the character and no MU has been found.
            if (MU == null) return null;
            Ray_Core = MU.gameObject;
        }

        return Ray_Core;
    }

    public void Get_RayPosition(GameObject _refObj, ref Vector3 _rayStart, ref Vector3 _rayEnd)
    {
        // The offset is along the core's own axes. For example, AdjustRayPosition.z of 1 starts
        // the ray one unit in front.
        _rayStart = _refObj.transform.position;

        _rayStart += _refObj.transform.forward * AdjustRayPosition.z;
        _rayStart += _refObj.transform.up * AdjustRayPosition.y;
        _rayStart += _refObj.transform.right * AdjustRayPosition.x;

        _rayEnd = _rayStart + _refObj.transform.forward * RayDistance;
    }

    /// <summary>
    /// 파괴된 요소를 정리한 뒤 접촉한 MoveUnit을 목록에 추가
    /// </summary>
    private void Add_ContactedList(PS_riSystem____MoveUnit _target)
    {
        // Destroyed units are dropped before the new one is added so the list does not grow with
        // dead entries.
        System.Collections.Generic.List<PS_riSystem____MoveUnit> reserved = new System.Collections.Generic.List<PS_riSystem____MoveUnit>();

        foreach (PS_riSystem____MoveUnit mu in this.ContactedList)
        {
            if (mu == null) continue;
            reserved.Add(mu);
        }

        this.ContactedList = reserved;
        this.ContactedList.Add(_target);
    }
    #endregion
}
