// Stand-in of the Unity engine: navigation with no baked mesh; every point is walkable and agents move straight to their destination.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Every point counts as walkable, and each path is just two corners, the start and the target,
    /// unlike Unity, which samples a baked NavMesh. Agents go straight to their destination.
    /// </summary>
    public enum NavMeshPathStatus { PathComplete, PathPartial, PathInvalid }

    public sealed class NavMeshPath
    {
        public Vector3[] corners { get; internal set; } = new Vector3[0];
        public NavMeshPathStatus status { get; internal set; } = NavMeshPathStatus.PathInvalid;
    }

    public struct NavMeshHit
    {
        public Vector3 position { get; set; }
    }

    public static class NavMesh
    {
        /// <summary>The whole world is walkable: the nearest point is the point itself.</summary>
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = sourcePosition };
            return true;
        }

        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
        {
            path.corners = new[] { sourcePosition, targetPosition };
            path.status = NavMeshPathStatus.PathComplete;
            return true;
        }
    }

    /// <summary>Moves in a straight line to its destination at its speed, once per frame (driven by the frame loop).</summary>
    public sealed class NavMeshAgent : Behaviour
    {
        static readonly List<NavMeshAgent> s_Agents = new List<NavMeshAgent>();

        Vector3 m_Destination;
        bool m_HasPath, m_Stopped;

        public NavMeshAgent() { s_Agents.Add(this); }

        public float speed { get; set; } = 3.5f;
        public float angularSpeed { get; set; } = 120f;
        public float acceleration { get; set; } = 8f;
        public float radius { get; set; } = 0.5f;
        public int walkableMask { get; set; } = -1;
        public NavMeshPath path { get; set; } = new NavMeshPath();

        public Vector3 destination { get { return m_HasPath ? m_Destination : transform.position; } set { SetDestination(value); } }

        public float remainingDistance { get { return m_HasPath ? Vector3.Distance(transform.position, m_Destination) : 0f; } }

        public bool SetDestination(Vector3 target)
        {
            m_Destination = target;
            m_HasPath = true;
            m_Stopped = false;
            CalculatePath(target, path);
            return true;
        }

        public bool CalculatePath(Vector3 targetPosition, NavMeshPath p)
        {
            return NavMesh.CalculatePath(transform.position, targetPosition, walkableMask, p);
        }

        public void Stop(bool stopUpdates) { m_Stopped = true; }

        public bool Warp(Vector3 newPosition)
        {
            transform.position = newPosition;
            m_HasPath = false;
            path = new NavMeshPath();
            return true;
        }

        internal static void MoveAll(float dt)
        {
            s_Agents.RemoveAll(a => !a);
            foreach (NavMeshAgent a in s_Agents.ToArray())
                if (a.enabled && a.gameObject.m_InScene && a.gameObject.activeInHierarchy) a.Move(dt);
        }

        void Move(float dt)
        {
            if (!m_HasPath || m_Stopped) return;
            Vector3 pos = transform.position;
            Vector3 to = m_Destination - pos;
            float dist = to.magnitude;
            if (dist <= 1e-4f) return;
            Vector3 dir = to / dist;
            // The agent moves at full speed from its first frame and ignores acceleration, unlike
            // Unity, whose agents speed up and slow down.
            transform.position = pos + dir * Mathf.Min(speed * dt, dist);
            var flat = new Vector3(dir.x, 0f, dir.z);
            if (flat.sqrMagnitude > 1e-8f)
                transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(flat), angularSpeed * dt);
        }
    }
}
