/// <summary>
/// IOS的功能开关
/// </summary>
using netData;
using UnityEngine;

public class IOSFunctionManager
{

    /// <summary>
    /// Created on the first read of Instance and reused after that.
    /// </summary>
    private static IOSFunctionManager m_Instance = null;
    public static IOSFunctionManager Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new IOSFunctionManager();
            }
            return m_Instance;
        }

    }
    //--------------------------------------------------------------
    private bool m_IsOpenGiftCode = false;          //礼品码功能
    private bool m_IsOpenRankRoleInfo = false;      //排行榜中的查看阵容功能
    private bool m_IsOpenSign = false;               //每日签到
    /// <summary>
    /// Starts true, unlike the other switches, and changes only through SetAdShow.
    /// </summary>
    private bool m_IsOpenAdShow = true;

    public bool IsOpenGiftCode
    {
        get { return m_IsOpenGiftCode; }
    }

    public bool IsOpenRankRoleInfo
    {
        get { return m_IsOpenRankRoleInfo; }
    }

    public bool IsOpenSign
    {
        get { return m_IsOpenSign; }
    }

    public bool IsOpenAdShow
    {
        get { return m_IsOpenAdShow; }
    }


    /// <summary>
    /// Turns on the gift code, ranking lineup and daily sign-in switches; nothing in this class
    /// turns them off again.
    /// </summary>
    public void Update(IosFuncData data)
    {
        m_IsOpenGiftCode = true;
        m_IsOpenRankRoleInfo = true;
        m_IsOpenSign = true;
    }

    public void SetAdShow(bool isShow)
    {
        m_IsOpenAdShow = isShow;
    }
}
