/*
 * Builds a flat mesh on its own GameObject, adding a MeshFilter and MeshRenderer when they are
 * missing. Each Init rebuilds the same mesh from data, so call it again after data changes.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Draws a hero's attribute radar: one spoke per value in data (0..1 of radius), spokes evenly
/// spaced clockwise from the top, filled as a triangle fan around the centre.
/// </summary>
public class RadarGraph : MonoBehaviour
{
    public List<float> data = new List<float>();
    public float radius = 100f;
    public Color color = new Color(1f, 0.8f, 0.2f, 0.6f);

    private Mesh m_Mesh;

    public void Init()
    {
        MeshFilter filter = GetComponent<MeshFilter>();
        if (filter == null)
        {
            filter = gameObject.AddComponent<MeshFilter>();
        }
        if (GetComponent<MeshRenderer>() == null)
        {
            gameObject.AddComponent<MeshRenderer>();
        }
        if (m_Mesh == null)
        {
            m_Mesh = new Mesh();
            filter.mesh = m_Mesh;
        }

        // Empty data leaves only the centre vertex and no triangles.
        int count = data.Count;
        Vector3[] vertices = new Vector3[count + 1];
        Color[] colors = new Color[count + 1];
        int[] triangles = new int[count * 3];
        vertices[0] = Vector3.zero;
        colors[0] = color;
        for (int i = 0; i < count; i++)
        {
            // Spoke 0 points up at pi/2; with four values the spokes point up, right, down, left.
            float angle = Mathf.PI * 0.5f - i * Mathf.PI * 2f / count;
            // Values outside 0..1 are clamped, so 1.5 reaches the full radius.
            float length = Mathf.Clamp01(data[i]) * radius;
            vertices[i + 1] = new Vector3(Mathf.Cos(angle) * length, Mathf.Sin(angle) * length, 0f);
            colors[i + 1] = color;
            triangles[i * 3] = 0;
            triangles[i * 3 + 1] = i + 1;
            // The last triangle wraps back to vertex 1: with three values, i=2 gives 0, 3, 1.
            triangles[i * 3 + 2] = (i + 1) % count + 1;
        }
        m_Mesh.vertices = vertices;
        m_Mesh.colors = colors;
        m_Mesh.triangles = triangles;
    }
}
