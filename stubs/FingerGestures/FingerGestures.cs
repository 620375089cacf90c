// Stands in for FingerGestures: recognizers and finger detectors that hold their settings and raise their events only when the player or a test calls Raise or touches a scene object (FingerGestures.Touch).
using System.Linq;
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

/// <summary>
/// The finger on the screen: a touch on a scene object by its path, for the player and tests. Each active tap
/// recognizer casts through its raycaster's camera (or the main camera) at the object's screen position; the ray hits
/// the object, at its position or at a given point on it, unless the raycaster ignores the object's layer. A touch
/// goes down, taps and lifts as a finger would: finger down, the single-tap recognizers, finger up; after the last of
/// several quick taps, the recognizers that need that many taps.
/// </summary>
public static class FingerGestures
{
    /// <summary>Touches the active scene object at path (UICamera.Find's path, "name#n" included) at its position, or
    /// at point; false when none is there or its collider is off.</summary>
    public static bool Touch(string path, int taps = 1, Vector3? point = null)
    {
        GameObject go = UICamera.Find(path);
        return go != null && Touch(go, point ?? go.transform.position, taps);
    }

    /// <summary>Touches the object; a finger cannot touch it when its collider is off (UICamera.Touchable): nothing happens and it gives false.</summary>
    public static bool Touch(GameObject go, Vector3 point, int taps = 1)
    {
        if (!UICamera.Touchable(go)) return false;
        for (int i = 1; i <= taps; i++)
        {
            foreach (FingerDownDetector d in Active<FingerDownDetector>())
                d.Raise(new FingerDownEvent { Selection = Hit(d.Raycaster, go) });
            foreach (TapRecognizer r in Active<TapRecognizer>())
                if (r.RequiredTaps <= 1) r.Raise(TapOn(r.Raycaster, go, point));
            foreach (FingerUpDetector d in Active<FingerUpDetector>())
                d.Raise(new FingerUpEvent { Selection = Hit(d.Raycaster, go) });
        }
        if (taps > 1)
            foreach (TapRecognizer r in Active<TapRecognizer>())
                if (r.RequiredTaps == taps) r.Raise(TapOn(r.Raycaster, go, point));
        return true;
    }

    static T[] Active<T>() where T : Behaviour
    {
        return Object.FindObjectsOfType(typeof(T)).Cast<T>().Where(b => b.isActiveAndEnabled).ToArray();
    }

    /// <summary>The object the raycaster's ray meets: the touched one, unless its layer is ignored.</summary>
    static GameObject Hit(ScreenRaycaster raycaster, GameObject go)
    {
        return raycaster == null || (raycaster.IgnoreLayerMask & (1 << go.layer)) == 0 ? go : null;
    }

    static TapGesture TapOn(ScreenRaycaster raycaster, GameObject go, Vector3 point)
    {
        Camera camera = raycaster != null && raycaster.Cameras != null && raycaster.Cameras.Length > 0 && raycaster.Cameras[0] != null ? raycaster.Cameras[0] : Camera.main;
        Vector3 screen = camera != null ? camera.WorldToScreenPoint(point) : Vector3.zero;
        GameObject hit = Hit(raycaster, go);
        var gesture = new TapGesture { State = GestureRecognitionState.Ended, Position = new Vector2(screen.x, screen.y), Selection = hit };
        gesture.StartPosition = gesture.Position;
        gesture.StartSelection = hit;
        if (hit != null) gesture.Raycast = new ScreenRaycastData { Hit3D = new RaycastHit { point = point } };
        return gesture;
    }
}
