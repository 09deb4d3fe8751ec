using UnityEngine;

public class PS_SpiritAbsorb_AfterDamage____Spirit : MonoBehaviour
{
    /// <summary> Spirit이 빨려들어가야 하는 MoveUnit </summary>
    PS_SimpleStatus____MoveUnit Target_ssMU = null;
    /// <summary> 현재 동작한 시간 </summary>
    float PlayTime = 0;
    /// <summary> 이 Spirit 모듈의 기능을 수행하는데 걸리는 시간 </summary>
    [SerializeField]
    float RunTime = 1;
    /// <summary> 이 Spirit 모듈의 기능에서 도달하는 높이 </summary>
    [SerializeField]
    float UpDistance = 2;
    /// <summary> 이 Spirit 모듈의 기능을 수행하며 동작할 종료 지점 </summary>
    [SerializeField]
    Vector3 AdjustEndPosition = Vector3.zero;
    /// <summary> 이 Spirit 모듈의 기능을 수행하며 동작할 시작 지점 </summary>
    Vector3 StartPositon = Vector3.zero;

    void Awake()
    {
        // The Spirit stays disabled until Init so LateUpdate cannot run with a null target and
        // destroy it early.
        enabled = false;
    }

    /// <summary>
    /// 이 모듈 활성화(No Update Call->enabled = false)
    /// </summary>
    public void Init(PS_SimpleStatus____MoveUnit _Target_ssMU, PS_SpiritAbsorb_AfterDamage____MoveUnit _saadMU)
    {
        StartPositon = _saadMU.transform.position;
        Target_ssMU = _Target_ssMU;
        enabled = true;
    }

    void LateUpdate()
    {
        if (Target_ssMU == null)
        {
            enabled = false;
            Destroy(gameObject);
            return;
        }

        PlayTime += Time.deltaTime;
        // Clamping lets RateToEnd reach exactly 1, which the arrival check needs.
        if (PlayTime > RunTime) PlayTime = RunTime;

        float RateToEnd = PlayTime / RunTime;
        // The arc is 0 at both ends and peaks at UpDistance halfway. At RateToEnd 0.5 it adds the
        // full UpDistance.
        float DistanceToUp = Mathf.Sin(RateToEnd * Mathf.PI) * UpDistance;

        // The end point is recomputed every frame, so the spirit follows a moving target.
        Vector3 EndPositon = Target_ssMU.Position;

        EndPositon += Target_ssMU.transform.forward * AdjustEndPosition.z;
        EndPositon += Target_ssMU.transform.up * (AdjustEndPosition.y + DistanceToUp);
        EndPositon += Target_ssMU.transform.right * AdjustEndPosition.x;

        transform.position = Vector3.Lerp(StartPositon, EndPositon, RateToEnd);

        // 도착한 시점에서
        if (RateToEnd == 1)
        {
            // Each arriving spirit gives its target 1 SP.
            Target_ssMU.PlayData.fillSP(1);

            //기능 비활성화(해제 및 오브젝트도 삭제)
            enabled = false;
            Destroy(gameObject);
        }
    }
}
