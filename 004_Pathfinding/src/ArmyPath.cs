using UnityEngine;
using Pathfinding;

/// <summary>
/// Moves an army toward its target point at its speed. The way is a straight line over the
/// ground; a new target is taken up on the next frame (SeekIsDone is false until then). While the
/// army stands, its NavmeshCut keeps others from walking through it.
/// </summary>
public class ArmyPath : MonoBehaviour
{
    public float speed = 3f;
    public bool canMove = false;
    public float endReachedDistance = 0.2f;
    public NavmeshCut cut;
    public CharacterController controller;
    public Vector3 kCurrentVelocity = Vector3.zero;

    // A target closer than this to the current one does not restart the search.
    private const float SAME_TARGET_DISTANCE = 0.01f;

    private Vector3 m_Target;
    private bool m_HasTarget;
    private bool m_IsSearching;
    private bool m_TargetReached;

    public bool TargetReached
    {
        get { return m_TargetReached; }
    }

    protected virtual void Awake()
    {
        cut = GetComponent<NavmeshCut>();
        if (cut == null)
        {
            cut = gameObject.AddComponent<NavmeshCut>();
        }
        controller = GetComponent<CharacterController>();
        if (controller == null && UseController())
        {
            controller = gameObject.AddComponent<CharacterController>();
        }
    }

    public void SetTarget(Vector3 target)
    {
        if (m_HasTarget && (target - m_Target).sqrMagnitude < SAME_TARGET_DISTANCE * SAME_TARGET_DISTANCE)
        {
            return;
        }
        m_Target = target;
        m_HasTarget = true;
        m_IsSearching = true;
        m_TargetReached = false;
    }

    public bool SeekIsDone()
    {
        return !m_IsSearching;
    }

    public void ResetPath()
    {
        m_HasTarget = false;
        m_IsSearching = false;
        m_TargetReached = false;
        kCurrentVelocity = Vector3.zero;
    }

    /// <summary>
    /// Back on the field (revived or reused): movement parts on, no path.
    /// </summary>
    public void ToInit()
    {
        enabled = true;
        if (controller != null)
        {
            controller.enabled = true;
        }
        if (cut != null)
        {
            cut.enabled = true;
        }
        ResetPath();
    }

    /// <summary>
    /// Off the field (dead or disappeared): it neither moves nor blocks.
    /// </summary>
    public void ToUninit()
    {
        ResetPath();
        canMove = false;
        if (controller != null)
        {
            controller.enabled = false;
        }
        if (cut != null)
        {
            cut.enabled = false;
        }
    }

    protected virtual bool UseController()
    {
        return true;
    }

    protected virtual void Update()
    {
        m_IsSearching = false;
        if (!canMove || !m_HasTarget)
        {
            kCurrentVelocity = Vector3.zero;
            return;
        }

        Vector3 offset = m_Target - transform.position;
        offset.y = 0f;
        float distance = offset.magnitude;
        if (distance <= endReachedDistance)
        {
            m_TargetReached = true;
            kCurrentVelocity = Vector3.zero;
            return;
        }

        m_TargetReached = false;
        Vector3 dir = offset / distance;
        kCurrentVelocity = dir * speed;
        Move(dir * Mathf.Min(speed * Time.deltaTime, distance));
        transform.forward = dir;
    }

    private void Move(Vector3 delta)
    {
        if (controller != null && controller.enabled)
        {
            controller.Move(delta);
        }
        else
        {
            transform.position += delta;
        }
    }
}
