/*
 * Loads the ShareConfig XML into a dictionary keyed by m_id and returns entries either by id or by
 * ShareType, whose numeric value is used as the id. Load creates the dictionary and must run
 * before either lookup. A missing id yields null.
 */
using System.Collections.Generic;


public class ShareDescContainer : LazyDescContainer
{
    private Dictionary<int, ShareDesc> m_ShareDescDic;

    public ShareDescContainer()
    {
    }

    public ShareDesc GetData(int id)
    {
        ShareDesc shareDesc = null;
        m_ShareDescDic.TryGetValue(id, out shareDesc);
        return shareDesc;
    }

    public ShareDesc GetData(ShareType type)
    {
        return GetData((int)type);
    }

    /// <summary>
    /// Repeated ids keep the first row; later ones only raise a warning.
    /// </summary>
    public override void Load()
    {
        m_ShareDescDic = new Dictionary<int, ShareDesc>();
        string xml = ResourcesManager.Instance.LoadConfigXML("ShareConfig");
        ShareDesc[] shareDescList = ShareDesc.Parse(xml);
        for (int i = 0; i < shareDescList.Length; i++)
        {
            if (!m_ShareDescDic.ContainsKey(shareDescList[i].m_id))
            {
                m_ShareDescDic.Add(shareDescList[i].m_id, shareDescList[i]);
            }
            else
            {
                Debuger.LogWarning("ShareConfig :id is repeated: " + shareDescList[i].m_id);
            }
        }
    }
}
