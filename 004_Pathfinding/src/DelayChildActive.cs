/*
 * Keeps Child hidden for DelayTime seconds each time this component is enabled, then activates it
 * from Update. Disabling cancels a pending activation, and the component removes itself in Awake
 * when Child is unassigned.
 */
using UnityEngine;

public class DelayChildActive : MonoBehaviour
{
    public GameObject Child;
    public float DelayTime;     //delay time before activating child

    private bool m_IsDelay = false;
    private float m_StartActiveTime;

    // Use this for initialization
    void Awake()
    {
        if (Child == null)
        {
            Destroy( this);
        }
    }

    void OnEnable()
    {
        if (DelayTime > 0 && Child!=null)
        {
            m_IsDelay = true;
            m_StartActiveTime = Time.time;
            Child.SetActive(false);
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (!m_IsDelay)
        {
            return;
        }

        if (Child == null)
        {
            return;
        }

        // Example: with DelayTime 0.5 and an enable at Time.time 10.0, the child appears on the
        // first frame at or after 10.5.
        if (Time.time - m_StartActiveTime >= DelayTime)
        {
            m_IsDelay = false;
            Child.SetActive(true);
        }


    }

    void OnDisable()
    {
        m_IsDelay = false;
    }
}
