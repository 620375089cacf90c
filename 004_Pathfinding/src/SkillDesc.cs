/*
 * Turns skill configuration XML text into SkillDesc records, each carrying its own list of nested
 * SkillEffect records. Parse loads the text, finds the SkillConfig root, and for every SkillDesc
 * child element copies its attributes into fields through the XmlHelper converters. It then
 * collects that element's SkillEffect children in document order. The nested static classes only
 * hold integer constants that name the values found in the effect fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;
using CodeStage.AntiCheat.ObscuredTypes;

[System.Serializable]
public class SkillDesc
{
    public int m_nId;
    public string m_strName;
    public int m_nLv;
    public string m_strIcon;
    public int m_nIsBig;
    public int m_nAICondition;
    public int m_nFightValue;
    public string m_strDesc;
    public int m_eSkill;
    public int m_eSkillDamage;
    public int m_eSkillReleaseTarget;
    public int m_eSkillArea;
    public float m_fEffectRange;
    public float m_fEffectRange2;
    /// <summary>
    /// Read with Str2Int rather than Str2Float, unlike the two range fields above it.
    /// </summary>
    public int m_fEffectRange3;
    public int m_eDamageState;
    /// <summary>
    /// Holds the cooldown as the anti-cheat library's obscured float; Parse assigns it a plain
    /// float through the type's implicit conversion.
    /// </summary>
    public ObscuredFloat m_fCD;
    public string m_strIsFeature;
    public string m_strFeatureAtlas;
    public string m_strAudio;
    public string m_strHurtAudio;
    public string m_strAction;
    public float m_fBulletSpeed;
    public float m_fBulletMoveDistance;
    public string m_strTargetShowA;
    public string m_strBullet;
    public string[] m_strList;
    /// <summary>
    /// Parse always sets this, so it is an empty list rather than null for a skill with no
    /// SkillEffect children.
    /// </summary>
    public List<SkillEffect> m_SkillEffectList;

    public SkillDesc()
    {
    }

    // Short forms of SkillEffect.ESkillEffect and SkillEffect.ESkillEffectTarget.
    public static class ESkillEffect
    {
        public const int SE_Buff = SkillEffect.ESkillEffect.BUFF;
    }

    public static class ESkillEffectTargetType
    {
        public const int SET_SELF = 0;
    }

    public class SkillEffect
    {
        public int m_eSkillEffect;
        public int m_eState;
        public int m_fParas;
        public int m_nProb;
        public int m_eSkillEffectTarget;

        // Effect kinds as MiliBase.SkillEffect reads m_eSkillEffect: 0 adds the buff m_fParas,
        // 1 summons, 3 casts the skill m_fParas, 4 raises a passive skill's level.
        public static class ESkillEffect
        {
            public const int BUFF = 0;
            /// <summary>
            /// Both names equal BUFF, so a check against either one matches the same effect kind.
            /// </summary>
            public const int ADDBUFF = 0;
            public const int SUMMON = 1;
            public const int UPSKILL = 3;
            public const int UPLEVELSKILL = 4;
        }

        // m_eSkillEffectTarget: 0 is the caster, 1 the units the skill hit.
        public static class ESkillEffectTarget
        {
            public const int LacalAll = 1;
        }

        public SkillEffect()
        {
        }
    }

    /// <summary>
    /// For example, SkillConfig containing one SkillDesc with nId="5" and two SkillEffect children
    /// returns an array of one SkillDesc whose m_nId is 5 and whose list holds two effects in file
    /// order.
    /// </summary>
    public static SkillDesc[] Parse(String xmlText)
    {
        XmlDocument xmlDocument = new XmlDocument();
        // With no resolver, LoadXml does not fetch external DTDs or entities that the text refers
        // to.
        xmlDocument.XmlResolver = null;
        // Malformed text makes LoadXml throw XmlException, and nothing here catches it.
        xmlDocument.LoadXml(xmlText);
        // Relative to the document, this matches only a root element named SkillConfig.
        XmlNode xmlNode = xmlDocument.SelectSingleNode("SkillConfig");
        if (null == xmlNode)
        {
            // A missing root gives null, but a root with no SkillDesc children gives an empty
            // array, so callers must handle both.
            return null;
        }

        List<SkillDesc> skillDescList_ = new List<SkillDesc>();
        // Only direct children of the root are matched; SkillDesc elements nested deeper are
        // ignored.
        XmlNodeList xmlNodeList = xmlNode.SelectNodes("SkillDesc");
        for (int i = 0; i < xmlNodeList.Count; i++)
        {
            XmlElement xmlElement = xmlNodeList[i] as XmlElement;
            if (null == xmlElement)
            {
                continue;
            }

            SkillDesc skillDesc_ = new SkillDesc();
            // GetAttribute returns an empty string for a missing attribute, so string fields are
            // never null; numeric fields get whatever XmlHelper yields for that input.
            skillDesc_.m_nId = XmlHelper.Str2Int(xmlElement.GetAttribute("nId"));
            skillDesc_.m_strName = xmlElement.GetAttribute("strName");
            skillDesc_.m_nLv = XmlHelper.Str2Int(xmlElement.GetAttribute("nLv"));
            skillDesc_.m_strIcon = xmlElement.GetAttribute("strIcon");
            skillDesc_.m_nIsBig = XmlHelper.Str2Int(xmlElement.GetAttribute("nIsBig"));
            skillDesc_.m_nAICondition = XmlHelper.Str2Int(xmlElement.GetAttribute("nAICondition"));
            skillDesc_.m_nFightValue = XmlHelper.Str2Int(xmlElement.GetAttribute("nFightValue"));
            skillDesc_.m_strDesc = xmlElement.GetAttribute("strDesc");
            skillDesc_.m_eSkill = XmlHelper.Str2Int(xmlElement.GetAttribute("eSkill"));
            skillDesc_.m_eSkillDamage = XmlHelper.Str2Int(xmlElement.GetAttribute("eSkillDamage"));
            skillDesc_.m_eSkillReleaseTarget = XmlHelper.Str2Int(xmlElement.GetAttribute("eSkillReleaseTarget"));
            skillDesc_.m_eSkillArea = XmlHelper.Str2Int(xmlElement.GetAttribute("eSkillArea"));
            skillDesc_.m_fEffectRange = XmlHelper.Str2Float(xmlElement.GetAttribute("fEffectRange"));
            skillDesc_.m_fEffectRange2 = XmlHelper.Str2Float(xmlElement.GetAttribute("fEffectRange2"));
            skillDesc_.m_fEffectRange3 = XmlHelper.Str2Int(xmlElement.GetAttribute("fEffectRange3"));
            skillDesc_.m_eDamageState = XmlHelper.Str2Int(xmlElement.GetAttribute("eDamageState"));
            skillDesc_.m_fCD = XmlHelper.Str2Float(xmlElement.GetAttribute("fCD"));
            skillDesc_.m_strIsFeature = xmlElement.GetAttribute("strIsFeature");
            skillDesc_.m_strFeatureAtlas = xmlElement.GetAttribute("strFeatureAtlas");
            skillDesc_.m_strAudio = xmlElement.GetAttribute("strAudio");
            skillDesc_.m_strHurtAudio = xmlElement.GetAttribute("strHurtAudio");
            skillDesc_.m_strAction = xmlElement.GetAttribute("strAction");
            skillDesc_.m_fBulletSpeed = XmlHelper.Str2Float(xmlElement.GetAttribute("fBulletSpeed"));
            skillDesc_.m_fBulletMoveDistance = XmlHelper.Str2Float(xmlElement.GetAttribute("fBulletMoveDistance"));
            skillDesc_.m_strTargetShowA = xmlElement.GetAttribute("strTargetShowA");
            skillDesc_.m_strBullet = xmlElement.GetAttribute("strBullet");
            skillDesc_.m_strList = XmlHelper.Str2StrArray(xmlElement.GetAttribute("strList"));
            // The list is created before the effect loop, so it exists even when the loop adds
            // nothing.
            skillDesc_.m_SkillEffectList = new List<SkillEffect>();

            // This searches only this SkillDesc's own children, so effects never leak between
            // skills.
            XmlNodeList xmlNodeList2 = xmlElement.SelectNodes("SkillEffect");
            for (int i2 = 0; i2 < xmlNodeList2.Count; i2++)
            {
                XmlElement xmlElement2 = xmlNodeList2[i2] as XmlElement;
                if (null == xmlElement2)
                {
                    continue;
                }

                SkillEffect skillEffect_ = new SkillEffect();
                skillEffect_.m_eSkillEffect = XmlHelper.Str2Int(xmlElement2.GetAttribute("eSkillEffect"));
                skillEffect_.m_eState = XmlHelper.Str2Int(xmlElement2.GetAttribute("eState"));
                skillEffect_.m_fParas = XmlHelper.Str2Int(xmlElement2.GetAttribute("fParas"));
                skillEffect_.m_nProb = XmlHelper.Str2Int(xmlElement2.GetAttribute("nProb"));
                skillEffect_.m_eSkillEffectTarget = XmlHelper.Str2Int(xmlElement2.GetAttribute("eSkillEffectTarget"));
                skillDesc_.m_SkillEffectList.Add(skillEffect_);
            }

            skillDescList_.Add(skillDesc_);
        }

        // Records keep the order of their elements in the text.
        return skillDescList_.ToArray();
    }
}
