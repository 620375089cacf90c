/*
 * Splits PushNoticeConfig rows by m_type into an ordered list of timer notices and a dictionary of
 * custom notices keyed by m_id. Load must run first, because it creates both collections.
 */
using System.Collections.Generic;

public class PushNoticeContainer : LazyDescContainer
{
    /// <summary>
    /// 定时推送的列表（Timer Notifications）
    /// </summary>
    private List<PushNoticeDesc> m_TimerNotiList;

    /// <summary>
    /// 定时推送的列表（Timer Notifications）
    /// </summary>
    public List<PushNoticeDesc> TimerNotiList
    {
        get { return m_TimerNotiList; }
    }

    /// <summary>
    /// 自定义推送（Custom Notifications）
    /// </summary>
    private Dictionary<int, PushNoticeDesc> m_CustomNotiDic;

    public PushNoticeContainer()
    {

    }

    /// <summary>
    /// 获取对象数据
    /// </summary>
    public PushNoticeDesc GetCustomNoti(int id)
    {
        PushNoticeDesc data = null;
        // Unknown ids, and ids that appear only on type 1 rows, give null.
        this.m_CustomNotiDic.TryGetValue(id, out data);
        return data;
    }

    /// <summary>
    /// 读取配置表
    /// </summary>
    public override void Load()
    {
        this.m_TimerNotiList = new List<PushNoticeDesc>();
        this.m_CustomNotiDic = new Dictionary<int, PushNoticeDesc>();

        string xml = ResourcesManager.Instance.LoadConfigXML("PushNoticeConfig");
        PushNoticeDesc[] dataList = PushNoticeDesc.Parse(xml);
        for (int i = 0; i < dataList.Length; i++)
        {
            // Only type 1 goes to the timer list, which keeps table order and has no duplicate
            // check. Every other type, such as 0 or 2, goes to the custom dictionary.
            if (dataList[i].m_type == 1)
            {
                this.m_TimerNotiList.Add(dataList[i]);
            }
            else
            {
                // When a custom id repeats, the first row is kept and later ones are dropped
                // without any log.
                if (!this.m_CustomNotiDic.ContainsKey(dataList[i].m_id))
                {
                    this.m_CustomNotiDic.Add(dataList[i].m_id, dataList[i]);
                }
            }
        }
    }
}
