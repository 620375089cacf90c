using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Bakes the skinned soldier models into vertex frames once, so that MeshAnimation can play
/// hundreds of soldiers by copying vertices instead of skinning. Each clip is sampled every fDelta
/// seconds; frame f of a clip lies at m_kMeshList[f * m_iNumVertices].
/// </summary>
public class SampAnimSystem
{
    public class AnimEventInfo
    {
        public float fTime;
        public int intParam;
    }

    public class MeshAnimInfo
    {
        public Vector3[] m_kMeshList;
        // Work buffer of one frame, copied into the mesh by MeshAnimation.
        public Vector3[] m_kVertexList;
        public int m_iNumVertices;
        public int m_iNumFrames;
        public WrapMode m_eWrapMode;
        public List<AnimEventInfo> kAnimationEvent;
        // 1 for attack clips (scaled by attack speed), 2 for run clips (scaled by move speed), 0
        // for the rest.
        public int m_nAnimation;
    }

    public class PrefabAnimInfo
    {
        public string m_strPrefab;
        // Seconds between two baked frames.
        public float m_fFrequency;
        public Vector2[] m_kUV;
        public int[] m_kTriangles;
        public Dictionary<string, MeshAnimInfo> m_kVertices = new Dictionary<string, MeshAnimInfo>();
    }

    private static SampAnimSystem ms_Instance;

    private Dictionary<string, PrefabAnimInfo> m_kPrefabDic = new Dictionary<string, PrefabAnimInfo>();

    public static SampAnimSystem Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new SampAnimSystem();
        }
        return ms_Instance;
    }

    /// <summary>
    /// Bakes the named clips of a prefab. A prefab already baked at the same interval is kept; a
    /// new interval (quality change) bakes it again.
    /// </summary>
    public void Add(string strPrefab, string strPath, float fDelta, List<string> animNames)
    {
        PrefabAnimInfo old;
        if (m_kPrefabDic.TryGetValue(strPrefab, out old) && Mathf.Approximately(old.m_fFrequency, fDelta))
        {
            return;
        }

        GameObject prefab = ResourcesManager.Instance.LoadPrefab(strPrefab, strPath);
        if (prefab == null)
        {
            Debuger.LogError("SampAnimSystem: prefab not found " + strPath + "/" + strPrefab);
            return;
        }

        GameObject inst = Object.Instantiate(prefab) as GameObject;
        SkinnedMeshRenderer skin = inst.GetComponentInChildren<SkinnedMeshRenderer>();
        Animation anim = inst.GetComponentInChildren<Animation>();
        if (skin == null || skin.sharedMesh == null || anim == null)
        {
            Debuger.LogError("SampAnimSystem: " + strPrefab + " has no skinned mesh or animation");
            Object.Destroy(inst);
            return;
        }

        PrefabAnimInfo info = new PrefabAnimInfo();
        info.m_strPrefab = strPrefab;
        info.m_fFrequency = fDelta;
        info.m_kUV = skin.sharedMesh.uv;
        info.m_kTriangles = skin.sharedMesh.triangles;

        Mesh baked = new Mesh();
        for (int i = 0; i < animNames.Count; i++)
        {
            AnimationState state = anim[animNames[i]];
            if (state == null)
            {
                Debuger.LogWarning("SampAnimSystem: " + strPrefab + " has no clip " + animNames[i]);
                continue;
            }
            info.m_kVertices[animNames[i]] = Bake(anim, state, skin, baked, fDelta, animNames[i]);
        }

        Object.Destroy(inst);
        m_kPrefabDic[strPrefab] = info;
    }

    public PrefabAnimInfo GetPrefabAnimInfo(string strPrefab)
    {
        PrefabAnimInfo info;
        if (strPrefab != null && m_kPrefabDic.TryGetValue(strPrefab, out info))
        {
            return info;
        }
        return null;
    }

    public void Remove(string strPrefab)
    {
        m_kPrefabDic.Remove(strPrefab);
    }

    private MeshAnimInfo Bake(Animation anim, AnimationState state, SkinnedMeshRenderer skin, Mesh baked, float fDelta, string animName)
    {
        int numVertices = skin.sharedMesh.vertexCount;
        // One frame per interval plus the last pose, e.g. a 1 s clip at 1/20 s gives 21 frames.
        int numFrames = Mathf.Max(1, Mathf.CeilToInt(state.length / fDelta) + 1);

        MeshAnimInfo info = new MeshAnimInfo();
        info.m_iNumVertices = numVertices;
        info.m_iNumFrames = numFrames;
        info.m_eWrapMode = state.wrapMode;
        info.m_kMeshList = new Vector3[numVertices * numFrames];
        info.m_kVertexList = new Vector3[numVertices];
        info.m_nAnimation = animName.StartsWith("attack") ? 1 : (animName == "run" ? 2 : 0);

        state.enabled = true;
        state.weight = 1f;
        for (int f = 0; f < numFrames; f++)
        {
            state.time = Mathf.Min(f * fDelta, state.length);
            anim.Sample();
            skin.BakeMesh(baked);
            Vector3[] vertices = baked.vertices;
            System.Array.Copy(vertices, 0, info.m_kMeshList, f * numVertices, Mathf.Min(numVertices, vertices.Length));
        }
        state.enabled = false;

        info.kAnimationEvent = new List<AnimEventInfo>();
        if (state.clip != null && state.clip.events != null)
        {
            UnityEngine.AnimationEvent[] events = state.clip.events;
            for (int i = 0; i < events.Length; i++)
            {
                AnimEventInfo e = new AnimEventInfo();
                e.fTime = events[i].time;
                e.intParam = events[i].intParameter;
                info.kAnimationEvent.Add(e);
            }
        }
        return info;
    }
}
