using UnityEngine;

/// <summary>
/// Long press on a UI button: after duration seconds held it reports longPress(true), and on
/// release longPress(false). _lastSendState stays true until the next press, so the click that
/// follows a long press can be told apart and ignored.
/// </summary>
public class LongPress : MonoBehaviour
{
    public delegate void LongPressDelegate(bool state);

    public LongPressDelegate longPress;
    public float duration = 0.5f;
    public bool _lastSendState;

    private bool m_IsPressed;
    private float m_PressTime;

    void Start()
    {
        UIEventListener.Get(gameObject).onPress += OnPressed;
    }

    void OnPressed(GameObject go, bool isPressed)
    {
        if (isPressed)
        {
            m_IsPressed = true;
            m_PressTime = 0f;
            _lastSendState = false;
        }
        else
        {
            m_IsPressed = false;
            if (_lastSendState && longPress != null)
            {
                longPress(false);
            }
        }
    }

    void Update()
    {
        if (!m_IsPressed || _lastSendState)
        {
            return;
        }
        m_PressTime += Time.deltaTime;
        if (m_PressTime >= duration)
        {
            _lastSendState = true;
            if (longPress != null)
            {
                longPress(true);
            }
        }
    }

    void OnDisable()
    {
        m_IsPressed = false;
    }
}
