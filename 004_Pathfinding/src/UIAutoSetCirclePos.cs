using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Places the objects of m_objChildList evenly on a circle of radius around this object: angleNum
/// places, the first at initAngle degrees (0 = right, counter-clockwise).
/// </summary>
public class UIAutoSetCirclePos : MonoBehaviour
{
    public List<GameObject> m_objChildList = new List<GameObject>();
    public int angleNum = 0;
    public float initAngle = 0f;
    public float radius = 150f;

    public void Execute()
    {
        int count = angleNum > 0 ? angleNum : m_objChildList.Count;
        if (count == 0)
        {
            return;
        }
        float step = 360f / count;
        for (int i = 0; i < m_objChildList.Count; i++)
        {
            GameObject go = m_objChildList[i];
            if (go == null)
            {
                continue;
            }
            float angle = (initAngle + step * i) * Mathf.Deg2Rad;
            Vector3 world = transform.TransformPoint(new Vector3(Mathf.Cos(angle) * radius, Mathf.Sin(angle) * radius, 0f));
            go.transform.position = world;
            go.SetActive(true);
        }
    }
}
