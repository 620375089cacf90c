/*
 * Builds one persistent scene object that hosts every touch detector and gesture recognizer, all
 * sharing a single screen raycaster, and exposes it through a lazily created singleton. Callers
 * attach and detach handlers through typed RegisterInput and UnRegisterInput overloads, which pick
 * the component from the handler's gesture or event type. EnableInput and DisableInput switch all
 * the components on or off together. GlobalSetInput also hands the host object to
 * UIHelper.GuideControl while input is off. Dispose destroys the host, so the next Instance access
 * builds a fresh set with no handlers attached.
 */
using UnityEngine;

public class InputManager
{
    /// <summary>
    /// Host for every component below. DontDestroyOnLoad keeps it, and with it every registered
    /// handler, alive across scene loads until Dispose.
    /// </summary>
    private GameObject m_InputHandler = null;
    private FingerUpDetector m_UpInput = null;
    private FingerDownDetector m_DownInput = null;
    private TapRecognizer m_TapInput = null;
    private TapRecognizer m_DoubleTapInput = null;
    private TwistRecognizer m_TwistInput = null;
    private FingerMotionDetector m_MotionInput = null;
    private DragRecognizer m_DragInput = null;
    private PinchRecognizer m_PinchInput = null;
    private ScreenRaycaster m_ScreenRaycaster = null;
    private LongPressRecognizer m_longPressInput = null;

    /// <summary>
    /// Tracks only the last EnableInput or DisableInput call. Components added by the constructor
    /// start enabled, so this reads false while they are already active, until one of those methods
    /// runs.
    /// </summary>
    private bool m_Enabled = false;

    public InputManager()
    {
        if (m_InputHandler == null)
        {
            m_InputHandler = new GameObject("InputHandler");
            GameObject.DontDestroyOnLoad(m_InputHandler);
        }

        // 点击射线
        m_ScreenRaycaster = m_InputHandler.AddComponent<ScreenRaycaster>();
        // -1 sets every bit of the mask, so the raycaster starts out ignoring all layers until
        // SetRayCasterLayer replaces it.
        m_ScreenRaycaster.IgnoreLayerMask = -1;
        m_ScreenRaycaster.UsePhysics2D = false;

        // Up
        m_UpInput = m_InputHandler.AddComponent<FingerUpDetector>();
        m_UpInput.UseSendMessage = false;
        // Every detector and recognizer is given this same raycaster, so one SetRayCasterLayer
        // call changes what all of them can hit.
        m_UpInput.Raycaster = m_ScreenRaycaster;

        // Down
        m_DownInput = m_InputHandler.AddComponent<FingerDownDetector>();
        m_DownInput.UseSendMessage = false;
        m_DownInput.Raycaster = m_ScreenRaycaster;

        // Tap
        m_TapInput = m_InputHandler.AddComponent<TapRecognizer>();
        m_TapInput.UseSendMessage = false;
        // Single-tap settings: one tap, one gesture at a time and a move tolerance of 2.0.
        // SetTapMoveTolerance can change the tolerance later.
        m_TapInput.RequiredTaps = 1;
        m_TapInput.MaxSimultaneousGestures = 1;
        m_TapInput.MoveTolerance = 2.0f;
        //Add to make exclusive
        // 同时只有一个手势,即点击瞬间的同一时间
        m_TapInput.IsExclusive = true;
        m_TapInput.Raycaster = m_ScreenRaycaster;

        // DotbleTap
        m_DoubleTapInput = m_InputHandler.AddComponent<TapRecognizer>();
        m_DoubleTapInput.UseSendMessage = false;
        m_DoubleTapInput.RequiredTaps = 2;
        m_DoubleTapInput.MaxSimultaneousGestures = 1;
        m_DoubleTapInput.MaxDelayBetweenTaps = 0.5f;
        m_DoubleTapInput.Raycaster = m_ScreenRaycaster;

        // Twist
        m_TwistInput = m_InputHandler.AddComponent<TwistRecognizer>();
        m_TwistInput.Method = TwistMethod.Standard;
        m_TwistInput.UseSendMessage = false;
        m_TwistInput.IsExclusive = true;    // add
        m_TwistInput.Raycaster = m_ScreenRaycaster;

        // Built in motion detector
        m_MotionInput = m_InputHandler.AddComponent<FingerMotionDetector>();
        m_MotionInput.UseSendMessage = false;
        m_MotionInput.Raycaster = m_ScreenRaycaster;

        // Drag Recognizer
        m_DragInput = m_InputHandler.AddComponent<DragRecognizer>();
        // Drag movement is measured in pixels with a tolerance of 1.0. Only one-finger drags are
        // recognized, and only one at a time.
        m_DragInput.DistanceUnit = DistanceUnit.Pixels;
        m_DragInput.MoveTolerance = 1.0f;
        m_DragInput.UseSendMessage = false;
        m_DragInput.RequiredFingerCount = 1;
        m_DragInput.MaxSimultaneousGestures = 1;
        m_DragInput.IsExclusive = true;
        m_DragInput.Raycaster = m_ScreenRaycaster;

        // Pinch recognizer
        m_PinchInput = m_InputHandler.AddComponent<PinchRecognizer>();
        m_PinchInput.UseSendMessage = false;
        m_PinchInput.IsExclusive = true;    // add:同时只有一个手势
        m_PinchInput.Raycaster = m_ScreenRaycaster;

        //LongPress
        m_longPressInput = m_InputHandler.AddComponent<LongPressRecognizer>();
        m_longPressInput.UseSendMessage = false;
        // The long-press duration is 0.5 seconds.
        m_longPressInput.Duration = 0.5f;
        m_longPressInput.Raycaster = m_ScreenRaycaster;
    }

    private static InputManager m_Instance = null;
    /// <summary>
    /// The instance is created on first access without a lock. The constructor creates GameObjects,
    /// which Unity allows only on the main thread.
    /// </summary>
    public static InputManager Instance
    {
        get
        {
            if (m_Instance == null)
                m_Instance = new InputManager();
            return m_Instance;
        }
    }

    public bool Enabled
    {
        get { return m_Enabled; }
    }

    /// <summary>
    /// The order matters: GuideControl is cleared before input is switched back on, and it is set
    /// only after the components are off. This way the host object is given to UIHelper only while
    /// input is disabled.
    /// </summary>
    public void GlobalSetInput(bool result)
    {
        if (result)
        {
            UIHelper.GuideControl = null;
            EnableInput();
        }
        else
        {
            DisableInput();
            UIHelper.GuideControl = m_InputHandler;
        }
    }

    public void EnableInput()
    {
        m_Enabled = true;
        SetInputState(true);
    }

    public void DisableInput()
    {
        m_Enabled = false;
        SetInputState(false);
    }

    /// <summary>
    /// Destroying the host removes every component and all registered handlers with it, and
    /// clearing the singleton makes Instance build a new host next time. Fields of this old
    /// instance still point at the destroyed components. Unity's null comparison treats those as
    /// null, so Register and UnRegister calls on the old instance do nothing.
    /// </summary>
    public void Dispose()
    {
        UnityEngine.GameObject.Destroy(m_InputHandler);
        m_Instance = null;
    }

    /// <summary>
    /// If the raycaster has no usable first camera, it falls back to the object tagged MainCamera.
    /// If no such object is found, the cameras stay as they were, but the mask is still applied.
    /// </summary>
    public void SetRayCasterLayer(LayerMask layerMask)
    {
        if (m_ScreenRaycaster != null)
        {
            if (m_ScreenRaycaster.Cameras == null || m_ScreenRaycaster.Cameras.Length == 0 || m_ScreenRaycaster.Cameras[0] == null)
            {
                GameObject camera = GameObject.FindWithTag("MainCamera");
                if (camera != null)
                {
                    m_ScreenRaycaster.Cameras = new Camera[] { camera.camera };
                }
            }

            // ~:按位取反,就是每一个数位上的0/1都取反
            // 目标就是要把 bit 写成和layerMask相反的, 然后给 m_ScreenRaycaster.IgnoreLayerMask = bit , 忽略掉其它layer。
            // 结合输入的layerMask,如果输入的是0则bit=-1,则其它layer都会被忽略。
            m_ScreenRaycaster.IgnoreLayerMask = ~(int)layerMask;
        }
    }

    /// <summary>
    /// The overload is chosen by the handler's delegate type. Double tap needs its own method name
    /// because it shares the tap delegate type. Adding the same handler twice makes it fire twice,
    /// because C# events keep duplicates.
    /// </summary>
    public void RegisterInput(FingerEventDetector<FingerUpEvent>.FingerEventHandler upEvent)
    {
        if (m_UpInput != null)
        {
            m_UpInput.OnFingerUp += upEvent;
        }
    }

    public void RegisterInput(FingerEventDetector<FingerDownEvent>.FingerEventHandler downEvent)
    {
        if (m_DownInput != null)
        {
            m_DownInput.OnFingerDown += downEvent;
        }
    }

    public void RegisterInput(GestureRecognizerTS<TapGesture>.GestureEventHandler tapEvent)
    {
        if (m_TapInput != null)
        {
            m_TapInput.OnGesture += tapEvent;
        }
    }

    public void RegisterDoubleTapInput(GestureRecognizerTS<TapGesture>.GestureEventHandler doubleTapEvent)
    {
        if (m_DoubleTapInput != null)
        {
            m_DoubleTapInput.OnGesture += doubleTapEvent;
        }
    }

    public void RegisterInput(GestureRecognizerTS<TwistGesture>.GestureEventHandler twistEvent)
    {
        if (m_TwistInput != null)
        {
            m_TwistInput.OnGesture += twistEvent;
        }
    }

    public void RegisterInput(FingerEventDetector<FingerMotionEvent>.FingerEventHandler motionEvent)
    {
        if (m_MotionInput != null)
        {
            m_MotionInput.OnFingerMove += motionEvent;
        }
    }

    public void RegisterInput(GestureRecognizerTS<DragGesture>.GestureEventHandler dragEvent)
    {
        if (m_DragInput != null)
        {
            m_DragInput.OnGesture += dragEvent;
        }
    }

    public void RegisterInput(GestureRecognizerTS<PinchGesture>.GestureEventHandler pinchEvent)
    {
        if (m_PinchInput != null)
        {
            m_PinchInput.OnGesture += pinchEvent;
        }
    }

    public void RegisterInput(GestureRecognizerTS<LongPressGesture>.GestureEventHandler longPressEvent)
    {
        if (m_longPressInput != null)
        {
            m_longPressInput.OnGesture += longPressEvent;
        }
    }

    /// <summary>
    /// Removing a handler that was never added leaves the event unchanged. Each call removes one
    /// occurrence of a handler that was added more than once.
    /// </summary>
    public void UnRegisterInput(FingerEventDetector<FingerUpEvent>.FingerEventHandler upEvent)
    {
        if (m_UpInput != null)
        {
            m_UpInput.OnFingerUp -= upEvent;
        }
    }

    public void UnRegisterInput(FingerEventDetector<FingerDownEvent>.FingerEventHandler downEvent)
    {
        if (m_DownInput != null)
        {
            m_DownInput.OnFingerDown -= downEvent;
        }
    }

    public void UnRegisterInput(GestureRecognizerTS<TapGesture>.GestureEventHandler tapEvent)
    {
        if (m_TapInput != null)
        {
            m_TapInput.OnGesture -= tapEvent;
        }
    }

    public void UnRegisterDoubleTapInput(GestureRecognizerTS<TapGesture>.GestureEventHandler doubleTapEvent)
    {
        if (m_DoubleTapInput != null)
        {
            m_DoubleTapInput.OnGesture -= doubleTapEvent;
        }
    }

    public void UnRegisterInput(GestureRecognizerTS<TwistGesture>.GestureEventHandler twistEvent)
    {
        if (m_TwistInput != null)
        {
            m_TwistInput.OnGesture -= twistEvent;
        }
    }

    public void UnRegisterInput(FingerEventDetector<FingerMotionEvent>.FingerEventHandler motionEvent)
    {
        if (m_MotionInput != null)
        {
            m_MotionInput.OnFingerMove -= motionEvent;
        }
    }

    public void UnRegisterInput(GestureRecognizerTS<DragGesture>.GestureEventHandler dragEvent)
    {
        if (m_DragInput != null)
        {
            m_DragInput.OnGesture -= dragEvent;
        }
    }

    public void UnRegisterInput(GestureRecognizerTS<PinchGesture>.GestureEventHandler pinchEvent)
    {
        if (m_PinchInput != null)
        {
            m_PinchInput.OnGesture -= pinchEvent;
        }
    }

    public void UnRegisterInput(GestureRecognizerTS<LongPressGesture>.GestureEventHandler longPressEvent)
    {
        if (m_longPressInput != null)
        {
            m_longPressInput.OnGesture -= longPressEvent;
        }
    }


    /// <summary>
    /// Sets enabled on all nine components together; the raycaster itself is left as it is. There
    /// are no null checks, so this relies on the constructor having filled every field.
    /// </summary>
    private void SetInputState(bool enable)
    {
        m_UpInput.enabled = enable;
        m_DownInput.enabled = enable;
        m_TapInput.enabled = enable;
        m_DoubleTapInput.enabled = enable;
        m_TwistInput.enabled = enable;
        m_MotionInput.enabled = enable;
        m_DragInput.enabled = enable;
        m_PinchInput.enabled = enable;
        m_longPressInput.enabled = enable;
    }

    /// <summary>
    /// Changes only the single-tap recognizer. The double-tap recognizer keeps its own default
    /// tolerance.
    /// </summary>
    public void SetTapMoveTolerance(float t)
    {
        m_TapInput.MoveTolerance = t;
    }
}
