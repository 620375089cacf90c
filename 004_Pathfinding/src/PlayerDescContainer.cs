/// <summary>
/// Keeps the PlayerConfig rows as the array the parser returns and finds players by m_tempId with a
/// linear scan. Every getter goes through GetData and returns a fixed fallback when no row matches.
/// Load stores the parse result as it is, with no duplicate check, so when m_tempId values repeat
/// the earliest row in the array wins. PlayerDescList exposes that same array object.
/// </summary>
public class PlayerDescContainer : LazyDescContainer
{
    //对象数组
    private PlayerDesc[] m_PlayerDescList;

    public PlayerDescContainer()
    {

    }

    /// <summary>
    /// 玩家描述表
    /// </summary>
    public PlayerDesc[] PlayerDescList
    {
        get { return m_PlayerDescList; }
    }
    /// <summary>
    /// 通过ID获取数据
    /// </summary>
    public PlayerDesc GetData(int tempId)
    {
        // Before Load the array is null, and returning null here lets every getter use its
        // fallback instead of throwing.
        if (m_PlayerDescList == null)
        {
            return null;
        }
        // The scan starts at the first row and returns the first match, so lookup time grows with
        // the number of rows.
        for (int i = 0; i < m_PlayerDescList.Length; i++)
        {
            if (m_PlayerDescList[i].m_tempId == tempId)
            {
                return m_PlayerDescList[i];
            }
        }
        return null;
    }


    /// <summary>
    /// 获取玩家名字
    /// </summary>
    public string GetPlayerName(int tempId)
    {
        PlayerDesc data = this.GetData(tempId);
        if (data != null)
        {
            return data.m_name;
        }
        return string.Empty;
    }

    /// <summary>
    /// 获取小头像
    /// </summary>
    public string GetMiniHead(int tempId)
    {
        PlayerDesc data = this.GetData(tempId);
        if (data != null)
        {
            return data.m_miniHead;
        }
        // The three head getters fall back to the text "none" instead of an empty string.
        return "none";
    }

    /// <summary>
    /// 获取中头像
    /// </summary>
    public string GetMiddleHead(int tempId)
    {
        PlayerDesc data = this.GetData(tempId);
        if (data != null)
        {
            return data.m_middleHead;
        }
        return "none";

    }

    /// <summary>
    /// 获取大头像
    /// </summary>
    public string GetBigHead(int tempId)
    {
        PlayerDesc data = this.GetData(tempId);
        if (data != null)
        {
            return data.m_bigHead;
        }
        return "none";
    }

    /// <summary>
    /// 获取动作音效
    /// </summary>
    public string GetActionAudio(int tempId)
    {
        PlayerDesc data = this.GetData(tempId);
        if (data != null)
        {
            return data.m_actionSound;
        }
        return string.Empty;
    }

    /// <summary>
    /// 获取玩家性别
    /// </summary>
    public int GetSex(int tempId)
    {
        PlayerDesc data = this.GetData(tempId);
        if (data != null)
        {
            return data.m_sex;
        }
        // An unknown player falls back to sex 1.
        return 1;
    }

    /// <summary>
    /// 获取卡牌资源名，世界BOSS写入的
    /// </summary>
    public string GetCardCode(int tempId)
    {
        PlayerDesc data = this.GetData(tempId);
        if (data != null)
        {
            return data.m_cardCode;
        }
        return string.Empty;
    }

    /// <summary>
    /// 读取配置表
    /// </summary>
    public override void Load()
    {
        string xml = ResourcesManager.Instance.LoadConfigXML("PlayerConfig");
        // A second Load replaces the whole array.
        this.m_PlayerDescList = PlayerDesc.Parse(xml);
    }
}
