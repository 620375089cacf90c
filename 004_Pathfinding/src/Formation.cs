/*
 * Places a set of soldier slots and one extra marker point in world space around an army position
 * and facing. The constructor copies the local x/z offsets from the table chosen by eFormationType
 * into two parallel lists. UpdateGloabalData then builds a translation-rotation matrix from the
 * army state and rewrites the first m_nPosInUse world positions. SetArmyPosAndDir repeats this
 * whenever the army moves or turns.
 */
using System.Collections.Generic;
using UnityEngine;

public class Formation
{
    public enum eFormationType
    {
        FT_QI,
        FT_QIANG,
        FT_GONG,
        FT_CESHI
    }
    /// <summary>
    /// nPosInUse must not exceed the chosen table's row count, or the update loop indexes past the
    /// lists and throws. Slots at or beyond it keep their unrotated local value in the world list.
    /// </summary>
    public Formation(eFormationType eType, Vector3 vPos, Vector3 vDir, int nPosInUse)
    {
        m_nPosInUse = nPosInUse;
        if (eType == eFormationType.FT_QI)
        {
            foreach (var pair in CSVFormationQi.Instance().m_kItems)
			{
				CSVFormationQi.Item item = pair.Value as CSVFormationQi.Item;
                Vector3 soldierPosL = new Vector3(item.fX,0,item.fZ);
                m_lsSoldirePosL.Add(soldierPosL);
                m_lsSoldirePosG.Add(soldierPosL);
            }
        }
        else if (eType == eFormationType.FT_QIANG)
        {
            foreach (var pair in CSVFormationQiang.Instance().m_kItems)
            {
                CSVFormationQiang.Item item = pair.Value as CSVFormationQiang.Item;
                Vector3 soldierPosL = new Vector3(item.fX, 0, item.fZ);
                m_lsSoldirePosL.Add(soldierPosL);
                m_lsSoldirePosG.Add(soldierPosL);
            }
        }
        else if (eType == eFormationType.FT_GONG)
        {
            foreach (var pair in CSVFormationGong.Instance().m_kItems)
            {
                CSVFormationGong.Item item = pair.Value as CSVFormationGong.Item;
                Vector3 soldierPosL = new Vector3(item.fX, 0, item.fZ);
                m_lsSoldirePosL.Add(soldierPosL);
                m_lsSoldirePosG.Add(soldierPosL);
            }
        }
        else if (eType == eFormationType.FT_CESHI)
        {
            foreach (var pair in CSVFormationCeshi.Instance().m_kItems)
            {
                CSVFormationCeshi.Item item = pair.Value as CSVFormationCeshi.Item;
                Vector3 soldierPosL = new Vector3(item.fX, 0, item.fZ);
                m_lsSoldirePosL.Add(soldierPosL);
                m_lsSoldirePosG.Add(soldierPosL);
            }
        }
        m_kArmyPosG = vPos;
        m_kArmyDirG = vDir;
        UpdateGloabalData();
    }
    Vector3 m_kArmyPosG;
    Vector3 m_kArmyDirG;
    Matrix4x4 m_kMat = new Matrix4x4();
    Quaternion m_kQ = new Quaternion();
    List<Vector3> m_lsSoldirePosL = new List<Vector3>();
    List<Vector3> m_lsSoldirePosG = new List<Vector3>();
    Vector3 m_kQiziPosL = new Vector3(0.0f, 0.0f, -0.5f);
    Vector3 m_kQiziPosG;
    int m_nPosInUse;
    public Vector3 GetPosG(int nIndex)
    {
        return m_lsSoldirePosG[nIndex];
    }
    public Vector3 GetQiziG()
    {
        return m_kQiziPosG;
    }
    public void SetArmyPosAndDir(Vector3 kPos, Vector3 kDir)
    {
        m_kArmyPosG = kPos;
        m_kArmyDirG = kDir;
        UpdateGloabalData();
    }

    void UpdateGloabalData()
    {
        // Vector3.Angle is unsigned (0 to 180), so the sign of x picks the turn side: direction
        // (1,0,0) gives yaw +90 and (-1,0,0) gives -90. Any y component enlarges the measured
        // angle.
        if (m_kArmyDirG.x > 0)
        {
            m_kQ = Quaternion.Euler(new Vector3(0,Vector3.Angle(Vector3.forward, m_kArmyDirG),0));
        }
        else
        {
            m_kQ = Quaternion.Euler(new Vector3(0, -Vector3.Angle(Vector3.forward, m_kArmyDirG), 0));
        }
        m_kMat.SetTRS(m_kArmyPosG, m_kQ, Vector3.one);
        for (int i = 0; i < m_nPosInUse; i++)
        {
            // Rotates each local offset by the yaw and then adds the army position: with position
            // (10,0,5) and direction (1,0,0), offset (0,0,1) maps to (11,0,5).
            m_lsSoldirePosG[i] = m_kMat.MultiplyPoint(m_lsSoldirePosL[i]);
        }
        m_kQiziPosG = m_kMat.MultiplyPoint(m_kQiziPosL);
    }
}
