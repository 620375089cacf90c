using UnityEngine;

/// <summary>
/// Base of the pools that draw many small effects (arrows, shadows) as one shared mesh. A subclass
/// sizes the arrays in Awake; each slot owns a fixed run of vertices, and the changed vertices are
/// pushed into the mesh once per frame.
/// </summary>
public abstract class BatchPool : MonoBehaviour
{
    protected Mesh m_Mesh;
    protected MeshFilter m_MeshFilter;
    protected Vector3[] m_Vertices;
    protected Vector2[] m_UV;
    protected int[] m_Triangles;
    protected int m_LimitCount;
    protected bool[] m_IsOnUsed;

    // The batch can sit anywhere in the battlefield, so its bounds are made large once instead of
    // being recalculated every frame.
    private const float BOUND_SIZE = 10000f;

    protected abstract void Awake();

    public abstract void UpdateEffect(int batchId, Vector3 position, Vector3 vel);

    public abstract void Release(int batchId);

    public bool IsValid(int batchId)
    {
        return m_IsOnUsed != null && batchId >= 0 && batchId < m_LimitCount && m_IsOnUsed[batchId];
    }

    protected void SingleCalcBound()
    {
        if (m_Mesh == null)
        {
            return;
        }
        m_Mesh.vertices = m_Vertices;
        m_Mesh.uv = m_UV;
        m_Mesh.triangles = m_Triangles;
        m_Mesh.bounds = new Bounds(Vector3.zero, Vector3.one * BOUND_SIZE);
    }

    protected virtual void LateUpdate()
    {
        if (m_Mesh == null || m_Vertices == null)
        {
            return;
        }
        m_Mesh.vertices = m_Vertices;
        m_Mesh.uv = m_UV;
    }
}
