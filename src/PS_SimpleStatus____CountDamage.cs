#if UNITY_EDITOR || EDITOR_PICNIC_SYSTEM
#endif

using UnityEngine;

public class PS_SimpleStatus____CountDamage 
{
    public PS_SimpleStatus____Intruder intruder;
    public PS_SimpleStatus____Region region;
    public bool isDeath;
    public bool isLevelUp;

    public int pureDamage;
    public int realDamage;

    public float ImpactDamage_Gr;
    public float ImpactDamage_Fi;
    public float ImpactDamage_Ic;
    public float ImpactDamage_Ve;
    public float ImpactDamage_Pa;

    public long geted_EXP;
    public int rizingLevel;

    public PS_SimpleStatus____CountDamage(PS_SimpleStatus____Intruder _intruder, PS_SimpleStatus____Region _region)
    {
        intruder = _intruder;
        region = _region;

        //data init.
        PS_SimpleStatus____CoreData atkCD = _intruder.ssMU.CoreData;
        PS_SimpleStatus____CoreData hitCD = _region.ssMU.CoreData;

        ImpactDamage_Gr = ConutAttribute(ref atkCD.AGr, ref intruder.enableSet.GroggyRate, ref hitCD.RGr);
        ImpactDamage_Fi = ConutAttribute(ref atkCD.AFi, ref intruder.enableSet.FireRate, ref hitCD.RFi);
        ImpactDamage_Ic = ConutAttribute(ref atkCD.AIc, ref intruder.enableSet.IceRate, ref hitCD.RIc);
        ImpactDamage_Ve = ConutAttribute(ref atkCD.AVe, ref intruder.enableSet.VenomRate, ref hitCD.RVe);
        ImpactDamage_Pa = ConutAttribute(ref atkCD.APa, ref intruder.enableSet.PanicRate, ref hitCD.RPa);

        _region.ssMU.PlayData.Accrue_Gr += ImpactDamage_Gr;
        _region.ssMU.PlayData.Accrue_Fi += ImpactDamage_Fi;
        _region.ssMU.PlayData.Accure_Ic += ImpactDamage_Ic;
        _region.ssMU.PlayData.Accure_Ve += ImpactDamage_Ve;
        _region.ssMU.PlayData.Accure_Pa += ImpactDamage_Pa;

        countDamage(atkCD, hitCD);
        EXP();
    }

    void countDamage(PS_SimpleStatus____CoreData _AtkCore, PS_SimpleStatus____CoreData _HitCore)
    {
        pureDamage = _HitCore.DP - _AtkCore.AP;
        pureDamage *= -1;
        pureDamage = (int)(pureDamage * intruder.enableSet.DamageRate);

        realDamage = pureDamage;
        if (realDamage < 1)
        {
            if (_AtkCore.AP > 0)
            {
                realDamage = 1;
            }
            else
            {
                realDamage = 0;
            }
        }

        if (region.ssMU.PlayData.HP < realDamage)
        {
            realDamage = region.ssMU.PlayData.HP;
        }
        region.ssMU.PlayData.HP -= realDamage;
    }

    private void EXP()
    {
        if (region.ssMU.PlayData.HP <= 0)
            isDeath = true;
        else
            return;

        if (realDamage < 1)
            return;

        PS_cLoader_fSS____CtrlCharacter Me = PS_cLoader_fSS____PartMethod.My.FindCtrlCharacter();
        if (Me == null)
            return;
        PS_SimpleStatus____MoveUnit Me_SSMU = Me.GetComponent<PS_SimpleStatus____MoveUnit>();
        if (Me_SSMU == null)
            return;
        if (Me_SSMU.PlayData.HP == 0)
            return;

        ///////////////////////////////// 실제 경험치 로직 부분
        PS_SimpleStatus____PartMethod ss_PM = (PS_SimpleStatus____PartMethod)PicnicSystem.My.Loaded_Methods[typeof(PS_SimpleStatus____PartMethod).Name];
        this.geted_EXP = ss_PM.gainExp.get_GainExp(this.region.ssMU.SkilledData.LV, this.region.ssMU.name);
        Me_SSMU.SkilledData.Exp += geted_EXP;

        int nowLevel = Me_SSMU.SkilledData.LV;
        Me_SSMU.SkilledData.LV = ss_PM.Exp.get_Level(Me_SSMU.SkilledData.Exp);
        this.rizingLevel = Me_SSMU.SkilledData.LV - nowLevel;
        if (rizingLevel > 0)
        {
            isLevelUp = true;
            Me_SSMU.LevelUp(Me_SSMU.SkilledData.LV);
        }

        Me_SSMU.SkilledData.NextLevelEXP = ss_PM.Exp.get_exp(Me_SSMU.SkilledData.LV + 1);
        Me_SSMU.SkilledData.nowLevelStartExp = ss_PM.Exp.get_exp(Me_SSMU.SkilledData.LV);
    }

    private float ConutAttribute(ref float _attrib_Atk, ref float _attrib_AtkRate, ref float _attrib_Res)
    {
        float rtn = (_attrib_Atk * _attrib_AtkRate) - (_attrib_Res);
        if (rtn < 0)
            rtn = 0;
        return rtn;
    }

    public Vector3 get_HitPosition()
    {
        Vector3 BulletPos = Vector3.Lerp(intruder.transform.position, region.transform.position, 0.5f);
        float ColliderSize = -1;
        CapsuleCollider Capsule = region.GetComponent<CapsuleCollider>();
        if (Capsule != null)
        {
            ColliderSize = Capsule.radius;
        }
        else if (ColliderSize < 0)
        {
            SphereCollider Sphere = region.GetComponent<SphereCollider>();
            if (Sphere != null)
            {
                ColliderSize = Sphere.radius;
            }
        }
        if (ColliderSize < 0)
        {
            return BulletPos;
        }
        float Length = Vector3.Distance(BulletPos, region.transform.position);
        if (Length > ColliderSize)
        {
            float fullLength = Vector3.Distance(intruder.transform.position, region.transform.position);
            float pos = 1f - (ColliderSize / fullLength);
            BulletPos = Vector3.Lerp(intruder.transform.position, region.transform.position, pos);
        }
        return BulletPos;
    }
}
