/*
 * Turns a level-scene XML config into an array of LevelSceneDesc records, one for each
 * LevelSceneDesc element under the LevelSceneConfig root. Parse is the only entry point. It loads
 * the text into an XmlDocument and copies each scene's attributes into fields. It then reads that
 * scene's Wave and FightEvent child elements into the nested Wave and FightEvent records held in
 * the scene's two lists. Numeric attributes go through XmlHelper conversions; the rest are kept as
 * the raw attribute strings and are not parsed here.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

/// <summary>
/// Holds one scene's settings plus its ordered waves and fight events; all fields are public and
/// are filled by Parse.
/// </summary>
public class LevelSceneDesc
{
    //内存数据
    public int      m_id;               //id
    public string   m_name;             //场景名
    public string   m_desc;             //场景描述（策划专用）
    public string   m_sceneRes;         //场景资源
    public string   m_terrainRes;       //地形资源，为空则表示用场景资源
    public string   m_audioRes;         //背景音乐资源
    public string   m_preAudioRes;      //预加载背景音乐资源
    public int      m_nextScene;        //下个场景ID
    public Vector3  m_transPoint;       //传入坐标（ex:传送门动画过来，坐标是(0,3.3,-24)
    public string   m_attPoint;         //进攻坐标
    public string   m_defPoint;         //防守坐标
    public int      m_fEOpenCondition;     //战斗事件开启条件（提供给快速战斗使用）
    public int      m_fEOpenConditionArg;   //战斗事件开启条件参数（提供给快速战斗使用）
    public List<Wave> m_WaveList;             //波次容器
    public List<FightEvent> m_FightEventList;  //战斗事件容器 

    /// <summary>
    /// Returns null if the document has no LevelSceneConfig root, and an empty array if the root
    /// has no LevelSceneDesc children; scenes keep document order. LoadXml throws XmlException on
    /// malformed text, and that exception is not caught here.
    /// </summary>
    public static LevelSceneDesc[] Parse(string xmlText)
    {
        XmlDocument xml = new XmlDocument();
        xml.LoadXml(xmlText);

        // A bare name selected from the document node matches only the top-level element, so a
        // LevelSceneConfig element nested deeper is not found.
        XmlNode sceneRootNode = xml.SelectSingleNode("LevelSceneConfig");

        if (sceneRootNode == null)
        {
            return null;
        }

        List<LevelSceneDesc> descs = new List<LevelSceneDesc>();

        XmlNodeList secneDecNodes = sceneRootNode.SelectNodes("LevelSceneDesc");
        for (int i = 0; i < secneDecNodes.Count; ++i)
        {
            // Entries that are not XmlElement are skipped instead of being parsed.
            XmlElement secneNode = secneDecNodes[i] as XmlElement;
            if (secneNode == null)
            {
                continue;
            }

            LevelSceneDesc desc = new LevelSceneDesc();
            // GetAttribute returns an empty string, not null, for a missing attribute, so the
            // string fields are never null. What the numeric fields get for a missing attribute
            // depends on XmlHelper.Str2Int.
            desc.m_id = XmlHelper.Str2Int(secneNode.GetAttribute("id"));
            desc.m_name = (secneNode.GetAttribute("name"));
            desc.m_desc = (secneNode.GetAttribute("desc"));
            desc.m_sceneRes = (secneNode.GetAttribute("sceneRes"));
            desc.m_terrainRes = (secneNode.GetAttribute("terrainRes"));
            desc.m_audioRes = (secneNode.GetAttribute("audioRes"));
            desc.m_preAudioRes = (secneNode.GetAttribute("preAudioRes"));
            desc.m_nextScene = XmlHelper.Str2Int(secneNode.GetAttribute("nextScene"));
            desc.m_transPoint = XmlHelper.Str2Vector3(secneNode.GetAttribute("transPoint"));
            desc.m_attPoint = (secneNode.GetAttribute("attPoint"));
            desc.m_defPoint = (secneNode.GetAttribute("defPoint"));
            desc.m_fEOpenCondition = XmlHelper.Str2Int(secneNode.GetAttribute("fEOpenCondition"));
            desc.m_fEOpenConditionArg = XmlHelper.Str2Int(secneNode.GetAttribute("fEOpenConditionArg"));
            // A new list is created for every scene, so a scene with no Wave children gets an
            // empty list rather than null.
            desc.m_WaveList = new List<Wave>();


            //Wave 节点
            XmlNodeList waveNodes = secneNode.SelectNodes("Wave");
            // Waves are added in document order; the index attribute is not used for sorting or
            // for a uniqueness check.
            for (int j = 0; j < waveNodes.Count; ++j)
            {
                XmlElement waveNode = waveNodes[j] as XmlElement;
                if (waveNode == null)
                {
                    continue;
                }

                Wave w = new Wave();
                // m_index comes from the attribute, not from the loop counter j, so gaps or
                // duplicates in the XML carry through unchanged.
                w.m_index = XmlHelper.Str2Int(waveNode.GetAttribute("index"));
                w.m_hatchId = XmlHelper.Str2Int(waveNode.GetAttribute("hatchId"));
                w.m_delayTime = XmlHelper.Str2Int(waveNode.GetAttribute("delayTime"));
                w.m_waveType = waveNode.GetAttribute("waveType"); // 波次完成条件类型 0:点击开始|1:准备后，才可开始|2:上一波关闭后，才可开始|3:上上一波关闭后，才可开始|4:第一波结束|5:等待时间[波次之间时间间隔]（开始后达到该时间才可开始），由waveD, delayTime]决定何时开始

                w.m_startWaveIndexs = waveNode.GetAttribute("startWaveIndexs"); // 前置完成波次index，type=0时，为空
                w.m_endConditionType = XmlHelper.Str2Int(waveNode.GetAttribute("endConditionType")); // 波次完成条件类型 1:时间限制	2:生存条件

                w.m_endConditionArg = waveNode.GetAttribute("endConditionArg"); // 波次完成条件参数，开始后达到多少时间关闭，单位为秒
                w.m_nextWaveIndex = waveNode.GetAttribute("nextWaveIndex"); // 从该波次开始关闭起，下个波次行为
                w.m_waveDesc = waveNode.GetAttribute("waveDesc");

                desc.m_WaveList.Add(w);
            }

            //FightEvent 节点
            desc.m_FightEventList = new List<FightEvent>();
            // Like the wave list, this list is created even when the scene has no FightEvent
            // children.
            XmlNodeList fightEventNode = secneNode.SelectNodes("FightEvent");
            for (int j = 0; j < fightEventNode.Count; ++j)
            {
                XmlElement fightEvent = fightEventNode[j] as XmlElement;
                if (fightEvent == null)
                {
                    continue;
                }

                FightEvent fe = new FightEvent();
                // Every FightEvent attribute except eventArg and eventDesc is converted with
                // Str2Int; eventArg stays as text.
                fe.m_triggerType = XmlHelper.Str2Int(fightEvent.GetAttribute("triggerType"));
                fe.m_triggerArg = XmlHelper.Str2Int(fightEvent.GetAttribute("triggerArg"));
                fe.m_eventType = XmlHelper.Str2Int(fightEvent.GetAttribute("eventType"));
                fe.m_eventArg = fightEvent.GetAttribute("eventArg");
                fe.m_delayTime = XmlHelper.Str2Int(fightEvent.GetAttribute("delayTime"));
                fe.m_eventDesc = fightEvent.GetAttribute("eventDesc");

                desc.m_FightEventList.Add(fe);
            }


            descs.Add(desc);
        }
        // ToArray copies the working list into a new array of the parsed scenes.
        return descs.ToArray();
    }


    //波次数据结构
    public class Wave
    {
        public int m_index;     //波次编码,唯一
        public int m_hatchId;   //小怪生成表中生成条件ID

        public int m_delayTime;         // 开启波次的延迟时间，为毫秒为单位

        public string m_waveType;       // 波次完成条件类型 0:点击开始|1:准备后，才可开始|2:上一波关闭后，才可开始|3:上上一波关闭后，才可开始|4:第一波结束|5:等待时间[波次之间时间间隔]（开始后达到该时间才可开始），由waveType, delayTime]决定何时开始

        public string m_startWaveIndexs; // 前置完成波次indexs，type=0时，为空
        public int m_endConditionType;   // 波次完成条件类型 1:时间限制	2:生存条件
        public string m_endConditionArg; // 波次完成条件参数，开始后达到多少时间关闭，单位为秒
        /// <summary>
        /// Parse stores this attribute exactly as written; it does not split it on '|' or turn the
        /// -1 marker into a number.
        /// </summary>
        public string m_nextWaveIndex;   // 从该波次开始关闭起，下个波次行为 -1:没下波冲	多个波次用|隔开表示
        public string m_waveDesc;        // 波次描述
    }

    //战斗事件数据结构
    public class FightEvent
    {
        /// <summary>
        /// Parse creates one record of this type for each FightEvent child of a scene element, in
        /// document order.
        /// </summary>
        public int m_triggerType;       // 战斗事件触发条件类型
        public int m_triggerArg;        // 战斗事件触发条件参数
        public int m_eventType;         //战斗事件类型，1:出现New魔物, ...
        public string m_eventArg;       // 事件参数，一般为m_eventType字段中表示的一个ID
        public int m_delayTime;         // 延迟时间
        public string m_eventDesc;      // 战斗事件描述
    }
}
