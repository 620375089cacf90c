/*
 * Links a character's GameObject to a small idle/run state machine. The constructor caches the
 * transform, Animation and NavMeshAgent, Update passes each frame's delta to the machine, and the
 * states call back into the Enter, Exit and CheckEnd hooks here. The public isEndIdle and isEndRun
 * flags are the shared signals, and subclasses override the hooks to add timers, waypoints or
 * callbacks.
 */
using UnityEngine;

public class CityFSMControl
{
    protected CityFSMMachine m_kMachine = new CityFSMMachine();
       

    protected GameObject roleObj;
    protected Transform m_RoleTrans;
    protected Animation roleAni;
    protected NavMeshAgent nmAgent;
   
    public bool isEndIdle = false;
    public bool isEndRun = false;

    protected SceneUnitType m_UnitType;
       
    public CityFSMControl(GameObject obj,SceneUnitType unitType)
    {
        roleObj = obj;
        m_UnitType = unitType;
        m_RoleTrans = obj.transform;
        roleAni = roleObj.GetComponent<Animation>();
        nmAgent = roleObj.GetComponent<NavMeshAgent>();
    }
    public virtual void PlayAnimation(string aniName)
    {
        if (roleAni == null)
            return;
        // An unknown clip name leaves the current animation playing; a known clip is assigned,
        // then cross-faded in over 0.1 seconds.
        AnimationClip clip =  roleAni.GetClip(aniName);
        if (clip)
        {
            roleAni.clip = clip;
            roleAni.CrossFade(aniName,0.1f);
        }
    }

    public virtual bool IsPlayingAnimation(string name)
    {
        if (roleAni == null)
            return false;
        return roleAni.IsPlaying(name);
    }

    public virtual void Update(float fDelta)
    {
        m_kMachine.UpdateMachine(fDelta);
    }

    public virtual void SetMoveTarget(Vector3 position)
    {
        if(nmAgent == null)
        {
            return;
        }
        // Targets closer than 0.5 units are ignored, and isEndIdle is not raised, so no run
        // starts.
        if (Vector3.Distance(position, m_RoleTrans.position) < 0.5f)
        {
            return;
        }
        isEndIdle = true;
        nmAgent.SetDestination(position);
    }

    public virtual void EnterIdle()
    {
        PlayAnimation("stand");
    }

    public virtual void ExitIdle()
    {
    }

    public virtual void EnterRun()
    {
        PlayAnimation("run");
        if (m_UnitType == SceneUnitType.MainPlayer)
        {
            AudioManager.Instance.Play3DSound("Sound_Player_Run", m_RoleTrans, 1.0f, true);
        }
        else
        {
            AudioManager.Instance.Play3DSound("Sound_Player_Run", m_RoleTrans, 0.8f, true);
        }
    }

    public virtual void ExitRun()
    {
        if (nmAgent != null)
        {
            // Stopping here halts the agent on every switch to idle, whether the target was
            // reached or the run was forced to end.
            nmAgent.Stop(true);
        }
        AudioManager.Instance.Stop3DSound("Sound_Player_Run", m_RoleTrans);
    }

    public virtual void EnterWait()
    {
    }

    public virtual void ExitWait()
    {
    }
    
    public virtual bool CheckEndIdle()
    {
        return isEndIdle;
    }

    public virtual bool CheckEndRun()
    {
        return isEndRun;
    }
}
