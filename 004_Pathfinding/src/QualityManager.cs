/*
 * Keeps the player's display settings (fog, bloom, visible city players, quality level) in a
 * singleton created on first access, stores each change through PlayerPrefsManager and pushes fog
 * and bloom onto the scene and main camera. InitQuality loads saved values.
 * SampleOriginalEffectVarible records whether the scene itself started with fog and bloom, and the
 * Apply methods only change an effect the scene started with, so sampling must run for a scene
 * before applying does anything. Screen gray and motion blur are added to the main camera on first
 * use and then cached.
 */
using UnityEngine;

public class QualityManager
{
    private static QualityManager m_Instance = null;
    public static QualityManager Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new QualityManager();
            }
            return m_Instance;
        }
    }
    //================质量================
    private QUALITY_LEVEL m_QualityLevel = QUALITY_LEVEL.None;

    //================内置效果================
    private bool m_OriginalFogEffect = false;
    /// <summary>
    /// Filled by SampleOriginalEffectVarible; while false, ApplyFogEffect or ApplyBloomEffect
    /// leaves the effect alone.
    /// </summary>
    private bool m_OriginalBloomEffect = false;

    private bool m_IsFogEffect; //雾效
    public bool IsFogEffect
    {
        get
        {
            return this.m_IsFogEffect;
        }

        set
        {
            // Only a real change saves and applies. In InitQuality the field starts false, so a
            // stored 0 leaves it false with no save, while a stored 1 or the -1 default flips it
            // to true, saves and applies.
            if (this.m_IsFogEffect != value)
            {
                this.m_IsFogEffect = value;
                this.SaveFogEffect();

                this.ApplyFogEffect();
            }
        }
    }

    private bool m_IsBloomEffect; //泛光
    public bool IsBloomEffect
    {
        get
        {
            return this.m_IsBloomEffect;
        }

        set
        {
            if (this.m_IsBloomEffect != value)
            {
                this.m_IsBloomEffect = value;
                this.SaveBloomEffect();

                this.ApplyBloomEffect();
            }
        }
    }

    //================明灰相关================
    private ScreenGray m_ScreenGray;

    //================动态模糊================
    private MotionBlur m_MotionEffect;
    
    public int CityPlayersShowLevel
    {
        get
        {
            return this.m_CityPlayersShowLevel;
        }

        set
        {
            // Saves on change but applies nothing; the level takes effect when
            // GetCityPlayersShowNum is read.
            if (this.m_CityPlayersShowLevel != value)
            {
                this.m_CityPlayersShowLevel = value;
                this.SaveCityPlayersLevel();
            }
        }
    }
    private int m_CityPlayersShowLevel = 2;

    public QUALITY_LEVEL QualityLevel
    {
        get
        {
            return this.m_QualityLevel;
        }

        set
        {
            if (this.m_QualityLevel != value)
            {
                this.m_QualityLevel = value;
                this.SaveQualityLevel();

                this.ApplyQuality();
            }
        }
    }
    
    public void InitQuality()
    {
        int fogValue = PlayerPrefsManager.Instance.GetFog();
        // -1 means nothing stored and defaults to on; any stored value other than 1 means off.
        if (fogValue == -1)
        {
            this.IsFogEffect = true;
        }
        else
        {
            this.IsFogEffect = fogValue == 1 ? true : false;
        }

        int bloomValue = PlayerPrefsManager.Instance.GetBloom();
        if (bloomValue == -1)
        {
            this.IsBloomEffect = true;
        }
        else
        {
            this.IsBloomEffect = bloomValue == 1 ? true : false;
        }

        // Assigned to the field, not the property, so loading does not write the value back.
        this.m_CityPlayersShowLevel = PlayerPrefsManager.Instance.GetShowPlayersLevel();
        if (this.m_CityPlayersShowLevel == -1)
        {
            this.m_CityPlayersShowLevel = 2;
        }
    }

    //开始运用
    void ApplyQuality()
    {
    }

    //开始运用雾效
    public void ApplyFogEffect()
    {
        // A scene that started without fog keeps it off even when the setting is on.
        if (this.m_OriginalFogEffect)
        {
            RenderSettings.fog = this.m_IsFogEffect;
        }
    }

    //开始运用亮化
    public void ApplyBloomEffect()
    {
        if (this.m_OriginalBloomEffect)
        {
            // With no tagged camera or no MobileBloom on it, the setting is kept but nothing on
            // screen changes.
            GameObject cameraObj = GameObject.FindWithTag("MainCamera");
            if (cameraObj != null)
            {
                MobileBloom mobileBloom = cameraObj.GetComponent<MobileBloom>();
                if (mobileBloom != null)
                {
                    mobileBloom.enabled = this.m_IsBloomEffect;
                }
            }
        }
    }

    //采样初始效果变量
    public void SampleOriginalEffectVarible()
    {
        // Needs the scene's camera and render settings in place, and must come before the Apply
        // methods; it also caches the camera's ScreenGray so SetScreenGray need not add one.
        this.m_OriginalFogEffect = RenderSettings.fog;

        this.m_OriginalBloomEffect = false;
        GameObject cameraObj = GameObject.FindWithTag("MainCamera");
        if (cameraObj != null)
        {
            MobileBloom mobileBloom = cameraObj.GetComponent<MobileBloom>();

            if (mobileBloom != null)
            {
                this.m_OriginalBloomEffect = mobileBloom.enabled;
            }

            //屏幕明灰
            this.m_ScreenGray = cameraObj.GetComponent<ScreenGray>();
        }
    }

    //设置屏幕明灰
    public void SetScreenGray(float grayScaleAmount)
    {
        // When sampling found no ScreenGray, one is added to the main camera with its shader; with
        // no main camera the call does nothing.
        if (this.m_ScreenGray == null)
        {
            GameObject cameraObj = GameObject.FindWithTag("MainCamera");
            if (cameraObj != null)
            {
                this.m_ScreenGray = (ScreenGray)cameraObj.AddComponent<ScreenGray>();
                this.m_ScreenGray.curShader = Shader.Find("Quaberex/ScreenGray");
            }
        }

        if (this.m_ScreenGray != null)
        {
            this.m_ScreenGray.grayScaleAmount = grayScaleAmount;
        }
    }

    //开启动态模糊
    public void OpenMotion()
    {
        // The first call adds MotionBlur with blur amount 1.0; later calls only re-enable the
        // cached component. If no main camera is found, nothing is cached and the next call tries
        // again.
        if (this.m_MotionEffect == null)
        {
            GameObject cameraObj = GameObject.FindWithTag("MainCamera");
            if (cameraObj != null)
            {
                this.m_MotionEffect = (MotionBlur)cameraObj.AddComponent<MotionBlur>();
                this.m_MotionEffect.shader = Shader.Find("Hidden/MotionBlur");
                this.m_MotionEffect.blurAmount = 1.0f;
            }
        }
        else
        {
            this.m_MotionEffect.enabled = true;
        }
    }

    //关闭动态模糊
    public void CloseMotion()
    {
        // Disables rather than removes, so OpenMotion can re-enable the same component.
        if (this.m_MotionEffect != null)
        {
            this.m_MotionEffect.enabled = false;
        }
    }
    
    /// <summary>
    /// 获取城市清晰玩家数量
    /// </summary>
    /// <returns></returns>
    public int GetCityPlayersShowNum()
    {
        // Level 0 gives 0 players, levels 1 to 3 their configured counts, and any other level,
        // such as 5, the level-2 count.
        if (this.m_CityPlayersShowLevel == 0)
        {
            return 0;
        }
        else if (this.m_CityPlayersShowLevel == 1)
        {
            return CommonDefine.SettingDefine.m_CitySyncPlayerNum1;
        }
        else if (this.m_CityPlayersShowLevel == 2)
        {
            return CommonDefine.SettingDefine.m_CitySyncPlayerNum2;
        }
        else if (this.m_CityPlayersShowLevel == 3)
        {
            return CommonDefine.SettingDefine.m_CitySyncPlayerNum3;
        }

        return CommonDefine.SettingDefine.m_CitySyncPlayerNum2;
    }

    //================数据存储================
    private void SaveFogEffect()
    {
        PlayerPrefsManager.Instance.SetFog(this.m_IsFogEffect);
    }

    private void SaveBloomEffect()
    {
        PlayerPrefsManager.Instance.SetBloom(this.m_IsBloomEffect);
    }

    private void SaveQualityLevel()
    {
        PlayerPrefsManager.Instance.SetQualityLevel((int)this.m_QualityLevel);
    }

    /// <summary>
    /// 保存城市玩家清晰度
    /// </summary>
    private void SaveCityPlayersLevel()
    {
        PlayerPrefsManager.Instance.SaveShowPlayersLevel(this.m_CityPlayersShowLevel);
    }
}
