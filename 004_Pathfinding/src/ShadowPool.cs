using UnityEngine;

/// <summary>
/// Draws the blob shadows of every unit as one mesh: each slot is a flat quad of 4 vertices and
/// 2 triangles. Units get a ShadowEffect through AttachTarget, which claims and feeds a slot.
/// </summary>
public class ShadowPool : BatchPool
{
    private const int VERTICES_COUNT_PER_SHADOW = 4;
    private const int TRIANGLES_COUNT_PER_SHADOW = 2;
    private const int VERTICE_PER_TRIANGLE = 3;
    // Lifted a little so the quad does not fight with the ground.
    private const float GROUND_OFFSET = 0.05f;

    protected override void Awake()
    {
        m_LimitCount = 300;
        m_MeshFilter = gameObject.AddComponent<MeshFilter>();
        MeshRenderer tmpRender = gameObject.AddComponent<MeshRenderer>();
        m_Mesh = m_MeshFilter.mesh;
        m_IsOnUsed = new bool[m_LimitCount];

        m_Vertices = new Vector3[m_LimitCount * VERTICES_COUNT_PER_SHADOW];
        m_UV = new Vector2[m_LimitCount * VERTICES_COUNT_PER_SHADOW];
        m_Triangles = new int[m_LimitCount * TRIANGLES_COUNT_PER_SHADOW * VERTICE_PER_TRIANGLE];

        for (int i = 0; i < m_LimitCount; i++)
        {
            int v = i * VERTICES_COUNT_PER_SHADOW;
            int t = i * TRIANGLES_COUNT_PER_SHADOW * VERTICE_PER_TRIANGLE;
            m_UV[v] = new Vector2(0, 0);
            m_UV[v + 1] = new Vector2(0, 1);
            m_UV[v + 2] = new Vector2(1, 1);
            m_UV[v + 3] = new Vector2(1, 0);

            // Wound to face up.
            m_Triangles[t] = v;
            m_Triangles[t + 1] = v + 1;
            m_Triangles[t + 2] = v + 2;
            m_Triangles[t + 3] = v;
            m_Triangles[t + 4] = v + 2;
            m_Triangles[t + 5] = v + 3;
        }

        tmpRender.material = Resources.Load("Material/Shadow") as Material;
        SingleCalcBound();
    }

    /// <summary>
    /// Adds (or reuses) the ShadowEffect of the target. Null when there is no target.
    /// </summary>
    public ShadowEffect AttachTarget(GameObject target)
    {
        if (target == null)
        {
            return null;
        }
        ShadowEffect shadow = target.GetComponent<ShadowEffect>();
        if (shadow == null)
        {
            shadow = target.AddComponent<ShadowEffect>();
        }
        shadow.SetPool(this);
        return shadow;
    }

    public int ApplyEffect()
    {
        for (int i = 0; i < m_LimitCount; i++)
        {
            if (!m_IsOnUsed[i])
            {
                m_IsOnUsed[i] = true;
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// For a shadow, vel carries the half extents: x across, z along.
    /// </summary>
    public override void UpdateEffect(int batchId, Vector3 position, Vector3 vel)
    {
        if (!IsValid(batchId))
        {
            return;
        }
        position -= transform.position;
        position.y += GROUND_OFFSET;
        int v = batchId * VERTICES_COUNT_PER_SHADOW;
        m_Vertices[v] = position + new Vector3(-vel.x, 0, -vel.z);
        m_Vertices[v + 1] = position + new Vector3(-vel.x, 0, vel.z);
        m_Vertices[v + 2] = position + new Vector3(vel.x, 0, vel.z);
        m_Vertices[v + 3] = position + new Vector3(vel.x, 0, -vel.z);
    }

    public override void Release(int batchId)
    {
        if (IsValid(batchId))
        {
            int v = batchId * VERTICES_COUNT_PER_SHADOW;
            for (int i = 0; i < VERTICES_COUNT_PER_SHADOW; i++)
            {
                m_Vertices[v + i] = Vector3.zero;
            }
            m_IsOnUsed[batchId] = false;
        }
    }
}
