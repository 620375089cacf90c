/*
 * Stores the int list from a server IntListData message; m_DataList stays null until SetServerData
 * runs.
 */
using System.Collections.Generic;
using netData;

public class FestivalManager
{
    public List<int> m_DataList;

    public FestivalManager()
    {
    }

    public void SetServerData(IntListData data)
    {
        this.m_DataList = data.list;
    }
}
