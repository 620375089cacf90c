/*
 * Holds one union's summary fields, filled from server UnionNetData or by Init, and exposes them
 * through read-only properties; each setter only assigns its field.
 */
using netData;

public class Force
{
    private long m_id;

    private int m_Rank;

    private string m_Name;

    private string m_SimpleName;

    private string m_OwnerName;

    private int m_Lv;

    private int m_FightValue;

    private int m_MemberNum;

    private int m_ExamineNum;

    public long Id
    {
        get
        {
            return this.m_id;
        }
    }

    public int Rank
    {
        get
        {
            return this.m_Rank;
        }
    }

    public string Name
    {
        get
        {
            return this.m_Name;
        }
    }

    public string SimpleName
    {
        get
        {
            return this.m_SimpleName;
        }
    }

    public string OwnerName
    {
        get
        {
            return this.m_OwnerName;
        }
    }

    public int Lv
    {
        get
        {
            return this.m_Lv;
        }
    }

    public int FightValue
    {
        get
        {
            return this.m_FightValue;
        }
    }

    public int MemberNum
    {
        get
        {
            return this.m_MemberNum;
        }
    }

    public int ExamineNum
    {
        get
        {
            return this.m_ExamineNum;
        }
    }

    /// <summary>
    /// shortName maps to SimpleName, headName to OwnerName, memeberNum to MemberNum and examineNum
    /// to ExamineNum; the other fields copy across by matching names.
    /// </summary>
    public Force(UnionNetData data)
    {
        this.SetID(data.id);
        this.SetRank(data.rank);
        this.SetName(data.name);
        this.SetSimpleName(data.shortName);
        this.SetOwnerName(data.headName);
        this.SetLv(data.lv);
        this.SetFightValue(data.fightValue);
        this.SetMember(data.memeberNum);
        this.SetExamineMember(data.examineNum);
    }

    /// <summary>
    /// Leaves every field at its default, 0 or null, until Init or the setters are called.
    /// </summary>
    public Force()
    {
    }

    /// <summary>
    /// Sets the same nine fields as the UnionNetData constructor, in the same order, from separate
    /// arguments.
    /// </summary>
    public void Init(long forceId, int rank, string name, string simpleName, int ownerCid, string ownerName, int lv, int fightValue, int memberNum, int examintNum)
    {
        this.SetID(forceId);
        this.SetRank(rank);
        this.SetName(name);
        this.SetSimpleName(simpleName);
        this.SetOwnerName(ownerName);
        this.SetLv(lv);
        this.SetFightValue(fightValue);
        this.SetMember(memberNum);
        this.SetExamineMember(examintNum);
    }

    public void SetID(long forceId)
    {
        this.m_id = forceId;
    }

    public void SetRank(int rank)
    {
        this.m_Rank = rank;
    }

    public void SetName(string name)
    {
        this.m_Name = name;
    }

    public void SetSimpleName(string simpleName)
    {
        this.m_SimpleName = simpleName;
    }

    public void SetLv(int lv)
    {
        this.m_Lv = lv;
    }

    public void SetFightValue(int value)
    {
        this.m_FightValue = value;
    }

    public void SetMember(int menberNum)
    {
        this.m_MemberNum = menberNum;
    }

    public void SetExamineMember(int num)
    {
        this.m_ExamineNum = num;
    }

    public void SetOwnerName(string ownerName)
    {
        this.m_OwnerName = ownerName;
    }
}
