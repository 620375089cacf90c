/*
 * Indexes city scene rows from CitySceneConfig by id and answers per-scene queries: transfer
 * arrival point, born point, NPC lookup and scene type. Load must run before any getter because it
 * creates the dictionary. Each query has its own fallback for an unknown scene: INVALID_POINT,
 * Vector3.zero with a warning, null, or InSceneType.City with an error log.
 */
using System.Collections.Generic;
using UnityEngine;

public class CitySceneDescContainer : DescContianer
{
    private Dictionary<int, CitySceneDesc> m_CitySceneDescDic;

    public CitySceneDesc GetData(int id)
    {
        CitySceneDesc desc = null;
        m_CitySceneDescDic.TryGetValue(id, out desc);
        return desc;
    }

    public Vector3 GetTransferExitPoint(int fromSceneId, int toSceneId)
    {
        CitySceneDesc toSceneDesc = GetData(toSceneId);
        if(toSceneDesc == null)
        {
            return CommonDefine.INVALID_POINT;
        }

        // Only City destination scenes use transfer points. Any other scene type returns
        // INVALID_POINT.
        if (toSceneDesc.m_sceneType == (int)InSceneType.City)
        {
            for(int i=0;i<toSceneDesc.m_tranferPoints.Length;i++)
            {
                // Each transfer entry is read through XmlHelper. The int at index 1 is compared
                // with the source scene, and on a match the Vector3 at index 4 is returned as the
                // arrival point. The first match wins.
                if(XmlHelper.GetIntValue(toSceneDesc.m_tranferPoints[i], 1) == fromSceneId)
                {
                    return  XmlHelper.GetVector3Value(toSceneDesc.m_tranferPoints[i], 4);
                }
            }

            // When no transfer entry names the source scene, the destination's born point is used
            // instead.
            return toSceneDesc.m_bornPoint;
        }

        return CommonDefine.INVALID_POINT;
    }

    public Vector3 GetBornPoint(int sceneId)
    {
        CitySceneDesc desc = GetData(sceneId);
        if (desc != null)
        {
            return desc.m_bornPoint;
        }
        Debuger.LogWarning("It not exist born point");
        return Vector3.zero;
    }

    public CitySceneDesc.NPC GetHatchDataFromScene(int sceneID, int npcId)
    {
        CitySceneDesc desc = GetData(sceneID);
        if(desc != null)
        {
            // Linear scan of the scene's NPC list; returns the first NPC with a matching id, or
            // null.
            for(int i=0;i<desc.m_NPCList.Count;i++)
            {
                if(desc.m_NPCList[i].m_id == npcId)
                {
                    return desc.m_NPCList[i];
                }
            }
        }
        return null;
    }

    public InSceneType GetSceneType(int sceneId)
    {
        CitySceneDesc desc = GetData(sceneId);
        if (desc != null)
        {
            return (InSceneType)desc.m_sceneType;
        }
        Debuger.LogError(sceneId + " : city scene id is not exist!");
        // An unknown id is logged as an error, and City is returned so that callers still get a
        // value they can switch on.
        return InSceneType.City;
    }

    public override void Load()
    {
        m_CitySceneDescDic = new Dictionary<int, CitySceneDesc>();
        string text = ResourcesManager.Instance.LoadConfigXML("CitySceneConfig");
        CitySceneDesc[] descList = CitySceneDesc.Parse(text);
        for (int i = 0; i < descList.Length;i++ )
        {
            if (!m_CitySceneDescDic.ContainsKey(descList[i].m_id))
            {
                m_CitySceneDescDic.Add(descList[i].m_id, descList[i]);
            }
            else
            {
                Debuger.LogWarning("CitySceneConfig :id is repeated: " + descList[i].m_id);
            }
        }
    }
}
