/*
 * Stages a preview scene at the far-off point POS and plays one innate preview there at a time.
 * Init loads the preview terrain once, finds its child camera, adds a ScreenFade to it, and moves
 * the shadow and arrow pools to POS. OpenPreview and ClosePreview toggle the terrain and move the
 * MainCamera tag. PreviewInnate swaps the active PreviewInnate instance, which Update ticks every
 * frame. Init must run first; Dispose destroys the terrain and releases the animation cache.
 */
using UnityEngine;

/// <summary>
/// 天赋预览功能
/// </summary>

public class SkillPreveiwUtil : MonoBehaviour 
{
    /// <summary>
    /// Terrain and every army are placed relative to this point.
    /// </summary>
    Vector3 POS = new Vector3(10000, 0, 10000);
    Camera m_PreviewCamera;

    ScreenFade m_ScreenFade;

    GameObject m_PreviewTerrain;
    bool m_IsInit = false;
	/// <summary>
	/// Id of the innate now shown; 0 means none, so the next PreviewInnate call reloads.
	/// </summary>
	int m_InnateId = 0;

    /// <summary>
    /// One instance per innate type, created on first use and reused afterwards.
    /// </summary>
    QSPreviewInnate m_QSPreviewInnate;
    YSPreviewInnate m_YSPreviewInnate;
    TJPreviewInnate m_TJPreviewInnate;
    BXPreviewInnate m_BXPreviewInnate;
    DSPreviewInnate m_DSPreviewInnate;

    PreviewInnate m_PreviewInnate;


    public void Init()
    {
        if (m_IsInit)
        {
            return;
        }
        m_IsInit = true;
        LoadTerrain();
    }

    public void OpenPreview()
    {
        // If Init was not called or the terrain failed to load, this does nothing.
        if (m_PreviewTerrain != null)
        {
            m_PreviewTerrain.SetActive(true);
            EffectManager.Instance.GetShadowPool().transform.position = POS;

            // Camera.main finds cameras by the MainCamera tag, so the preview camera is returned
            // while the preview is open.
            m_PreviewCamera.tag = "MainCamera";

            if (m_PreviewInnate != null)
            {
                m_PreviewInnate.Restart();
            }
        }
    }

    public void ClosePreview()
    {
        if (m_PreviewTerrain != null)
        {
            m_PreviewTerrain.SetActive(false);
            EffectManager.Instance.GetShadowPool().transform.position = Vector3.zero;

            // Untagging stops Camera.main from returning the preview camera.
            m_PreviewCamera.tag = "Untagged";
        }
    }

    public bool IsPrepared()
    {
        if (m_PreviewTerrain != null)
        {
            return true;
        }

        return false;
    }

    public void SetRenderTexuture(RenderTexture renderTexure)
    {
        // Needs a successful Init; until then m_PreviewCamera is null.
        m_PreviewCamera.targetTexture = renderTexure;
    }

	public void PreviewInnate(int innateId)
    {
        // The fade runs on every call, even when the id is unchanged.
        if (m_ScreenFade != null)
        {
            m_ScreenFade.FadeIn();
        }

		// Calling PreviewInnate(3) twice loads the army only once, unless Reset runs in between.
		if(m_InnateId != innateId)
        {
			m_InnateId = innateId;

            if (m_PreviewInnate != null)
            {
                // The previous army is released before a different preview is chosen.
                m_PreviewInnate.ReleseArmy();
            }

            switch (innateId)
            {
                case InnateType.QUNSHANGE:
                    if (m_QSPreviewInnate == null)
                    {
                        m_QSPreviewInnate = new QSPreviewInnate(this, innateId);
                    }
                    m_PreviewInnate = m_QSPreviewInnate;
                    break;
                case InnateType.YUANSHE:
                    if (m_YSPreviewInnate == null)
                    {
                        m_YSPreviewInnate = new YSPreviewInnate(this, innateId);
                    }
                    m_PreviewInnate = m_YSPreviewInnate;
                    break;
                case InnateType.TUJI:
                    if (m_TJPreviewInnate == null)
                    {
                        m_TJPreviewInnate = new TJPreviewInnate(this, innateId);
                    }
                    m_PreviewInnate = m_TJPreviewInnate;
                    break;
                case InnateType.BEIXI:
                    if (m_BXPreviewInnate == null)
                    {
                        m_BXPreviewInnate = new BXPreviewInnate(this, innateId);
                    }
                    m_PreviewInnate = m_BXPreviewInnate;
                    break;
                case InnateType.DUNSHOU:
                    if (m_DSPreviewInnate == null)
                    {
                        m_DSPreviewInnate = new DSPreviewInnate(this, innateId);
                    }
                    m_PreviewInnate = m_DSPreviewInnate;
                    break;
                // For an unknown id, a warning is logged and no army is loaded.
                default:
                    Debuger.LogWarning("InnateType is not exist: " + innateId);
                    return;
            }

            m_PreviewInnate.LoadArmy();
        }
    }

	public void Reset()
    {
		// Clearing the id makes the next PreviewInnate call reload, even for the same id.
		m_InnateId = 0;
    }

    private void LoadTerrain()
    {
        if (m_PreviewTerrain == null)
        {
            GameObject goNewTerrain = ResourcesManager.Instance.LoadTerrain("Preview");
            if (goNewTerrain != null)
            {
                m_PreviewTerrain = GameObject.Instantiate(goNewTerrain, POS, Quaternion.identity) as GameObject;

                // The terrain prefab must have a child named "Camera" that carries a Camera
                // component.
                m_PreviewCamera = m_PreviewTerrain.transform.FindChild("Camera").GetComponent<Camera>();
                m_PreviewCamera.tag = "MainCamera";

                m_ScreenFade = m_PreviewCamera.gameObject.AddComponent<ScreenFade>();
            }
        }

        // The cache is generated on each call; Dispose releases it.
        MeshAnimation.GenerateAnimationCache();

        // Both pools are moved even if the terrain did not load.
        EffectManager.Instance.GetShadowPool().transform.position = POS;
        EffectManager.Instance.GetArrowPool().transform.position = POS;
    }


    public PreviewArmy CreateArmy(int tempId, ESide eSide, Vector3 localPos)
    {
        GameObject goArmy = new GameObject();
        // Parenting the army to the terrain means destroying the terrain also destroys the armies.
        goArmy.transform.parent = m_PreviewTerrain.transform;

        PreviewArmy army = goArmy.AddComponent<PreviewArmy>();
        // The local offset is added to POS, so (5,0,-3) becomes (10005,0,9997).
        army.Init(tempId, eSide, POS + localPos);
        army.StandOrder();
        return army;
    }

    private void Update()
    {
        if (m_PreviewInnate != null)
        {
            // The active preview gets its per-frame step from this MonoBehaviour's Update.
            m_PreviewInnate.Update();
        }
    }

    public void Dispose()
    {
        MeshAnimation.ReleaseAnimationCache();
        GameObject.Destroy(m_PreviewTerrain);
    }
}
