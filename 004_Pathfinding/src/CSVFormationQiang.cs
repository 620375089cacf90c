/*
 * Loads one formation layout, a list of id-numbered x/z offsets, from a text asset into a shared
 * object created on first use. Instance() builds it, and the constructor calls LoadCSV. From then
 * on, lookups by id go through GetItem, while Formation enumerates m_kItems to lay out soldiers.
 * Absent ids give null from GetItem, and false plus a zero out value from the other getters.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;



public class CSVFormationQiang
{
    public class Item
    {
        public int id;
        public float fX;
        public float fZ;
    }
    /// <summary>
    /// Holds only the rows parsed before the end of the asset or before the first error; keys are
    /// each row's own id.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
    private static CSVFormationQiang ms_kInstance;
    public CSVFormationQiang()
    {
        LoadCSV();
    }
    /// <summary>
    /// Since each key equals its row's id, a hit simply echoes csvid: Getd(12, out n) sets n to 12
    /// and returns true.
    /// </summary>
    public bool Getd(int csvid, out int nValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            nValue = 0; // 数据初始化，如bool类型初始化为false
            return false;
        }
        nValue = item.id;
        return true;
    }
    public Item GetItem(int nIndex)
    {
        Item item;
        if (m_kItems.TryGetValue(nIndex, out item))
        {
            return item;
        }
        else
        {
            return null;
        }
    }
    public bool GetX(int csvid, out float fValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            fValue = 0; // 数据初始化，如bool类型初始化为false
            return false;
        }
        fValue = item.fX;
        return true;
    }
    public bool GetZ(int csvid, out float fValue)
    {
        Item item = GetItem(csvid);
        if (item == null)
        {
            fValue = 0; // 数据初始化，如bool类型初始化为false
            return false;
        }
        fValue = item.fZ;
        return true;
    }
    public static CSVFormationQiang Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVFormationQiang();
        }
        return ms_kInstance;
    }
    bool LoadCSV()
    {
        string szContent = ResourcesManager.Instance.LoadXMLAsset("CSVFormationQiang", "CSVFormation", false);
        MemoryStream fileStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(szContent));
        StreamReader sr = null;
        try
        {
            sr = new StreamReader(fileStream, System.Text.Encoding.UTF8);
            sr.ReadLine(); // 过滤第1行
            sr.ReadLine(); // 过滤第2行
            sr.ReadLine(); // 过滤第3行
            string strLine = sr.ReadLine(); // 从第4行开始获取真正的数据
            while (strLine != null)
            {
                char[] aryDelimiter = { ',' };
                // Every data line must hold at least id, x and z separated by commas. Extra
                // columns are ignored, while a blank or short line throws.
                string[] aryData = strLine.Trim().Split(aryDelimiter);

                Item item = new Item();
				//策划给的表头和代码中的字段顺序不一样的，所以需要重新赋值Item对象
				item.id = Convert.ToInt32(aryData[0]);
				// float.Parse uses the invariant culture, so the decimal separator must be a dot.
				item.fX = float.Parse(aryData[1], System.Globalization.CultureInfo.InvariantCulture);
                item.fZ = float.Parse(aryData[2], System.Globalization.CultureInfo.InvariantCulture);
                
                // Add throws on a duplicate id, and the catch below ends loading there, keeping
                // the rows already added.
                m_kItems.Add(item.id, item);
                strLine = sr.ReadLine();
            }
            sr.Close();
            sr.Dispose();

            return true;
        }
        catch (Exception err)
        {
            Debuger.LogError("CSVFormationQiang load failed");
            Debuger.LogError(err.Message);
            sr.Close();
            sr.Dispose();
            return false;
        }
    }
}
