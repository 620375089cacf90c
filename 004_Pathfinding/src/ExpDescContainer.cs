/*
 * Maps each level to its ExpDesc from ExpConfig. GetMaxExp returns that level's m_exp, or 0 with a
 * warning for a level that is absent. Load must run first.
 */
using System.Collections.Generic;

public class ExpDescContainer : LazyDescContainer
{
    private Dictionary<int, ExpDesc> m_ExpDic;

    public long GetMaxExp(int lv)
    {
        ExpDesc desc = null;
        m_ExpDic.TryGetValue(lv, out desc);
        if (desc != null)
        {
            return desc.m_exp;
        }
        Debuger.LogWarning("ExpConfig Lv is out of range: " + lv);
        return 0;
    }

    public override void Load()
    {
        m_ExpDic = new Dictionary<int, ExpDesc>();
        string text = ResourcesManager.Instance.LoadConfigXML("ExpConfig");
        ExpDesc[] descList = ExpDesc.Parse(text);
        for (int i = 0; i < descList.Length; i++)
        {
            // A repeated level keeps its first row and logs a warning.
            if (!m_ExpDic.ContainsKey(descList[i].m_lv))
            {
                m_ExpDic.Add(descList[i].m_lv, descList[i]);
            }
            else
            {
                Debuger.LogWarning("ExpConfig lv is repeated: " + descList[i].m_lv);
            }
        }
    }
}
