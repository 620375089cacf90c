/*
 * Draws up to 365 arrows as one batched mesh, each arrow owning a fixed slot of 8 vertices, 8 UVs
 * and 24 triangle indices. Awake allocates the buffers, builds the triangle indices once and
 * zeroes every vertex. ApplyEffect hands out the first free slot and picks its texture half.
 * UpdateEffect rewrites that slot's vertices from a position and velocity each frame, and Release
 * zeroes them and frees the slot again. Slot ids are the only link between callers such as
 * ArrowEffect and the buffers.
 */
using System;
using UnityEngine;


public class ArrowPool : BatchPool
{
	/// <summary>
	/// Selects which half of the arrow texture a slot uses; see SetUV.
	/// </summary>
	public enum ArrowType
	{ 	
		cheshi = 0,
		gong,
	}

    #region private var

    /// <summary>
    /// Each arrow end sits 1.2 units from the centre along the flight direction, so a drawn arrow
    /// is 2.4 long.
    /// </summary>
    private const float ARROW_LENGTH = 1.2f;
    private const float ARROW_WIDTH = 0.5f;
    /// <summary>
    /// Each arrow is two crossed quads, and each quad is drawn as four triangles in both windings
    /// so it shows from either side: 8 triangles, 24 indices.
    /// </summary>
    private const int TRIANGLES_COUNT_PER_ARROW = 8;
    private const int UV_COUNT_PER_ARROW = 8;
    private const int VERTICE_PER_TRIANGLE = 3;
    private const int VERTICES_COUNT_PER_ARROW = 8;
    private Vector3 GROUND_NORMAL_VECTOR = new Vector3(0, 1, 0);
    //gong tex
    private Vector2[] ms_kArrGong = new Vector2[]
    {
		new Vector2(0.5f,0),
		new Vector2(0.5f,1),
		new Vector2(1,1),
		new Vector2(1,0)
    };
	//cheshi tex
	private Vector2[] ms_kArrCheshi = new Vector2[]
	{
		new Vector2(0.0f,0),
		new Vector2(0.0f,1),
		new Vector2(0.5f,1),
		new Vector2(0.5f,0)
	};

    private Vector3 m_ArrowVel;
    private Vector3 m_TempCalc1;
    private Vector3 m_TempCalc2;
    #endregion


    #region 基础方法

    protected override void Awake()
    {
        // Fixed capacity; ApplyEffect returns -1 once all 365 slots are taken.
        m_LimitCount = 365;
        m_MeshFilter = gameObject.AddComponent<MeshFilter>();
        MeshRenderer tmpRender = gameObject.AddComponent<MeshRenderer>();
        m_Mesh = m_MeshFilter.mesh;
        m_IsOnUsed = new bool[m_LimitCount];
        GROUND_NORMAL_VECTOR.Normalize();

        // Flat buffers: slot i owns vertices 8i to 8i+7 and indices 24i to 24i+23.
        m_Vertices = new Vector3[m_LimitCount * VERTICES_COUNT_PER_ARROW];
        m_UV = new Vector2[m_LimitCount * UV_COUNT_PER_ARROW];
        m_Triangles = new int[m_LimitCount * TRIANGLES_COUNT_PER_ARROW * VERTICE_PER_TRIANGLE];

        // All-zero vertices collapse every unused slot's triangles to a point, so nothing shows
        // until UpdateEffect places them.
        for (int m = 0; m < m_Vertices.Length; m++)
        {
            m_Vertices[m] = Vector3.zero;
        }

        for (int i = 0; i < m_LimitCount; i++)
        {
            m_IsOnUsed[i] = false;
			// Default texture region until ApplyEffect sets the requested type.
			SetUV (i, ArrowType.gong);

            // First quad, vertices 0 to 3: triangles 0,1,2 and 1,3,2 plus the same two reversed.
            // For slot 2 these indices start at 48 and point at vertices 16 to 19.
            m_Triangles[GetTriangleIndexByShadowIndex(i)] = GetVerticeIndexByShadowIndex(i);
            m_Triangles[GetTriangleIndexByShadowIndex(i) + 1] = GetVerticeIndexByShadowIndex(i) + 1;
            m_Triangles[GetTriangleIndexByShadowIndex(i) + 2] = GetVerticeIndexByShadowIndex(i) + 2;

            m_Triangles[GetTriangleIndexByShadowIndex(i) + 3] = GetVerticeIndexByShadowIndex(i);
            m_Triangles[GetTriangleIndexByShadowIndex(i) + 3 + 1] = GetVerticeIndexByShadowIndex(i) + 2;
            m_Triangles[GetTriangleIndexByShadowIndex(i) + 3 + 2] = GetVerticeIndexByShadowIndex(i) + 1;

            m_Triangles[GetTriangleIndexByShadowIndex(i) + 6] = GetVerticeIndexByShadowIndex(i) + 1;
            m_Triangles[GetTriangleIndexByShadowIndex(i) + 6 + 1] = GetVerticeIndexByShadowIndex(i) + 3;
            m_Triangles[GetTriangleIndexByShadowIndex(i) + 6 + 2] = GetVerticeIndexByShadowIndex(i) + 2;

            m_Triangles[GetTriangleIndexByShadowIndex(i) + 9] = GetVerticeIndexByShadowIndex(i) + 1;
            m_Triangles[GetTriangleIndexByShadowIndex(i) + 9 + 1] = GetVerticeIndexByShadowIndex(i) + 2;
            m_Triangles[GetTriangleIndexByShadowIndex(i) + 9 + 2] = GetVerticeIndexByShadowIndex(i) + 3;

            // Second quad, vertices 4 to 7, built the same way.
            m_Triangles[GetTriangleIndexByShadowIndex(i) + 12] = GetVerticeIndexByShadowIndex(i) + 5;
            m_Triangles[GetTriangleIndexByShadowIndex(i) + 12 + 1] = GetVerticeIndexByShadowIndex(i) + 4;
            m_Triangles[GetTriangleIndexByShadowIndex(i) + 12 + 2] = GetVerticeIndexByShadowIndex(i) + 7;

            m_Triangles[GetTriangleIndexByShadowIndex(i) + 15] = GetVerticeIndexByShadowIndex(i) + 5;
            m_Triangles[GetTriangleIndexByShadowIndex(i) + 15 + 1] = GetVerticeIndexByShadowIndex(i) + 7;
            m_Triangles[GetTriangleIndexByShadowIndex(i) + 15 + 2] = GetVerticeIndexByShadowIndex(i) + 4;

            m_Triangles[GetTriangleIndexByShadowIndex(i) + 18] = GetVerticeIndexByShadowIndex(i) + 4;
            m_Triangles[GetTriangleIndexByShadowIndex(i) + 18 + 1] = GetVerticeIndexByShadowIndex(i) + 6;
            m_Triangles[GetTriangleIndexByShadowIndex(i) + 18 + 2] = GetVerticeIndexByShadowIndex(i) + 7;

            m_Triangles[GetTriangleIndexByShadowIndex(i) + 21] = GetVerticeIndexByShadowIndex(i) + 4;
            m_Triangles[GetTriangleIndexByShadowIndex(i) + 21 + 1] = GetVerticeIndexByShadowIndex(i) + 7;
            m_Triangles[GetTriangleIndexByShadowIndex(i) + 21 + 2] = GetVerticeIndexByShadowIndex(i) + 6;
        }

        tmpRender.material = Resources.Load("Material/Arrow") as Material;
        SingleCalcBound();
    }

    public override void UpdateEffect(int batchId, Vector3 position, Vector3 vel)
    {
        // Vertices are stored relative to the pool object; only its position is subtracted, not
        // its rotation or scale.
        position -= transform.position;
        m_ArrowVel = vel.normalized;
        m_TempCalc1 = Vector3.zero;
        m_TempCalc2 = Vector3.zero;
        m_ArrowVel = m_ArrowVel * ARROW_LENGTH;
        // Side vector, horizontal and perpendicular to the flight. For level flight it is 1.2 ×
        // 0.5 = 0.6 long. It shrinks as the arrow tilts and becomes zero for straight-up or
        // straight-down flight, which flattens the first quad.
        m_TempCalc1 = Vector3.Cross(m_ArrowVel, GROUND_NORMAL_VECTOR);
        m_TempCalc1 = m_TempCalc1 * ARROW_WIDTH;
        // Perpendicular to both the side and flight vectors, giving the second quad; for level
        // flight it is 0.6 × 1.2 × 0.5 = 0.36 long.
        m_TempCalc2 = Vector3.Cross(m_TempCalc1, m_ArrowVel);
        m_TempCalc2 = m_TempCalc2 * ARROW_WIDTH;
        // Vertices 0 to 3 combine the front and back ends (±1.2 along the flight) with ±side;
        // vertices 4 to 7 repeat this with the second cross vector.
        m_Vertices[GetVerticeIndexByShadowIndex(batchId)] = position + (m_ArrowVel + m_TempCalc1);
        m_Vertices[GetVerticeIndexByShadowIndex(batchId) + 1] = position + (m_ArrowVel + -m_TempCalc1);
        m_Vertices[GetVerticeIndexByShadowIndex(batchId) + 2] = position + (-m_ArrowVel + m_TempCalc1);
        m_Vertices[GetVerticeIndexByShadowIndex(batchId) + 3] = position + (-m_ArrowVel + -m_TempCalc1);

        m_Vertices[GetVerticeIndexByShadowIndex(batchId) + 4] = position + (m_ArrowVel + m_TempCalc2);
        m_Vertices[GetVerticeIndexByShadowIndex(batchId) + 5] = position + (m_ArrowVel + -m_TempCalc2);
        m_Vertices[GetVerticeIndexByShadowIndex(batchId) + 6] = position + (-m_ArrowVel + m_TempCalc2);
        m_Vertices[GetVerticeIndexByShadowIndex(batchId) + 7] = position + (-m_ArrowVel + -m_TempCalc2);
    }

    public int ApplyEffect(ArrowType _arrowType)
    {
        // Linear scan; the lowest free slot wins.
        for (int i = 0; i < m_LimitCount; i++)
        {
            if (!m_IsOnUsed[i])
            {
                m_IsOnUsed[i] = true;
                SetUV(i, _arrowType);
                return i;
            }
        }

        return -1;
    }

    public override void Release(int batchId)
    {
        if (IsValid(batchId))
        {
            for (int i = 0; i < VERTICES_COUNT_PER_ARROW; i++)
            {
                // Zeroing the slot's vertices hides it the same way Awake hides unused slots.
                m_Vertices[GetVerticeIndexByShadowIndex(batchId) + i].Set(0, 0, 0);
            }

            m_IsOnUsed[batchId] = false;
        }
    }

    #endregion

    #region life
    /**
      \brief 设置UV
      \param batchId 批次id
      \param _arrowType 箭的类型
    */
    private void SetUV(int batchId, ArrowType _arrowType)
    {
		Vector2[] tmpArr = null;
		    
		// A type not listed here leaves the slot's UVs unchanged.
		switch(_arrowType)
		{
		case ArrowType.cheshi:
			tmpArr = ms_kArrCheshi;
			break;
		case ArrowType.gong:
			tmpArr = ms_kArrGong;
			break;
		}

		if(null!=tmpArr)
		{
			// Front-end vertices (0, 1, 4, 5) take the corners with v = 1 and back-end vertices
			// take v = 0; gong maps to u 0.5 to 1 and cheshi to u 0 to 0.5 of the texture.
			m_UV[batchId * 8] = new Vector2(tmpArr[1].x, tmpArr[1].y);
			m_UV[batchId * 8 + 1] = new Vector2(tmpArr[2].x, tmpArr[2].y);
			m_UV[batchId * 8 + 2] = new Vector2(tmpArr[0].x, tmpArr[0].y);
			m_UV[batchId * 8 + 3] = new Vector2(tmpArr[3].x, tmpArr[3].y);

			m_UV[batchId * 8 + 4] = new Vector2(tmpArr[1].x, tmpArr[1].y);
			m_UV[batchId * 8 + 5] = new Vector2(tmpArr[2].x, tmpArr[2].y);
			m_UV[batchId * 8 + 6] = new Vector2(tmpArr[0].x, tmpArr[0].y);
			m_UV[batchId * 8 + 7] = new Vector2(tmpArr[3].x, tmpArr[3].y);
		}
    }
    #endregion

    #region static

    private int GetTriangleIndexByShadowIndex(int nShadowIndex)
    {
        // Slot index to first triangle index: slot × 24.
        return nShadowIndex * TRIANGLES_COUNT_PER_ARROW * VERTICE_PER_TRIANGLE;
    }

    private int GetVerticeIndexByShadowIndex(int shadowIndex)
    {
        return shadowIndex * VERTICES_COUNT_PER_ARROW;
    }
    #endregion

}
