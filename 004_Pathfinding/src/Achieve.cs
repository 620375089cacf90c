/// <summary>
/// Holds the client copy of one achievement: its id, the config row looked up by that id, the
/// progress count and whether the reward was taken. An id without a config row is logged and leaves
/// BaseData null; UpdateData refreshes only progress and claim state.
/// </summary>
public class Achieve
{
	private int m_nId;
	private AchievementDesc m_BaseData;
	private long m_nFinishNum;
	private bool m_isGet;

	public Achieve(netData.AchievesData.AchieveData data)
	{
		m_nId = data.id;

		m_BaseData = DataManager.Instance.AchievementDescContainer.GetData(m_nId);
		if (m_BaseData == null)
		{
			Debuger.LogError("Achieve id : " + m_nId + "    is not exist in config!");
		}

		m_nFinishNum = data.finishNum;
		m_isGet = data.isGet;
	}

	public int Id
	{
		get { return m_nId; }
	}

	public AchievementDesc BaseData
	{
		get { return m_BaseData; }
	}

	public long FinishNum
	{
		get { return m_nFinishNum; }
	}

	public bool IsGet
	{
		get { return m_isGet; }
	}

	public void UpdateData(netData.AchievesData.AchieveData data)
	{
		m_nFinishNum = data.finishNum;
		m_isGet = data.isGet;
	}
}
