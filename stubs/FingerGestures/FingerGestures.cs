// Stands in for FingerGestures: recognizers and finger detectors that hold their settings and raise their events only when the player or a test calls Raise.
using UnityEngine;

public enum DistanceUnit { Pixels }

public enum GestureRecognitionState { Ready, Started, InProgress, Ended }

public enum ContinuousGesturePhase { None, Started, Updated, Ended }

public static class DistanceUnitExtensions
{
    // There is no device, so a screen of this density stands in for it.
    public static float ScreenDpi = 160f;

    public static float Centimeters(this float pixels) { return pixels / ScreenDpi * 2.54f; }
}

public class ScreenRaycaster : MonoBehaviour
{
    public Camera[] Cameras;
    public int IgnoreLayerMask;
    public bool UsePhysics2D;
}

public struct ScreenRaycastData
{
    public RaycastHit Hit3D;
}

// ---- finger events and their detectors ----
public class FingerEvent
{
    public GameObject Selection;
}

public class FingerDownEvent : FingerEvent { }
public class FingerUpEvent : FingerEvent { }
public class FingerMotionEvent : FingerEvent { }

public class FingerEventDetector<T> : MonoBehaviour where T : FingerEvent
{
    public delegate void FingerEventHandler(T eventData);

    public bool UseSendMessage = true;
    public ScreenRaycaster Raycaster;

    protected void Fire(FingerEventHandler handler, T eventData)
    {
        if (isActiveAndEnabled && handler != null) handler(eventData);
    }
}

public class FingerDownDetector : FingerEventDetector<FingerDownEvent>
{
    public event FingerEventHandler OnFingerDown;
    public void Raise(FingerDownEvent e) { Fire(OnFingerDown, e); }
}

public class FingerUpDetector : FingerEventDetector<FingerUpEvent>
{
    public event FingerEventHandler OnFingerUp;
    public void Raise(FingerUpEvent e) { Fire(OnFingerUp, e); }
}

public class FingerMotionDetector : FingerEventDetector<FingerMotionEvent>
{
    public event FingerEventHandler OnFingerMove;
    public void Raise(FingerMotionEvent e) { Fire(OnFingerMove, e); }
}

// ---- gestures and their recognizers ----
public class Gesture
{
    public GestureRecognitionState State;
    public Vector2 Position;
    public Vector2 StartPosition;
    public GameObject Selection;
    public GameObject StartSelection;
    public ScreenRaycastData Raycast;
}

public class ContinuousGesture : Gesture
{
    public ContinuousGesturePhase Phase
    {
        get
        {
            switch (State)
            {
                case GestureRecognitionState.Started: return ContinuousGesturePhase.Started;
                case GestureRecognitionState.InProgress: return ContinuousGesturePhase.Updated;
                case GestureRecognitionState.Ended: return ContinuousGesturePhase.Ended;
                default: return ContinuousGesturePhase.None;
            }
        }
    }
}

public class TapGesture : Gesture { }
public class LongPressGesture : Gesture { }

public class DragGesture : ContinuousGesture
{
    public Vector2 DeltaMove;
    public Vector2 TotalMove;
}

public class TwistGesture : ContinuousGesture
{
    public float DeltaRotation;
}

public class PinchGesture : ContinuousGesture
{
    public float Delta;
}

public class GestureRecognizer : MonoBehaviour
{
    public bool UseSendMessage = true;
    public bool IsExclusive;
    public int MaxSimultaneousGestures = 1;
    public int RequiredFingerCount = 1;
    public float MoveTolerance;
    public DistanceUnit DistanceUnit;
    public ScreenRaycaster Raycaster;
}

public class GestureRecognizerTS<T> : GestureRecognizer where T : Gesture
{
    public delegate void GestureEventHandler(T gesture);

    public event GestureEventHandler OnGesture;

    public void Raise(T gesture)
    {
        if (isActiveAndEnabled && OnGesture != null) OnGesture(gesture);
    }
}

public class TapRecognizer : GestureRecognizerTS<TapGesture>
{
    public int RequiredTaps = 1;
    public float MaxDelayBetweenTaps;
}

public class LongPressRecognizer : GestureRecognizerTS<LongPressGesture>
{
    public float Duration = 1f;
}

public class DragRecognizer : GestureRecognizerTS<DragGesture> { }

public class PinchRecognizer : GestureRecognizerTS<PinchGesture> { }

public class TwistRecognizer : GestureRecognizerTS<TwistGesture>
{
    // TwistMethod ships in the game tree (004_Pathfinding/src/TwistMethod.cs); the Stubs build links it, as it does AnimationOrTween.
    public TwistMethod Method;
}
