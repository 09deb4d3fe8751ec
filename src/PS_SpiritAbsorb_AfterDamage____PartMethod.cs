using UnityEngine;

[PS_Maker_of_PartMethod("AfterDamages", null, "", "", false)]
public class PS_SpiritAbsorb_AfterDamage____PartMethod : PS_PartMethod
{
    /// <summary> 이 부분의 기능을 구현하기 위해 사용하는 Spirit의 모형 </summary>
    [SerializeField]
    PS_SpiritAbsorb_AfterDamage____Spirit prefabSpirit;

    /// <summary> 쿨 감소에 사용하는 버튼 </summary>
    PS_VirtualKeyInput____PartMethod vk_PM;
    /// <summary> 쿨 감소에 사용하는 버튼 </summary>
    PS_VirtualKeyInput____ButtonBaseType Button_L;
    /// <summary> 쿨 감소에 사용하는 버튼 </summary>
    PS_VirtualKeyInput____ButtonBaseType Button_K;
    /// <summary> 쿨 감소에 사용하는 버튼 </summary>
    PS_VirtualKeyInput____ButtonBaseType Button_J;

    /// <summary> 총 Spirit 개수만큼 다운되는 쿨 </summary>
    public float DownCoolTime = 30;

    public PS_SpiritAbsorb_AfterDamage____PartMethod() : base() { }
    public static PS_SpiritAbsorb_AfterDamage____PartMethod My = null;

    /// <summary> 사용가능한 Spirit MoveUnit 리스트 </summary>
    System.Collections.Generic.List
        <PS_SpiritAbsorb_AfterDamage____MoveUnit> SpiritList = new System.Collections.Generic.List
        <PS_SpiritAbsorb_AfterDamage____MoveUnit>();

    /// <summary>
    /// 리스트에 추가
    /// </summary>
    public void Add_SpiritMoveUnit(PS_SpiritAbsorb_AfterDamage____MoveUnit _Spirit)
    {
        // The list is rebuilt without destroyed units, which compare equal to null, before the new
        // unit is added.
        System.Collections.Generic.List
        <PS_SpiritAbsorb_AfterDamage____MoveUnit> temp = new System.Collections.Generic.List
        <PS_SpiritAbsorb_AfterDamage____MoveUnit>();

        foreach (PS_SpiritAbsorb_AfterDamage____MoveUnit spirit in SpiritList)
        {
            if (spirit == null) continue;
            temp.Add(spirit);
        }

        SpiritList = temp;
        SpiritList.Add(_Spirit);
    }

    /// <summary>
    /// 특정 오브젝트가 밀린 데미지 후 특정 위치에 합쳐지는 기능
    /// </summary>
    public void absorb(PS_SimpleStatus____MoveUnit _ssMU)
    {
        // The list is swapped out, and only living units with a spirit are put back. Fired or
        // destroyed entries are dropped for good.
        System.Collections.Generic.List
        <PS_SpiritAbsorb_AfterDamage____MoveUnit> temp = SpiritList;
        SpiritList = new System.Collections.Generic.List
        <PS_SpiritAbsorb_AfterDamage____MoveUnit>();

        foreach (PS_SpiritAbsorb_AfterDamage____MoveUnit spirit in temp)
        {
            if (spirit == null) continue;
            // A spent spirit is neither fired again nor kept in the list.
            if (!spirit.ExistSpirit) continue;

            // 여전히 이 버프가 유효하다면, SpiritList에 다시 추가
            if (spirit.isAlive())
            {
                SpiritList.Add(spirit);
            }
            // 아니라면, 이 스필릿의 기능을 활성화 시키자
            else
            {
                // 쿨 증가
                spirit.ExistSpirit = false;
                // Each released spirit adds DownCoolTime to all three buttons. With 3 spirits at
                // 30 each, every button gets 90.
                DownCooltime();

                // 생성
                GameObject spiCreated = Instantiate(prefabSpirit.gameObject);
                PS_SpiritAbsorb_AfterDamage____Spirit saSpi = spiCreated.GetComponent<PS_SpiritAbsorb_AfterDamage____Spirit>();
                saSpi.Init(_ssMU, spirit);
            }
        }
    }

    /// <summary>
    /// 활성화된거 개수만큼 일정 쿨 다운되도록 하는 기능
    /// </summary>
    private void DownCooltime()
    {
        Button_L.CoolTime += DownCoolTime;
        Button_K.CoolTime += DownCoolTime;
        Button_J.CoolTime += DownCoolTime;
    }

    /// <summary>
    /// 모든 팩토리 생성요소 생성이 끝난 후 반응하는 이벤트
    /// 다른 부품모듈과 상호작용 등을 구현하는 곳
    /// </summary>
    public override void AllCreated()
    {
        // My must be set before any spirit MoveUnit runs Start and registers.
        My = this;

        // 버튼 설정
        vk_PM = (PS_VirtualKeyInput____PartMethod)
            PicnicSystem.My.Loaded_Methods[typeof(PS_VirtualKeyInput____PartMethod).Name];
        // These buttons are looked up by name and used only in DownCooltime.
        Button_L = vk_PM.get_Button("Key_L");
        Button_K = vk_PM.get_Button("Key_K");
        Button_J = vk_PM.get_Button("Key_J");
    }
}
