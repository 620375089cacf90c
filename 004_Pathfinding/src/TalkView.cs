/*
 * Runs a conversation from the talk table. A Start_Talk logic event brings the NPC id, the talk id
 * and a finish callback. StartTalk disables input and loads the lines, and each line is typed out
 * by a typewriter effect on either the player side or the NPC side. A click on the next button
 * either completes the typing or advances to the next line, while auto lines advance on their own.
 * After the last line, Update waits 0.4 seconds of unscaled time, calls the callback and hides the
 * view; CloseView then runs the talk's end function.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TalkView : IView
{
    // Npc NpcID
    private UITexture       m_NpcTexture;
    private UILabel         m_LabNpcName;
    private UILabel         m_LabNpcTalk;
    private TypewriterEffectEx m_NpcTalkEffect;
    private GameObject      m_ObjNpcSkipSign;

    // Player
    private UITexture       m_RoleTexture;
    private UILabel         m_LabRoleName;
    private UILabel         m_LabRoleTalk;
    private TypewriterEffectEx m_RoleTalkEffect;
    private GameObject      m_ObjRoleSkipSign;

    // arguments
    private int             m_NpcId;
    private int             m_TalkId;

    // Logic Data
    private List<TalkDesc>  m_TalkContents;
    private TalkDesc        m_CurTalkDesc;
    /// <summary>
    /// Index of the line to show next. OnFinishLine advances it as soon as the current line
    /// finishes typing.
    /// </summary>
    private int             m_TalkIndex;

    // Finish talk content
    private float           m_FinishedTime;
    private bool            m_IsFinished;

    // Whether or not talking
    private bool            m_IsTalking;

    // Whether it is analyzing line
    private bool            m_IsTalkLine = true;
    // whether or not play audio
    private bool            m_IsPlaySound;
    //Tween
    private TweenPosition m_GorupTween;
    /// <summary>
    /// Camera FOV tween reused across talks; it stays null until Focus finds a main camera.
    /// </summary>
    private TweenFOV      m_CameraFov;

    // Finished handler
    private CommonObjectDelegate m_OnFinished;

    // whether or not disable input
    private bool m_IsDisableInput;

    // FunctionId for dialog
    private string m_FunctionId;

    protected override void Init()
    {
        m_IsAudio = false;
        m_Layer = UILayer.Layer1;
        NeedUpdate = true;

        GameObject btnNext = GetChild("BtnNext");
        var btnNextListener = UIEventListener.Get(btnNext);
        btnNextListener.onClick = OnNextTalkLine;

        m_GorupTween = GetChild<TweenPosition>("Group");
        m_GorupTween.method = UITweener.Method.EaseInOut;
        // CloseView runs when the group's slide-out tween finishes. The tween stays disabled until
        // SetHide plays it.
        m_GorupTween.SetOnFinished(CloseView);
        m_GorupTween.enabled = false;

        m_NpcTexture = GetChild<UITexture>("Group/TexNpc");
        m_LabNpcName = GetChild<UILabel>("Group/TexNpc/LabelNpcName");
        m_LabNpcTalk = GetChild<UILabel>("Group/TexNpc/LabelContent");
        m_NpcTalkEffect = m_LabNpcTalk.gameObject.GetComponent<TypewriterEffectEx>();
        if (m_NpcTalkEffect != null)
            EventDelegate.Add(m_NpcTalkEffect.onFinished, OnFinishLine);
        m_ObjNpcSkipSign = GetChild("Group/TexNpc/LabelSkip");

        m_RoleTexture = GetChild<UITexture>("Group/TexRole");
        m_LabRoleName = GetChild<UILabel>("Group/TexRole/LabelRoleName");
        m_LabRoleTalk = GetChild<UILabel>("Group/TexRole/LabelContent");
        m_RoleTalkEffect = m_LabRoleTalk.gameObject.GetComponent<TypewriterEffectEx>();
        if (m_RoleTalkEffect != null)
            EventDelegate.Add(m_RoleTalkEffect.onFinished, OnFinishLine);
        m_ObjRoleSkipSign = GetChild("Group/TexRole/LabelSkip");
        // The player portrait is loaded once here from the player's face field, while NPC
        // portraits are loaded for each line.
        m_RoleTexture.mainTexture = ResourcesManager.Instance.LoadTexture(GamePlayer.Instance.GetPlayerDesc().m_face, "UI/PlayerCard");

        AddLogicEventListener(LogicEventType.Start_Talk);
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if( package.EventType == LogicEventType.Start_Talk )
        {
            // EventObject holds the NPC id at index 0, the talk id at 1 and the finish callback at
            // 2.
            m_OnFinished = package.EventObject[2] as CommonObjectDelegate;
            m_NpcId = (int)package.EventObject[0];
            m_TalkId = (int)package.EventObject[1];

            StartTalk();
        }
    }

    private void StartTalk()
    {
        m_IsDisableInput = true;
        InputManager.Instance.DisableInput();

        // In the city state the camera zooms in, and the group is moved back to the origin to undo
        // an earlier slide-out.
        if (GameMain.Instance.IsGameState<GameCity>())
        {
            Focus();
            m_GorupTween.ResetToBeginning();
            m_GorupTween.value = Vector3.zero;
        }

        m_IsFinished = false;
        m_IsTalking = true;
        m_IsTalkLine = false;
        m_TalkContents = DataManager.Instance.TalkDescContainer.GetData(m_TalkId);
        // A missing or empty talk ends at once, so the callback still fires after the Update
        // delay.
        if (m_TalkContents == null || m_TalkContents.Count == 0)
        {
            EndTalk();
            return;
        }
        m_TalkIndex = 0;
        ShowNextTalkContent();
    }

    private void ShowNextTalkContent()
    {
        // m_IsTalkLine stays true while the line is typing, and the skip signs stay hidden until
        // the new line finishes.
        m_IsTalkLine = true;
        m_IsPlaySound = false;
        m_ObjNpcSkipSign.SetActive(false);
        m_ObjRoleSkipSign.SetActive(false);
        if (m_TalkContents == null || m_TalkIndex >= m_TalkContents.Count)
        {
            EndTalk();
            return;
        }
        m_CurTalkDesc = m_TalkContents[m_TalkIndex];

        // Speaker 0 is drawn on the player side with the player's name. Any other value is looked
        // up as an NPC id, with an empty name and a fallback texture when the NPC or its face
        // cannot be found.
        if (m_CurTalkDesc.m_speaker == 0)
        {
            m_NpcTexture.gameObject.SetActive(false);
            m_LabRoleName.text = GamePlayer.Instance.Name;
            m_LabRoleTalk.text = m_CurTalkDesc.m_content;
            m_RoleTalkEffect.charsPerSecond = m_CurTalkDesc.m_speed;
            m_RoleTalkEffect.Rest();
            m_RoleTexture.gameObject.SetActive(true);
        }
        else
        {
            m_RoleTexture.gameObject.SetActive(false);
            string iconName = string.Empty;
            string name = string.Empty;
            NpcDesc npcDesc = DataManager.Instance.NpcDescContainer.GetData(m_CurTalkDesc.m_speaker);
            if (npcDesc != null)
            {
                iconName = npcDesc.m_face;
                name = npcDesc.m_name;
            }
            
            Texture2D tex = ResourcesManager.Instance.LoadTexture(iconName, "UI/NPCCard");
            if (tex == null)
            {
                tex = ResourcesManager.Instance.LoadTexture("none", "UI/NPCCard");
            }
            m_NpcTexture.mainTexture = tex;
            m_LabNpcName.text = name;
            m_LabNpcTalk.text = m_CurTalkDesc.m_content;
            m_NpcTalkEffect.charsPerSecond = m_CurTalkDesc.m_speed;
            m_NpcTalkEffect.Rest();
            m_NpcTexture.gameObject.SetActive(true);
        }
        // The voice clip depends on the player's sex field: 1 uses m_soundMen and 2 uses
        // m_soundWomen, while a value of "0" means no clip. m_IsPlaySound later decides whether
        // the skip sign appears.
        if (GamePlayer.Instance.GetPlayerDesc().m_sex == 1 && m_CurTalkDesc.m_soundMen != "0")
        {
            m_IsPlaySound = true;
            AudioManager.Instance.Play2DSound(m_CurTalkDesc.m_soundMen);
        }
        else if (GamePlayer.Instance.GetPlayerDesc().m_sex == 2 && m_CurTalkDesc.m_soundWomen != "0")
        {
            m_IsPlaySound = true;
            AudioManager.Instance.Play2DSound(m_CurTalkDesc.m_soundWomen);
        }
    }

    private void OnNextTalkLine(GameObject go)
    {
        // Clicks do nothing outside a talk or on auto lines.
        if (!m_IsTalking || m_CurTalkDesc.m_auto)
            return;

        if (m_IsTalkLine)
        {
            // While a line is typing, a skippable line is completed at once and a non-skippable
            // one ignores the click. Once typing has finished, the click stops the voice and shows
            // the next line.
            if (m_CurTalkDesc.m_skip)
            {
                if (m_CurTalkDesc != null && m_CurTalkDesc.m_speaker == 0)
                {
                    m_RoleTalkEffect.Finish();
                }
                else
                {
                    m_NpcTalkEffect.Finish();
                }
            }
        }
        else
        {
            AudioManager.Instance.Stop2DSound();
            ShowNextTalkContent();
        }
    }

    private void OnFinishLine()
    {
        m_IsTalkLine = false;
        // The index advances here rather than on click, so ShowNextTalkContent shows the line
        // after the one that has just finished.
        ++m_TalkIndex;
        // The skip sign appears only on lines that played a voice clip.
        if (m_IsPlaySound)
        {
            if (m_CurTalkDesc.m_speaker == 0)
            {
                m_ObjRoleSkipSign.SetActive(true);
            }
            else
            {
                m_ObjNpcSkipSign.SetActive(true);
            }
        }

        // Auto lines go on to the next line without a click.
        if (m_CurTalkDesc != null && m_CurTalkDesc.m_auto)
        {
            ShowNextTalkContent();
        }
    }

    /// <summary>
    /// Only marks the end of the talk. Update calls FinishTalk once 0.4 seconds of unscaled time
    /// have passed, so the wait does not depend on Time.timeScale.
    /// </summary>
    private void EndTalk()
    {
        m_IsFinished = true;
        m_FinishedTime = Time.unscaledTime;
        m_IsTalking = false;
    }

    // rewrite Update
    public override void Update()
    {
        if (m_IsFinished)
        {
            if (Time.unscaledTime - m_FinishedTime > 0.4f)
            {
                FinishTalk();
            }
        }
    }

    /// <summary>
    /// The callback is cleared before it is called, so it fires only once. If it starts a new talk
    /// through Start_Talk, that talk's callback is kept and m_IsTalking becomes true again, so the
    /// view stays open.
    /// </summary>
    private void FinishTalk()
    {
        m_IsFinished = false;
        if (m_OnFinished != null)
        {
            CommonObjectDelegate onFinished = m_OnFinished;
            m_OnFinished = null;
            onFinished(m_NpcId, m_TalkId);
        }
        if (!m_IsTalking)
            SetHide();
    }

    #region destroy functions
    protected override void OnDestroy()
    {
        TimerManager.Instance.Destroy("DelayHideTalk");
        if (m_IsDisableInput)
            InputManager.Instance.EnableInput();
    }
    #endregion

    #region manager
    /// <summary>
    /// Shows the scene camera and pauses the UI filter while the view is open; OnHide resumes the
    /// filter.
    /// </summary>
    protected override void OnShow()
    {
        GamePlayer.Instance.GetSceneManager().ShowSceneCamera(true);
        UIHelper.PauseFilter();
    }

    protected override void OnHide()
    {
        UIHelper.ResumeFilter();
        // The flag is cleared here, so OnDestroy does not enable input a second time.
        if (m_IsDisableInput)
        {
            InputManager.Instance.EnableInput();
            m_IsDisableInput = false;
        }
        
    }

    /// <summary>
    /// In the city the camera zoom is reversed and the group slides down 768 units over one second,
    /// after which the tween's finish handler calls CloseView. In other states the view closes at
    /// once.
    /// </summary>
    private void SetHide()
    {
        if (GameMain.Instance.IsGameState<GameCity>())
        {
            UnFocus();
            m_GorupTween.to = new Vector3(0, -768, 0);
            m_GorupTween.duration = 1.0f;
            m_GorupTween.PlayForward();
        }
        else
        {
            CloseView();
        }
    }

    private void CloseView()
    {
        Hide();
        if (m_CurTalkDesc == null)
        {
            return;
        }
        // The end function field is read as two integers, the type at index 0 and an id at index
        // 1, and type 0 means nothing runs. Of the three cases, only UpLevel uses the id.
        if (!string.IsNullOrEmpty(m_CurTalkDesc.m_endFunction))
        {
            int funtionType = XmlHelper.GetIntValue(m_CurTalkDesc.m_endFunction, 0);
            int funtionId = XmlHelper.GetIntValue(m_CurTalkDesc.m_endFunction, 1);
            if (funtionType != 0)
            {
                TalkEndFunction tab = (TalkEndFunction)funtionType;
                if (tab == TalkEndFunction.UpLevel)
                {
                    GamePlayer.Instance.GetFunctionManager().GuideUpLevel(funtionId);
                }
                else if (tab == TalkEndFunction.FullStar)
                {
                    GamePlayer.Instance.GetFunctionManager().GuideBeautyGet();
                }
                else if (tab == TalkEndFunction.NewMysticalShop)
                {
                     GUIManager.Instance.ShowView<MysteryStoreView>();
                }
            }
        }
        
    }
    #endregion

    #region focus
    /// <summary>
    /// Reuses the main camera's TweenFOV or adds one, then zooms from the current FOV to 30 over
    /// 0.8 seconds. Starting from the current value lets UnFocus return to it by playing in
    /// reverse.
    /// </summary>
    private void Focus()
    {
        if (Camera.main == null)
            return;
        m_CameraFov = Camera.main.gameObject.GetComponent<TweenFOV>();
        if (m_CameraFov == null)
        {
            m_CameraFov = Camera.main.gameObject.AddComponent<TweenFOV>();
            m_CameraFov.method = UITweener.Method.EaseInOut;
            m_CameraFov.enabled = false;
        }
        m_CameraFov.SetStartToCurrentValue();
        m_CameraFov.to = 30.0f;
        m_CameraFov.duration = 0.8f;
        m_CameraFov.PlayForward();
    }

    private void UnFocus()
    {
        if (m_CameraFov != null)
        {
            m_CameraFov.PlayReverse();
        }
    }
    #endregion
}
