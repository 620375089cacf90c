/*
 * Represents one skill at one level. Its SkillDesc is looked up from the table for the template id
 * and current level, and looked up again after every level change. LevelUpSucceed and LevelUpFail
 * record each attempt's outcome in LogList (true for success), and only a success raises the
 * level. ResetSkill returns the skill to level 1 and clears the record.
 */
using System.Collections.Generic;

public class Skill
{
	private int m_TempId;
	private int m_Level;
	private List<bool> m_LogList;
	private SkillDesc m_BaseData;

	public Skill(int tempId, int level, List<bool> logList)
	{
		m_TempId = tempId;
		m_Level = level;
		m_LogList = logList;
		// A null list is replaced, so LogList is never null after construction.
		if (m_LogList == null)
		{
			m_LogList = new List<bool>();
		}
        m_BaseData = DataManager.Instance.SkillDescContainer.GetData(m_TempId, m_Level);
    }

    public int TempId
    {
        get
        {
            return m_TempId;
        }
    }

    public int Level
    {
        get
        {
            return m_Level;
        }
    }

	public List<bool> LogList
	{
		get
		{
			return m_LogList;
		}
	}

    public SkillDesc BaseData
    {
        get
        {
            return m_BaseData;
        }
    }

	public void LevelUpSucceed()
	{
        // The level rises before the lookup so BaseData describes the new level; going from level
        // 2 to 3 loads the level 3 data.
        m_Level++;
		m_BaseData = DataManager.Instance.SkillDescContainer.GetData(m_TempId, m_Level);
		if (m_LogList == null)
		{
			m_LogList = new List<bool>();
		}
		m_LogList.Add(true);
	}

	public void LevelUpFail()
	{
		if (m_LogList == null)
		{
			m_LogList = new List<bool>();
		}
		m_LogList.Add(false);
	}

    public void ResetSkill()
    {
        // Clears the list in place, so anyone holding the LogList reference sees it empty.
        m_LogList.Clear();
        m_Level = 1;
        m_BaseData = DataManager.Instance.SkillDescContainer.GetData(m_TempId, m_Level);
    }
}
