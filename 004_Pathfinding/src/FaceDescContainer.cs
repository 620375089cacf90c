/// <summary>
/// Holds the face rows from FaceConfig as an array in config order and maps between a face id and
/// its icon name in both directions. Each lookup is a linear scan that returns the first match, or
/// an empty string when nothing matches. Load must run before either lookup.
/// </summary>
public class FaceDescContainer : LazyDescContainer
{
    private FaceDesc[] m_FaceDescList;

    public FaceDesc[] FaceDescList
    {
        get { return m_FaceDescList; }
    }

    public string GetIconName(string id)
    {
        for (int i = 0; i < m_FaceDescList.Length; i++)
        {
            if (m_FaceDescList[i].m_id == id)
            {
                return m_FaceDescList[i].m_iconName;
            }
        }
        return string.Empty;
    }

    public string GetReplaceTextByIcon(string iconName)
    {
        for (int i = 0; i < m_FaceDescList.Length; i++)
        {
            if (m_FaceDescList[i].m_iconName == iconName)
            {
                return m_FaceDescList[i].m_id;
            }
        }
        return string.Empty;
    }

    public override void Load()
    {
        string text = ResourcesManager.Instance.LoadConfigXML("FaceConfig");
        m_FaceDescList = FaceDesc.Parse(text);
    }
}
