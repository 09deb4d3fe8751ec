using UnityEngine;

[PS_Maker_of_PartMethod("RI", null, "", "", false)]
public class PS_Layer____PartMethod : PS_PartMethod
{
    /// <summary> 기본 Layer의 개수 </summary>
    const int baseLayerCount = 8;
    /// <summary> Unity에서 상수로 지원해주는 Layer 개수 </summary>
    const int allLayerCount = 32;
    /// <summary> 기본 Layer에 들어가더라도 예외적이게(능동적으로) 충돌하게 하려 등록하자. </summary>
    public string[] Possible_conflicts_toBaseLayer = new string[] { "MoveUnit" };
    /// <summary> 동일 Layer끼리 충돌하지 않도록 하려면 등록하자 </summary>
    public string[] SameLayerIgnore = new string[] { "MoveUnit" };

    /// <summary> 모든 팩토리 생성요소 생성이 끝난 후 반응하는 이벤트 </summary>
    public override void AllCreated()
    {
        // Order matters: the blanket ignore runs first, then listed layers get their base-layer
        // collisions back, and same-layer ignores run last so step two cannot undo them.
        OtherLayer_iGnore();
        Possible_conflicts_toBaseLayer_unIgnore();
        SameLayerIgnore_Process();
    }

    /// <summary> 기본 Layer 외에 다른 Layer는 모두 무시하게 하는 부분 </summary>
    private void OtherLayer_iGnore()
    {
        // Layers from baseLayerCount up to 31 stop colliding with every other layer, base layers
        // included. A layer's collision with itself is left as it was.
        for (int i = baseLayerCount; i < allLayerCount; i++)
            for (int j = 0; j < allLayerCount; j++)
            {
                if (i == j) continue;
                Physics.IgnoreLayerCollision(j, i);
            }
    }

    /// <summary> 기본 Layer에 들어가더라도 예외적이게(능동적으로) 충돌하게 하려 등록하자. </summary>
    private void Possible_conflicts_toBaseLayer_unIgnore()
    {
        for (int i = 0; i < baseLayerCount; i++)
        {
            // Every listed name must exist as a layer. NameToLayer returns -1 for an unknown name.
            foreach (string layer in Possible_conflicts_toBaseLayer)
                Physics.IgnoreLayerCollision(i, LayerMask.NameToLayer(layer), false);
        }
    }

    /// <summary> 동일 Layer끼리 충돌하지 않도록 하려면 등록하자 </summary>
    private void SameLayerIgnore_Process()
    {
        foreach (string layer in SameLayerIgnore)
            Physics.IgnoreLayerCollision(LayerMask.NameToLayer(layer), LayerMask.NameToLayer(layer));
    }
}
