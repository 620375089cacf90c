/*
 * Loads the ReloginConfig XML into a dictionary keyed by each entry's m_key and serves lookups
 * from it. Load creates the dictionary, so it has to run before GetData. Looking up a missing key
 * returns null instead of throwing.
 */
using System.Collections.Generic;


public class ReloginDescContainer : LazyDescContainer
{
    private Dictionary<int, ReloginDesc> m_reloginDescDic;

    public ReloginDescContainer()
    {
    }

    public ReloginDesc GetData(int key)
    {
        ReloginDesc reloginDesc = null;
        m_reloginDescDic.TryGetValue(key, out reloginDesc);
        return reloginDesc;
    }

    /// <summary>
    /// On a repeated key the first entry stays and the repeat is only logged as a warning.
    /// </summary>
    public override void Load()
    {
        m_reloginDescDic = new Dictionary<int, ReloginDesc>();
        string xml = ResourcesManager.Instance.LoadConfigXML("ReloginConfig");
        ReloginDesc[] reloginDescList = ReloginDesc.Parse(xml);
        for (int i = 0; i < reloginDescList.Length; i++)
        {
            if (!m_reloginDescDic.ContainsKey(reloginDescList[i].m_key))
            {
                m_reloginDescDic.Add(reloginDescList[i].m_key, reloginDescList[i]);
            }
            else
            {
                Debuger.LogWarning("ReloginConfig :id is repeated: " + reloginDescList[i].m_key);
            }
        }
    }
}
