/*
 * Drives the character-select stage: every hero avatar is built once and hidden, and a
 * Create_Player_Change event plays one hero's entrance as a chain of named timers. The chain is
 * portal effect, pedestal fade-in, light fade-out, jump, landing shake, show animation, then idle.
 * Update runs the two alpha fades and detects when the show clip ends, and the timer callbacks set
 * each fade's final value. Once the hero is idle, touch input lets the player spin it or tap it to
 * replay the show. Switching heroes first plays an exit jump on the current one and then starts
 * the next entrance.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 创建角色视图
/// </summary>
public class CreateRole : MonoBehaviour
{
    /// <summary>
    /// Also used as the cross-fade length in PlayAnimation.
    /// </summary>
    const float ROLE_CREATE_TIME = 0.2f;     //入场门料时间
    const float ROLE_BASE_SHOW = 0.5f;     //底座显示时间
    const float ROLE_LIGHT_HIDE = 0.5f;    //灯光隐藏时间
    const float ROLE_JUMP = 0.5f;          //开始跳动时间
    const float ROLE_JUMPING = 0.7f;       //跳动动画播放时间
    const float ROLE_JUMP_FINISH = 1f;      //跳动动画播放结束

    const string STAND_ANI = "stand";                //站立动画
    const string JUMP_ANI = "jump";           //跳动动画
    const string SHOW_ANI = "show";

    /// <summary>
    /// Null until the first valid hero index is entered, and both OnPlayerChange and most helpers
    /// branch on it.
    /// </summary>
    private GameObject m_CurRole = null;
    private GameObject m_TransDoor;

    /// <summary>
    /// Hero index N maps to m_RoleList[N - 1], so indices are 1-based and -1 means none.
    /// </summary>
    private List<GameObject> m_RoleList = new List<GameObject>();

    /// <summary>
    /// Entrance position before the jump; OnRoleJumpFinish moves the hero to the origin.
    /// </summary>
    private Vector3 CREATE_POS = new Vector3(0f, 0f, -10f);

    private int m_PlayerIndex = -1;

    /// <summary>
    /// Caches effect instances by prefab name plus attach-point name, so each prefab and attach
    /// point pair is instantiated once and reused.
    /// </summary>
    private Dictionary<string, GameObject> m_EffectDic = new Dictionary<string, GameObject>();

    private int m_NextPlayerIndex = -1;

    private void Awake()
    {
        // Avatars are built once per component lifetime, before OnEnable starts listening for hero
        // changes.
        CreatePlayers();
    }

    private void OnEnable()
    {
        LogicEventDispatcher.Instance.AddListener(LogicEventType.Create_Player_Change,OnPlayerChange);
    }

    //切换角色
    private void OnPlayerChange(EventPackage package)
    {
        // The new index is kept aside during the exit, so HideRole hides effects under the old
        // index's names and then enters the new hero.
        int index = (int)package.EventObject[0];
        if (m_CurRole != null)
        {
            m_NextPlayerIndex = index;
            OnRoleExit();
        }
        else
        {
            // With no hero on stage yet, there is no exit to wait for.
            m_PlayerIndex = index;
            PlayerEnter();
        }
    }

    private bool m_IsBaseShowing = false;
    private float m_BaseShowTime = 0f;
    private bool m_IsLightHide = false;
    private float m_LightHideTime = 0f;
    private bool m_IsStanding = false;
    private bool m_IsShowing = false;

    void Update()
    {
        // While this flag is on, Update fades the pedestal texture in. For example, 0.25 s after
        // m_BaseShowTime the alpha is 0.25 / 0.5 = 0.5.
        if(m_IsBaseShowing)
        {
            // Past the duration Update stops writing, and OnRoleBaseShow, fired by a timer of the
            // same length, sets alpha to exactly 1.
            if(Time.time - m_BaseShowTime < ROLE_BASE_SHOW)
            {
                SetBaseTexAlpha(Mathf.Clamp01((Time.time - m_BaseShowTime) / ROLE_BASE_SHOW));
            }
        }
        if(m_IsLightHide)
        {
            if(Time.time - m_LightHideTime < ROLE_LIGHT_HIDE)
            {
                // Mirror of the pedestal fade: at 0.25 s the light alpha is 1 - 0.5 = 0.5, and
                // OnRoleLightHide pins it to 0.
                SetLightAlpha(Mathf.Clamp01(1 - ((Time.time - m_LightHideTime) / ROLE_LIGHT_HIDE)));
            }
        }
        //show动画播放结束
        if (m_IsShowing && m_CurRole != null && !IsPlayAnimaiton(SHOW_ANI))
        {
            OnStand();

            m_IsShowing = false;
        }
    }

    /// <summary>
    /// Set by any drag and cleared by a finger-down on the hero, so a drag that ends on the hero is
    /// not also treated as a tap.
    /// </summary>
    bool m_IsDrag = false;

    private void PlayerEnter()
    {
        // An out-of-range index leaves m_CurRole unchanged, and the entrance still runs with
        // whatever hero was set before.
        if(m_PlayerIndex > 0 && m_PlayerIndex <= m_RoleList.Count)
        {
            m_CurRole = m_RoleList[m_PlayerIndex - 1];
        }

        OnShowTransDoor();
    }

    private void OnShowTransDoor()
    {
        // Keeps the selection UI hidden during the entrance; OnStand shows it again.
        GUIManager.Instance.HideView<CreateRoleView>();

        EffectManager.Instance.ShowEffect(ref m_TransDoor, "effect_CreatSence1");
        // Every timer name starts with "RoleCreate" so that OnDisable can cancel the whole chain
        // with one prefix.
        TimerManager.Instance.AddTimer("RoleCreate_1", ROLE_CREATE_TIME, OnRoleEnter);
    }

    private void OnRoleEnter()
    {
        // ShowPlayer starts the hero at scale 2 with the pedestal invisible and the light fully
        // on, which is the starting point for both fades.
        ShowPlayer(CREATE_POS);

        PlayAnimation(STAND_ANI,WrapMode.Loop);

        m_BaseShowTime = Time.time;
        m_IsBaseShowing = true;
        TimerManager.Instance.AddTimer("RoleCreate_2", ROLE_BASE_SHOW, OnRoleBaseShow);
    }
    
    private void OnRoleBaseShow()
    {
        m_IsBaseShowing = false;
        SetBaseTexAlpha(1f);

        m_LightHideTime = Time.time;
        m_IsLightHide = true;
        TimerManager.Instance.AddTimer("RoleCreate_3", ROLE_LIGHT_HIDE, OnRoleLightHide);
    }

    private void OnRoleLightHide()
    {
        m_IsLightHide = false;
        SetLightAlpha(0f);

        TimerManager.Instance.AddTimer("RoleCreate_4", ROLE_JUMP, OnRoleJump);
    }

    private void OnRoleJump()
    {
        // The portal is turned off rather than destroyed, so later entrances can reuse the same
        // effect object.
        if (m_TransDoor != null)
        {
            m_TransDoor.SetActive(false);
        }

        //荀彧和流觞的扇子特效
        if (m_PlayerIndex == 1)
        {
            ShowRoleEffect("hand", "E_handL");
            ShowRoleEffect("hand", "E_handR");
        }
        //大乔的武器特效
        ShowRoleEffect("trval", "E_weapon");
        PlayAnimation(JUMP_ANI, WrapMode.ClampForever);
        TimerManager.Instance.AddTimer("RoleCreate_5", ROLE_JUMPING, OnRoleJumpFinish);
    }

    private void OnRoleJumpFinish()
    {
        if (m_CurRole != null)
        {
            // Places the hero at the origin at scale 3.25, up from the 2 set at entrance.
            m_CurRole.transform.position = Vector3.zero;
            m_CurRole.transform.localScale = Vector3.one * 3.25f;
        }

        // Landing delay per hero: 0.2 s for hero 1, 0.3 s for hero 3, 0.6 s otherwise. The camera
        // shake and landing sound fire at that moment within the 1 s wait before the show.
        float time = 0.6f;
        if (m_PlayerIndex == 1) time = 0.19999999f;
        else if (m_PlayerIndex == 3) time = 0.3f;

        TimerManager.Instance.AddTimer("RoleCreate_jump", time, ShowJumpEffect);

        TimerManager.Instance.AddTimer("RoleCreate_6", ROLE_JUMP_FINISH, OnRoleShow);
    }

    #region 屏幕震动
    //屏幕疯动
    private void ShowJumpEffect()
    {
        Vector3 vec = new Vector3(0, 2, 0);
        if (Camera.main != null)
        {
            // Shakes the main camera by up to 2 units vertically for 0.5 s.
            iTween.ShakePosition(Camera.main.gameObject, iTween.Hash("amount", vec, "time", 0.5f));
        }

        //jump地面落坐声
        AudioManager.Instance.Play2DSound("Sound_Player_Jump");

        ShowRoleEffect(JUMP_ANI, string.Empty);
    }
    #endregion
    //角色show动画
    private void OnRoleShow()
    {
        ShowRoleEffect(SHOW_ANI, string.Empty);
        // The voice line is looked up by the current hero index.
        AudioManager.Instance.Play2DSound(DataManager.Instance.PlayerDescContainer.GetActionAudio(m_PlayerIndex));

        PlayAnimation(SHOW_ANI, WrapMode.Once);

        // Update watches this flag; taps and drags are ignored while it is set.
        m_IsShowing = true;
    }

    //角色站立
    private void OnStand()
    {
        ShowRoleEffect(STAND_ANI, string.Empty);

        PlayAnimation(STAND_ANI, WrapMode.Loop);

        // OnStand runs after every show, including ones replayed by a tap, so the view is shown
        // repeatedly.
        GUIManager.Instance.ShowView<CreateRoleView>();

        // Guards against registering the same input handlers twice when a tap replays the show and
        // OnStand runs again.
        if (!m_IsStanding)
        {
            InputManager.Instance.RegisterInput(OnFingerDown);
            InputManager.Instance.RegisterInput(OnFingerTap);
            // Tap tolerance is set while registering handlers, before drags can start.
            InputManager.Instance.SetTapMoveTolerance(0.5f);
            InputManager.Instance.RegisterInput(OnFingerDrag);

            m_IsStanding = true;
        }
    }

    //角色消失
    private void OnRoleExit()
    {
        // Cleared so that Update does not call OnStand on the hero that is leaving.
        m_IsShowing = false;

        // Input is removed during the exit so the hero cannot be spun or tapped mid-exit. OnStand
        // re-registers it for the next hero.
        if (m_IsStanding)
        {
            InputManager.Instance.UnRegisterInput(OnFingerDown);
            InputManager.Instance.UnRegisterInput(OnFingerTap);
            InputManager.Instance.UnRegisterInput(OnFingerDrag);

            m_IsStanding = false;
        }


        if(m_CurRole)
        {
            // Undoes any rotation from dragging so the exit jump faces forward.
            m_CurRole.transform.rotation = Quaternion.identity;
        }

        PlayAnimation(JUMP_ANI, WrapMode.ClampForever);
        TimerManager.Instance.AddTimer("RoleCreate_8", ROLE_JUMPING, HideRole);
    }

    private void HideRole()
    {
        // HideRole runs only from the exit timer, which OnPlayerChange starts only when m_CurRole
        // is non-null.
        m_CurRole.SetActive(false);

        // These run before m_PlayerIndex is replaced, so the effect keys resolve to the leaving
        // hero's instances.
        HideRoleEffect("hand", "E_handL");
        HideRoleEffect("hand", "E_handR");

        //隐藏大乔武器
        HideRoleEffect("trval", "E_weapon");

        //隐藏jump表演
        HideRoleEffect(JUMP_ANI, string.Empty);

        HideRoleEffect(STAND_ANI, string.Empty);

        HideRoleEffect(SHOW_ANI, string.Empty);

        m_PlayerIndex = m_NextPlayerIndex;
        PlayerEnter();
    }

    #region private

    /// <summary>
    /// 角色创建
    /// </summary>
    private void CreatePlayers()
    {
        // One avatar is built per description, in list order, which fixes the 1-based index
        // mapping used by PlayerEnter.
        PlayerDesc[] groupArray = DataManager.Instance.PlayerDescContainer.PlayerDescList;

        if (groupArray == null || groupArray.Length == 0)
        {
            Debuger.LogError("Player desc list is null...");
            return;
        }

        for (int i = 0; i < groupArray.Length; i++)
        {
            GameObject go = AvatarCreator.CreateRoleAvatar(groupArray[i]);

            if (go != null)
            {
                // Avatars that fail to build are skipped, which shifts later heroes down one slot
                // in m_RoleList.
                go.layer = 22;
                go.SetActive(false);
                m_RoleList.Add(go);
            }
        }
    }

    /// <summary>
    /// 隐藏角色
    /// </summary>
    private void HidePlayers()
    {
        for (int i = 0; i < m_RoleList.Count; i++)
        {
            m_RoleList[i].SetActive(false);
        }
    }

    /// <summary>
    /// 显示角色
    /// </summary>
    /// <param name="pos">出现位置</param>
    private void ShowPlayer(Vector3 pos)
    {
        if (m_CurRole != null)
        {
            m_CurRole.transform.position = pos;
            m_CurRole.transform.localScale = Vector3.one * 2f;
            m_CurRole.transform.rotation = Quaternion.identity;
            m_CurRole.SetActive(true);

            //底座图片显示
            SetBaseTexAlpha(0f);

            //灯光显示
            SetLightAlpha(1f);
        }
    }

    //设置底座图片
    private void SetBaseTexAlpha(float alpha)
    {
        if (m_CurRole != null)
        {
            // Writes the pedestal alpha to the shader property on every child renderer.
            SetShaderNameID(m_CurRole, "_BaseLayerAlpha", alpha);
        }
    }
    //设置灯光
    private void SetLightAlpha(float alpha)
    {
        if (m_CurRole != null)
        {
            // Writes the light alpha to the second-layer shader property.
            SetShaderNameID(m_CurRole, "_2ndLayerAlpha", alpha);
        }
    }

    private void SetShaderNameID(GameObject obj, string nameId, float alpha)
    {
        if (obj == null) return;

        // Includes inactive children only if Unity's default for this call does, which it does
        // not, so hidden parts keep their old value.
        Renderer[] renderList = obj.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < renderList.Length; i++)
        {
            if (renderList[i].material != null)
            {
                // Renderer.material gives each renderer its own material instance, so the change
                // stays on this hero's renderers.
                renderList[i].material.SetFloat(nameId, alpha);
            }
        }
    }

    private void PlayAnimation(string anim, WrapMode mode)
    {
        // Missing clips are skipped silently, so a hero without a "jump" clip simply keeps its
        // current animation.
        if (m_CurRole != null && m_CurRole.animation != null && m_CurRole.animation.GetClip(anim) != null)
        {
            m_CurRole.animation[anim].wrapMode = mode;

            m_CurRole.animation.CrossFade(anim, ROLE_CREATE_TIME);
        }
    }

    /// <summary>
    /// 是否正在播放某个动画
    /// </summary>
    private bool IsPlayAnimaiton(string anim)
    {
        if (m_CurRole != null && m_CurRole.animation != null)
        {
            // Returns false when there is no Animation component, which Update treats as the show
            // having finished.
            return m_CurRole.animation.IsPlaying(anim);
        }

        return false;
    }
    #endregion

    private void ShowRoleEffect(string effect, string effectDot)
    {
        // For example, hero 2, effect "hand", and attach point "E_handL" load prefab
        // "effect_role02_hand" and cache it under "effect_role02_handE_handL".
        effect = "effect_role0" + m_PlayerIndex + "_" + effect;

        string effectKey = effect + effectDot;
        GameObject effectObject = null;
        if (!m_EffectDic.TryGetValue(effectKey, out effectObject))
        {
            GameObject effectPerfab = ResourcesManager.Instance.LoadEffectPrefab(effect);
            if (effectPerfab != null)
            {
                effectObject = Instantiate(effectPerfab) as GameObject;
                // A failed prefab load is not cached, so it is retried on every call.
                m_EffectDic.Add(effectKey, effectObject);
            }
        }

        if (effectObject != null && m_CurRole != null)
        {
            // Reparents to the named attach point on the current hero. An empty attach-point name
            // is passed for effects not tied to one.
            effectObject.transform.parent = EffectDot.GetDotTrans(m_CurRole, effectDot);
            effectObject.transform.localPosition = Vector3.zero;
            effectObject.transform.localRotation = Quaternion.identity;

            effectObject.SetActive(true);
        }
    }

    private void HideRoleEffect(string effect, string effectDot)
    {
        effect = "effect_role0" + m_PlayerIndex + "_" + effect;

        string effectKey = effect + effectDot;
        GameObject effectObject = null;
        if (m_EffectDic.TryGetValue(effectKey, out effectObject))
        {
            if (effectObject != null)
            {
                // Only deactivates the instance; the cached object stays for reuse.
                effectObject.SetActive(false);
            }
        }
    }

    #region 输入事件
    void OnFingerDown(FingerDownEvent down)
    {
        if (m_CurRole && down.Selection == m_CurRole)
        {
            // A fresh press on the hero clears the drag state so the next tap can replay the show.
            m_IsDrag = false;
        }
    }

    void OnFingerTap(TapGesture tap)
    {
        if (m_IsDrag || m_IsShowing) return;

        if (m_CurRole && tap.Selection == m_CurRole)
        {

            m_CurRole.transform.rotation = Quaternion.identity;

            // Deactivating and reactivating the cached effect lets the show effect play from the
            // start again.
            HideRoleEffect(SHOW_ANI, string.Empty);
            ShowRoleEffect(SHOW_ANI, string.Empty);
            AudioManager.Instance.Play2DSound(DataManager.Instance.PlayerDescContainer.GetActionAudio(m_PlayerIndex));

            PlayAnimation(SHOW_ANI, WrapMode.Once);

            m_IsShowing = true;
        }
    }

    void OnFingerDrag(DragGesture drag)
    {
        if (m_IsShowing) return;

        m_IsDrag = true;

        if (m_CurRole)
        {

            if (drag.StartSelection == m_CurRole
                || drag.Selection == m_CurRole)
            {
                // Turns the hero about the vertical axis by the horizontal drag delta in degrees,
                // negated. For example, DeltaMove.x of 30 rotates it -30°.
                m_CurRole.transform.Rotate(-Vector3.up * drag.DeltaMove.x);
            }
        }
    }
    #endregion
    
    private void OnDisable()
    {
        // Cancels any pending entrance or exit timers so no callback runs while the component is
        // disabled.
        TimerManager.Instance.ClearTimerWithPrefix("RoleCreate");
        LogicEventDispatcher.Instance.RemoveListener(LogicEventType.Create_Player_Change, OnPlayerChange);
    }
}
