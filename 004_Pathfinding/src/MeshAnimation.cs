/*
 * Plays baked vertex animations by copying per-frame vertex blocks from a shared cache into this
 * object's mesh. GenerateAnimationCache fills the cache for each listed prefab at a frame interval
 * that depends on quality, and SetPrefab looks up this prefab's entry. PlayAnimation picks a clip,
 * uploads its first frame with UVs and triangles, resets time and enables Update. Update chooses
 * the frame from elapsed time, swaps vertices, fires clip events through m_kCallBack, and advances
 * time scaled by the overall and per-type speed factors.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class MeshAnimation : MonoBehaviour
{
    string m_strPrefabName;
    /// <summary>
    /// Elapsed clip time, already scaled by the speed factors. It resets to 0 on each PlayAnimation
    /// and each time a loop wraps.
    /// </summary>
    float m_fTime;
    bool m_bPlay = true;
	
    float m_fSpeedScale = 1.0f;
    private float m_fAttackSpeedScale = 1.0f;
    private float m_fMoveSpeedScale = 1.0f;

    SampAnimSystem.MeshAnimInfo m_kMeshAnimInfo;
    public MeshFilter m_kMeshFilter;
    public Renderer m_kRender;

    SampAnimSystem.PrefabAnimInfo m_kPrefabAnimInfo;
    /// <summary>
    /// The last frame value written to the mesh. It is a fractional float, so it usually changes
    /// every frame.
    /// </summary>
    float m_nIndex;

    public delegate void CallBack(int nValue);

    public event CallBack m_kCallBack;

    /// <summary>
    /// Entry i here pairs with entry i of the prefab names, so both arrays must keep the same
    /// length.
    /// </summary>
    public static List<string>[] MILITARY_ANIM_NAMES = new List<string>[5] { new List<string> { "attack1", "attack2", "flight", "death", "stand", "shenglihuanhu", "run" },
		new List<string> { "attack1", "attack2", "flight", "death", "stand", "shenglihuanhu", "run" }, 
		new List<string> { "attack1", "attack2", "flight", "death", "stand", "shenglihuanhu", "run" }, 
		new List<string> { "attack1", "attack2", "flight", "death", "stand", "shenglihuanhu", "run" }, 
		new List<string> { "attack1", "attack2", "flight", "death", "stand", "shenglihuanhu", "run" } };
    public static string[] MILITARY_PREFAB_NAMES = new string[5] { "Qiang", "Qi", "Gong", "CeshiNan", "CeshiNv" };

    void Awake()
    {
        // Starts disabled so that Update does nothing until PlayAnimation has chosen a clip.
        enabled = false;
        // Marks the mesh for frequent vertex writes, matching the per-frame updates in Update.
        m_kMeshFilter.mesh.MarkDynamic();
        m_kRender = gameObject.renderer;
    }

    public static void GenerateAnimationCache()
    {
        //  策划要求要根据当前的画面配置来调整动作的播放帧率。
        float fFrequency = 0f;
        if (QualityManager.Instance.QualityLevel == QUALITY_LEVEL.Perfect)
        {
            fFrequency = 30f;
        }
        else if (QualityManager.Instance.QualityLevel == QUALITY_LEVEL.Medium ||
                    QualityManager.Instance.QualityLevel == QUALITY_LEVEL.High)
        {
            fFrequency = 25f;
        }
        else fFrequency = 20f;

        // Seconds per sampled frame: 30 Hz gives about 0.033, 25 Hz gives 0.04, and 20 Hz gives
        // 0.05.
        float fDelta = 1 / fFrequency;

        for (int i = 0; i < MILITARY_PREFAB_NAMES.Length; i++)
        {
            SampAnimSystem.Instance().Add(MILITARY_PREFAB_NAMES[i], "Prefabs/Characters", fDelta, MILITARY_ANIM_NAMES[i]);
        }
    }

    void OnDestroy()
    {
        m_kPrefabAnimInfo = null;
        m_kMeshAnimInfo = null;
    }

    public void PlayAnimation(string strAnimation)
    {
        // Falls back to a lookup by prefab name, so SetPrefab must have run first.
        if (m_kPrefabAnimInfo == null)
        {
            m_kPrefabAnimInfo = SampAnimSystem.Instance().GetPrefabAnimInfo(m_strPrefabName);
        }

        if (m_kPrefabAnimInfo != null)
        {
            if (!m_kPrefabAnimInfo.m_kVertices.ContainsKey(strAnimation) &&
                !m_kPrefabAnimInfo.m_kVertices.ContainsKey(strAnimation))
            {
                Debuger.LogError("prefab: [" + m_kPrefabAnimInfo.m_strPrefab + "] doesn't have animation: [" + strAnimation + "]");
                return;
            }

            m_kMeshAnimInfo = m_kPrefabAnimInfo.m_kVertices[strAnimation];
            // Copies the first frame, which is the first m_iNumVertices entries of the flat list,
            // into the reusable buffer.
            System.Array.Copy(m_kMeshAnimInfo.m_kMeshList, 0, m_kMeshAnimInfo.m_kVertexList, 0, m_kMeshAnimInfo.m_iNumVertices);
            m_kMeshFilter.mesh.vertices = m_kMeshAnimInfo.m_kVertexList;
            m_kMeshFilter.mesh.uv = m_kPrefabAnimInfo.m_kUV;
            m_kMeshFilter.mesh.triangles = m_kPrefabAnimInfo.m_kTriangles;
            m_fTime = 0;

            enabled = true;
        }
    }

    public static void ReleaseAnimationCache()
    {
        for (int i = 0; i < MILITARY_PREFAB_NAMES.Length; i++)
        {
            SampAnimSystem.Instance().Remove(MILITARY_PREFAB_NAMES[i]);
        }
    }

    public void Resume()
    {
        m_bPlay = true;
    }

    public void SetPrefab(string strPrefabName)
    {
        m_strPrefabName = strPrefabName;

        m_kPrefabAnimInfo = SampAnimSystem.Instance().GetPrefabAnimInfo(m_strPrefabName);
        if (m_kPrefabAnimInfo == null)
        {
            Debuger.LogError("m_kPrefabAnimInfo init error");
        }
    }

    public void SetSpeedScale(float fSpeedScale)
    {
        // The factor is clamped to at least 0.3, so 0.1 becomes 0.3 and playback never stalls.
        m_fSpeedScale = Mathf.Max(0.3f, fSpeedScale);
    }

    public void SetAttackSpeedScale(float fSpeedScale)
    {
        m_fAttackSpeedScale = Mathf.Max(0.3f, fSpeedScale);
    }

    public void SetMoveSpeedScale(float fSpeedScale)
    {
        m_fMoveSpeedScale = Mathf.Max(0.3f, fSpeedScale);
    }

    public void Stop()
    {
        m_bPlay = false;
    }

    void Update()
    {
        // While stopped or off-screen, all work is skipped, including events and time advance, so
        // the clip pauses.
        if (m_bPlay && m_kRender.isVisible)
        {
            float fFrame = 0f;
            int iStartIndex = 0;

            if (m_kMeshAnimInfo.m_eWrapMode == WrapMode.Loop)
            {
                // The frame is time divided by m_fFrequency, wrapped by the frame count. For
                // example, 0.13 s at 0.04 per frame over 10 frames gives 3.25, so the vertices
                // start at 3 × m_iNumVertices.
                fFrame = (float)((m_fTime / m_kPrefabAnimInfo.m_fFrequency) % m_kMeshAnimInfo.m_iNumFrames);
                // Past the last frame, a looping clip resets time to 0 but still shows the wrapped
                // frame computed above.
                if (m_fTime / m_kPrefabAnimInfo.m_fFrequency > m_kMeshAnimInfo.m_iNumFrames - 1)
                {
                    m_fTime = 0;
                    iStartIndex = m_kMeshAnimInfo.m_iNumVertices * (int)System.Math.Floor(fFrame);
                }
                else
                {
                    iStartIndex = m_kMeshAnimInfo.m_iNumVertices * (int)System.Math.Floor(fFrame);
                }
            }
            else
            {
                fFrame = (float)((m_fTime / m_kPrefabAnimInfo.m_fFrequency) % m_kMeshAnimInfo.m_iNumFrames);
                // Past the last frame, a non-looping clip stops writing vertices and keeps the
                // last ones shown.
                if (m_fTime / m_kPrefabAnimInfo.m_fFrequency > m_kMeshAnimInfo.m_iNumFrames - 1)
                {
                    enabled = true;
                    return;
                }
                else
                {
                    iStartIndex = m_kMeshAnimInfo.m_iNumVertices * (int)System.Math.Floor(fFrame);

                }
            }

            if (m_nIndex != fFrame)
            {
                m_nIndex = fFrame;

                // The copy length is capped by what remains of the flat list, so the copy never
                // reads past its end.
                System.Array.Copy(m_kMeshAnimInfo.m_kMeshList, iStartIndex, m_kMeshAnimInfo.m_kVertexList, 0, Mathf.Min(m_kMeshAnimInfo.m_iNumVertices, m_kMeshAnimInfo.m_kMeshList.Length - iStartIndex));

                m_kMeshFilter.mesh.vertices = m_kMeshAnimInfo.m_kVertexList;
            }

            //变长序列
            if (m_kMeshAnimInfo.kAnimationEvent != null)
            {
                // This step matches the time advance below: the attack factor applies for type 1,
                // the move factor for type 2, and neither otherwise.
                float fStep = Time.deltaTime * m_fSpeedScale * (m_kMeshAnimInfo.m_nAnimation == 1 ? m_fAttackSpeedScale : (m_kMeshAnimInfo.m_nAnimation == 2 ? m_fMoveSpeedScale : 1.0f));
                foreach (SampAnimSystem.AnimEventInfo kEvent in m_kMeshAnimInfo.kAnimationEvent)
                {
                    // An event fires when its time lies in [m_fTime, m_fTime + step), where the
                    // step matches the amount time advances this frame.
                    if (m_fTime <= kEvent.fTime && m_fTime + fStep > kEvent.fTime)
                    {
                        m_kCallBack(kEvent.intParam);
                    }
                }
            }
            // Time advances after events are checked, so an event at time 0 fires on the first
            // visible frame.
            if (m_kMeshAnimInfo.m_nAnimation == 1)
            {
                m_fTime += Time.deltaTime * m_fSpeedScale * m_fAttackSpeedScale;
            }
            else if (m_kMeshAnimInfo.m_nAnimation == 2)
            {
                m_fTime += Time.deltaTime * m_fSpeedScale * m_fMoveSpeedScale;
            }
            else
            {
                m_fTime += Time.deltaTime * m_fSpeedScale;
            }
        }
    }
}
