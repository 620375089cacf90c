/*
 * Draws the tutorial overlay: a mask with a round hollow over the current target, a finger and
 * effect beside it, and an optional talk bubble. On ShowGuide it reads the current step from the
 * guide manager and, by m_argsType, targets a UI control, a world position or a world object,
 * hands off to GuidePicView, or force-finishes the guide. Update then keeps the hollow and finger
 * on the target each frame, using Camera.main for world targets and UICamera for UI controls. The
 * static UIHelper.GuideControl holds the current target between frames.
 */
using System;
using UnityEngine;

public class GuideView : IView
{
    private GuideDetailDesc m_GuideStep;
    private GameObject highLightObjInWorld;

    private MaskHollow m_maskHollow;
    private GameObject fingerContainer;
    private UISprite m_Finger;
    private UIButton m_GuideFinish;
    private GameObject m_moveEffect;

    private GameObject m_guideEffect;
    private GameObject maskObj;

    private GameObject m_ruhua;
    private GameObject m_tipObj;
    private Transform m_left;
    private Transform m_right;
    private Transform m_leftTop;
    private UILabel m_lblTip;
    /// <summary>
    /// Screen region (0 to 3) where SetFingerPos last placed the finger; ShowGuideTip reads it to
    /// pick the bubble's side.
    /// </summary>
    private int showCorner;

    protected override void Init()
    {        
        m_IsStack = false;
        m_IsAudio = false;
        m_Layer = UILayer.Layer3;
        NeedUpdate = true;
        UITexture m_back = GetChild<UITexture>("backObj");
        fingerContainer = GetChild("fingerContainer");
        m_Finger = GetChild<UISprite>("fingerContainer/finger");
        maskObj = GetChild("backObj");
        m_GuideFinish = GetChild<UIButton>("GuideFinish");
        m_lblTip = GetChild<UILabel>("Tip/lblTip");
        m_tipObj = GetChild("Tip");
        m_guideEffect = GetChild("guide_effect");
        m_ruhua = GetChild("Tip/ruhua");
        m_left = GetChild("Tip/left").transform;
        m_right = GetChild("Tip/right").transform;
        m_leftTop = GetChild("Tip/leftTop").transform;

        // Clicking the mask only asks the guide flow to finish; the mask collider is turned on
        // only for step type 5, so other steps never reach this handler.
        UIEventListener.Get(maskObj).onClick = OnDirectHide;
        EventDelegate.Add(m_GuideFinish.onClick, BreakGuideAndFinish);

        m_back.material = new Material(Shader.Find("Quaberex/UI/Mask HollowOut"));
        m_back.mainTexture = ResourcesManager.Instance.LoadTexture("Mask", "UI/Texture");
        m_maskHollow = m_back.GetComponent<MaskHollow>();
    }

    protected override void OnShow()
    {
        base.OnShow();
        m_GuideFinish.gameObject.SetActive(false);
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.MainUI_CloseMoveGuide);
    }

    protected override void OnHide()
    {
        base.OnHide();
        if (m_moveEffect != null)
            UnityEngine.Object.Destroy(m_moveEffect);
        m_moveEffect = null;
        AudioManager.Instance.Stop2DSound();
    }
    protected override void OnDestroy()
    {
        base.OnDestroy();
        UIHelper.GuideControl = null;
        AudioManager.Instance.Stop2DSound();
    }
    private void BreakGuideAndFinish()
    {
        GamePlayer.Instance.GetGuideManager().ForceFinishCurGuide();
    }
    public override void Update()
    {
        base.Update();
        if (highLightObjInWorld != null)
        {
            // World targets are re-projected every frame so the hollow follows them if they move.
            Vector3 scPos = UnityEngine.Camera.main.WorldToScreenPoint(highLightObjInWorld.transform.position);
            DirectShow(scPos);
        }
        else if (UIHelper.GuideControl != null)
        {
            SetHighLightObj(UIHelper.GuideControl);
        }
    }
    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.ShowGuide)
        {
            m_GuideStep = GamePlayer.Instance.GetGuideManager().currentRunGuide.GetCurrentStep();
            // Every step starts with the mask collider off and the finger and effect on; type 5
            // reverses this.
            maskObj.collider.enabled = false;
            fingerContainer.SetActive(true);
            m_guideEffect.SetActive(true);
            if (m_GuideStep.m_argsType == 1)
            {
                // Type 1 finds a UI control named by m_args; if none is found the guide is ended
                // rather than left waiting.
                GameObject targetGo = UIHelper.GetChildForGuide(m_GuideStep.m_args);
                if (targetGo == null)
                {
                    GamePlayer.Instance.GetGuideManager().ForceFinishCurGuide();
                    return;
                }
                InputManager.Instance.DisableInput();     //遮罩期间无法单击
                if (targetGo != null)
                    SetHighLightObj(targetGo);
                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.MainUI_RefreshBottom);
            }
            else if (m_GuideStep.m_argsType == 2)
            {
                // Type 2 expects the event args to be a boxed Vector3; the marker prefab is placed
                // there and tracked as a world target, and OnHide destroys it.
                Vector3 pos = (Vector3)(GamePlayer.Instance.GetGuideManager().currentRunGuide.m_EventArgs);
                m_moveEffect = ResourcesManager.Instance.GetPrefab("MoveTarget1");
                m_moveEffect.transform.position = pos;
                if (m_moveEffect != null)
                    SetHighLightObjInWorld(m_moveEffect);
                UIHelper.GuideControl = m_moveEffect;
            }
            else if (m_GuideStep.m_argsType == 3)
            {
                GameObject go = (GameObject)(GamePlayer.Instance.GetGuideManager().currentRunGuide.m_EventArgs);
                if (go == null)
                {
                    GamePlayer.Instance.GetGuideManager().ForceFinishCurGuide();
                    return;
                }
                InputManager.Instance.DisableInput();     //遮罩期间无法单击
                if (go != null)
                    SetHighLightObj(go);
            }
            else if (m_GuideStep.m_argsType == 4)    //在世界中的一个对象
            {
                GameObject go = (GameObject)(GamePlayer.Instance.GetGuideManager().currentRunGuide.m_EventArgs);
                if (go != null)
                    SetHighLightObjInWorld(go);
                UIHelper.GuideControl = go;
            }
            else if (m_GuideStep.m_argsType == 5)                     //不需要遮罩的提示语
            {
                maskObj.collider.enabled = true;
                fingerContainer.SetActive(false);
                m_guideEffect.SetActive(false);
            }
            else if (m_GuideStep.m_argsType == 6)
            {
                // Type 6 passes m_args as the picture key, hides this overlay and clears both
                // targets; ShowGuideTip still runs afterwards because this branch does not return.
                GuidePicView.currentShow = m_GuideStep.m_args;
                GUIManager.Instance.ShowView<GuidePicView>();
                Hide();
                UIHelper.GuideControl = null;
                highLightObjInWorld = null;
            }
            else if (m_GuideStep.m_argsType == 7)                    //等待强制完成
            {
                GamePlayer.Instance.GetGuideManager().ForceFinishCurGuide();
                return;
            }
            ShowGuideTip();
        }
        else if (package.EventType == LogicEventType.HideGuide)
        {
            Hide();
            highLightObjInWorld = null;
        }
    }
    private void OnDirectHide(GameObject go)
    {
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "ClickGuideBackToFinish");
    }
    private void DirectShow(Vector3 coordinate)
    {
        m_maskHollow.m_HollowX = coordinate.x;
        // Screen Y counts up from the bottom, so it is flipped: on a 1080-pixel screen, y = 200
        // becomes 880. World targets use a fixed radius of 90.
        m_maskHollow.m_HollowY = Screen.height - coordinate.y;
        m_maskHollow.m_Radius = 90;
        SetFingerPos(coordinate);
    }
    private void SetHighLightObj(GameObject go)
    {
        highLightObjInWorld = null;
        UIHelper.GuideControl = go;
        UIWidget widget = go.transform.GetComponent<UIWidget>();
        int width = widget.width;
        Vector3 pos = UICamera.mainCamera.WorldToScreenPoint(go.transform.position);
        m_maskHollow.m_HollowX = pos.x;
        m_maskHollow.m_HollowY = Screen.height - pos.y;
        // The radius is half the widget's width, so a 180-wide button gets 90; the target must
        // carry a UIWidget.
        m_maskHollow.m_Radius = width / 2f;
        SetFingerPos(pos);
    }
    private void SetHighLightObjInWorld(GameObject go)
    {
        highLightObjInWorld = go;
    }
    private void SetFingerPos(Vector3 screenPos)
    {
        // Effect and finger are snapped to the target first, then each branch adds a local offset;
        // because the position is reset on every call, the offsets do not accumulate.
        Vector3 pos = UICamera.mainCamera.ScreenToWorldPoint(screenPos);
        pos.z = 0;
        m_guideEffect.transform.position = pos;
        fingerContainer.transform.position = pos;
        m_Finger.flip = UIBasicSprite.Flip.Horizontally;
        // Integer division: on 1920x1080 the thresholds are 480 and 810, so a target at (300, 900)
        // falls in corner 0, top-left, and the finger sits below-right, unflipped.
        if (screenPos.x < Screen.width / 4 && screenPos.y > Screen.height / 4 * 3)
        {
            fingerContainer.transform.localPosition += new Vector3(124, -124, 0);
            fingerContainer.transform.localEulerAngles = Vector3.zero;
            m_Finger.flip = UIBasicSprite.Flip.Nothing;
            showCorner = 0;
        }
        else if (screenPos.x < Screen.width / 2 && screenPos.y < Screen.height / 4)
        {
            fingerContainer.transform.localPosition += new Vector3(110, 120, 0);
            fingerContainer.transform.localEulerAngles = new Vector3(0, 0, 90);
            m_Finger.flip = UIBasicSprite.Flip.Nothing;
            showCorner = 3;
        }
        else if (screenPos.x > Screen.width / 2 && screenPos.y < Screen.height / 4)
        {
            fingerContainer.transform.localPosition += new Vector3(-114, 8, 0);
            fingerContainer.transform.localEulerAngles = new Vector3(0, 0, -90);
            m_Finger.flip = UIBasicSprite.Flip.Horizontally;
            showCorner = 2;
        }
        else
        {
            fingerContainer.transform.localPosition += new Vector3(-12, -110, 0);
            fingerContainer.transform.localEulerAngles = Vector3.zero;
            m_Finger.flip = UIBasicSprite.Flip.Horizontally;
            showCorner = 1;
        }
    }

    private void ShowGuideTip()
    {
        if (m_GuideStep.m_talk == string.Empty)
        {
            m_lblTip.text = string.Empty;
            m_tipObj.SetActive(false);
        }
        else
        {
            TalkDesc data = DataManager.Instance.TalkDescContainer.GetData(XmlHelper.GetIntValue(m_GuideStep.m_talk, 0))[0];
            if (data.m_soundWomen != "0")
            {
                AudioManager.Instance.Play2DSound(data.m_soundWomen);
            }
            m_lblTip.text = data.m_content;
            int orientation = XmlHelper.GetIntValue(m_GuideStep.m_talk, 1);
            // Orientation 0 puts the bubble at the top-left anchor, mirrored; otherwise it goes
            // opposite the finger, on the right for corners 0 and 3 and mirrored on the left for
            // the rest.
            if (orientation == 0)
            {
                m_ruhua.transform.localEulerAngles = new Vector3(0, 180, 0);
                m_ruhua.transform.localPosition = m_leftTop.transform.localPosition;

            }
            else
            {
                // showCorner comes from the latest SetFingerPos call; world targets are only
                // positioned later, in Update.
                if (showCorner == 0 || showCorner == 3)
                {
                    m_ruhua.transform.localPosition = m_right.transform.localPosition;
                    m_ruhua.transform.localEulerAngles = Vector3.zero;
                }
                else
                {
                    m_ruhua.transform.localPosition = m_left.transform.localPosition;
                    m_ruhua.transform.localEulerAngles = new Vector3(0, 180, 0);
                }


            }
            // The label is moved onto the bubble's textTr child after placement, so the text
            // follows the chosen side.
            m_lblTip.transform.position = UIHelper.GetChild(m_ruhua, "textTr").transform.position;
            m_tipObj.SetActive(true);
        }
    }

}
