/*
 * Reads a MotionConfig XML document into MotionDesc records, and each record carries the
 * MotionEvent children of its own element. The outer loop builds one record per MotionDesc child
 * of the root. The inner loop fills that record's event list from its MotionEvent children in
 * document order.
 */
using System.Xml;
using System.Collections.Generic;
public class MotionDesc
{
	public string m_Name;
	public string m_Note;
	public List<MotionEvent> m_MotionEventList;
	public class MotionEvent
	{
		public int m_StartFrame;
		public int m_EventType;
		public string m_Args;
	}
    public static MotionDesc[] Parse( string xmlText )
    {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;

        xmlDoc.LoadXml(xmlText);
        XmlNode rootNode = xmlDoc.SelectSingleNode("MotionConfig");

        if (rootNode == null)
        {
            return null;
        }
        List<MotionDesc> list = new List<MotionDesc>();
        XmlNodeList subs = rootNode.SelectNodes("MotionDesc");

        for (int index = 0; index < subs.Count; ++index)
        {
            XmlElement element = subs[index] as XmlElement;

            if (element == null)
            {
                continue;
            }
            MotionDesc item = new MotionDesc();
			item.m_Name=element.GetAttribute("Name");
			item.m_Note=element.GetAttribute("Note");
			// The list is created before the inner loop, so an element with no MotionEvent
			// children still gets an empty list rather than null.
			item.m_MotionEventList=new List<MotionEvent>();
			// The path is relative to the current element, so it finds only direct MotionEvent
			// children; events nested deeper are not collected.
			XmlNodeList subs0 = element.SelectNodes("MotionEvent");
			for (int index0 = 0; index0 < subs0.Count; ++index0)
			{
				XmlElement element0 = subs0[index0] as XmlElement;
				if (element0 == null)
				{
					continue;
				}
				MotionEvent item0 = new MotionEvent();
				item0.m_StartFrame=XmlHelper.Str2Int(element0.GetAttribute("StartFrame"));
				item0.m_EventType=XmlHelper.Str2Int(element0.GetAttribute("EventType"));
				item0.m_Args=element0.GetAttribute("Args");
				item.m_MotionEventList.Add(item0);
			}
            list.Add(item);
        }
        return list.ToArray();
    }
}
