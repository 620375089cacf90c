/*
 * Runs named motions, which are timed lists of events read either from a MotionDesc in DataManager
 * or from a MotionInfo. Play turns each event into a TimerManager timer keyed by the motion's uid
 * plus the event index. When a timer fires, one of the On...Event handlers plays an animation,
 * spawns or hides an effect, plays 3D sound, shakes the battle camera, calls MotionFunction, or
 * closes the motion through MotionFinish. SetMotionScale, Paused, Resume and StopMotion act on
 * m_CurMotion by rebuilding those same keys, so they only reach the motion last started by Play.
 * Spawned effects are tracked both in m_UsedEffectList for the whole component and in each
 * Motion's effectList.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class MotionControl : MonoBehaviour
{
    /// <summary>
    /// Event start frames are authored at 30 per second, so frame 45 starts 1.5 s after Play.
    /// </summary>
    private const float SAMPLE_FPS = 30.0f;

    /// <summary>
    /// Transform that effects and sounds are placed on; it is this object's own until SetControlObj
    /// switches it.
    /// </summary>
    private Transform m_Transform = null;
    private Animation m_Animation = null;
    private Motion m_CurMotion = null;
    private string m_curAnimation;
    /// <summary>
    /// Every effect this component has spawned and not yet hidden, across all motions; hiding looks
    /// effects up here by name or by reference.
    /// </summary>
    private List<GameObject> m_UsedEffectList = new List<GameObject>();
    private string Prefix = string.Empty;
	private float m_AnimSpeed = 1.0f;

    public MotionFunctionDelegate MotionFunction = null;
    public MotionFinishDelegage MotionFinish = null;

    /// <summary>
    /// 初始化
    /// </summary>
    private void Awake()
    {
        m_Transform = transform;
        this.m_Animation = GetComponent<Animation>();
        // Makes uids unique per component instance; Play appends the motion's hash code and then
        // the event index.
        Prefix = gameObject.GetInstanceID() + "motion";
    }

    /// <summary>
    /// 设置控制对象
    /// 可控制自身或者 目标模型
    ///
    /// 美术使用时,特效位置默认为模型位置,如果需要变更,则暂时只能修改代码处理
    /// </summary>
    /// <param name="obj">控制对象</param>
    public void SetControlObj(GameObject obj)
    {
        if (obj == null)
        {
            Debuger.LogWarning("MotionControl object is null...");
            return;
        }
        m_Transform = obj.transform;

        //保存之前的wrapmode
        UnityEngine.WrapMode wm = WrapMode.Default;
        // Keeps the wrap mode of the clip last played on the old Animation, so the new model
        // replays it the same way.
        if (this.m_Animation != null && null != m_Animation.GetClip(m_curAnimation))
        {
            wm = m_Animation[m_curAnimation].wrapMode;
            this.m_Animation.Stop();
        }

        this.m_Animation = obj.GetComponent<Animation>();
        // Replays that clip on the new model's Animation; PlayAnimation does nothing if that
        // Animation lacks a clip of that name.
        if (!string.Empty.Equals(m_curAnimation))
        {
            PlayAnimation(m_curAnimation, wm);
        }

        if (null != m_Animation)
        {
            foreach (AnimationState item in m_Animation)
            {
                // Puts any state named "special" on layer 3, so it takes priority over clips on
                // lower layers.
                if (item.name == "special")
                {
                    item.layer = 3;
                }
            }
        }
    }

    /// <summary>
    /// 取得比例,用于本地模拟
    /// 
    /// 用户攻击/被攻击位置修正
    /// </summary>
    /// <returns></returns>
    public Vector3 GetScale()
    {
        return m_Transform.localScale;
    }

    /// <summary>
    /// 暂停
    /// </summary>
    public void Paused()
    {
		// Stores the default clip's current speed, or 1 if there is none, so Resume can restore it
		// after pausing sets it to 0.
		m_AnimSpeed = 1.0f;
		if (m_Animation && m_Animation.clip != null) 
		{
			AnimationState _state = m_Animation[m_Animation.clip.name];
			if(_state != null)
			{
				m_AnimSpeed  = _state.speed;
			}
		}

        SetMotionPasuedState(true);
    }

    /// <summary>
    /// 恢复
    /// </summary>
    public void Resume()
    {
        SetMotionPasuedState(false);
    }

    /// <summary>
    /// 设置播放速度
    /// </summary>
    /// <param name="scale"></param>
    public void SetMotionScale(float scale)
    {
        if (m_CurMotion == null)
        {
            return;
        }
        // The motion is looked up again by name, so a motion started from a MotionInfo is reached
        // only if DataManager also has a description with that name.
        MotionDesc desc = DataManager.Instance.MotionDescContainer.GetData(m_CurMotion.motionName);
        if (desc == null)
        {
            return;
        }
        if (desc.m_MotionEventList == null)
        {
            return;
        }

        StringBuilder builder = new StringBuilder();
        // For each event, sets the speed of the clip named by PlayAnimation events and sets the
        // scale of the event's timer.
        for (int i = 0; i < desc.m_MotionEventList.Count; i++)
        {
            // Rebuilds each timer key as uid plus event index, matching the keys Play created,
            // e.g. uid + "0", uid + "1".
            builder.Append(m_CurMotion.uid);
            builder.Append(i);
            if (desc.m_MotionEventList[i].m_EventType == (int)MotionEventType.PlayAnimation)
            {
                ScaleAnimation(desc.m_MotionEventList[i].m_Args, scale);
            }

            TimerManager.Instance.SetScale(builder.ToString(), scale);
            builder.Remove(0, builder.Length);
        }
    }

    /// <summary>
    /// 结束动作
    /// </summary>
    public void StopMotion()
    {
        if (m_CurMotion == null)
        {
            return;
        }
        MotionDesc desc = DataManager.Instance.MotionDescContainer.GetData(m_CurMotion.motionName);
        if (desc == null)
        {
            return;
        }
        if (desc.m_MotionEventList == null)
        {
            return;
        }

        // Removes every timer whose key starts with the motion's uid, i.e. all its pending events,
        // then hides the effects it spawned.
        TimerManager.Instance.ClearTimerWithPrefix(m_CurMotion.uid);
        CloseEffect(m_CurMotion);
    }

    /// <summary>
    /// 设置状态
    /// </summary>
    /// <param name="isPaused"></param>
    private void SetMotionPasuedState(bool isPaused)
    {
        if (m_CurMotion == null)
        {
            return;
        }
        MotionDesc desc = DataManager.Instance.MotionDescContainer.GetData(m_CurMotion.motionName);
        if (desc == null)
        {
            return;
        }
        if (desc.m_MotionEventList == null)
        {
            return;
        }

        StringBuilder builder = new StringBuilder();
        for (int i = 0; i < desc.m_MotionEventList.Count; i++)
        {
            builder.Append(m_CurMotion.uid);
            builder.Append(i);
            TimerManager.Instance.Paused(builder.ToString(), isPaused);
            builder.Remove(0, builder.Length);
        }

        //动画暂停
        if (m_Animation && m_Animation.clip != null)
        {
            AnimationState _state = m_Animation[m_Animation.clip.name];
            if (_state != null)
            {
                // Only the state of the Animation's default clip is frozen or restored; the timers
                // are paused by key above.
                _state.speed = isPaused ? 0.0f : m_AnimSpeed;
            }
        }
    }

    /// <summary>
    /// 播放动作
    /// </summary>
    /// <param name="motionName">动作名称</param>
    public void Play(string motionName)
    {
        Play(motionName, 1.0f);
    }
    public void Play(string motionName, float scale)
    {
        MotionDesc desc = DataManager.Instance.MotionDescContainer.GetData(motionName);

        if (desc == null)
        {
            return;
        }
        if (desc.m_MotionEventList == null)
        {
            return;
        }
        // Each call makes a new Motion, so its hash code, and thus its uid, differ from earlier
        // runs of the same motion name.
        Motion motion = new Motion();
        motion.motionName = motionName;
        StringBuilder builder = new StringBuilder();

        float time;
        for (int i = 0; i < desc.m_MotionEventList.Count; i++)
        {
            builder.Append(Prefix);
            builder.Append(motion.GetHashCode());
            // The uid gets the same value on every pass; the index appended next turns it into
            // this event's timer key, e.g. uid + "3" for the fourth event.
            motion.uid = builder.ToString();
            builder.Append(i);
            if (desc.m_MotionEventList[i].m_EventType == (int)MotionEventType.PlayAnimation)
            {
                // Sets the clip speed now, before the event fires, so the clip plays at this
                // scale.
                ScaleAnimation(desc.m_MotionEventList[i].m_Args, scale);
            }

            // Example: m_StartFrame 45 gives 45 / 30 = 1.5 s.
            time = (float)(desc.m_MotionEventList[i].m_StartFrame / SAMPLE_FPS);
            Play(motion, builder.ToString(), scale,
                (MotionEventType)desc.m_MotionEventList[i].m_EventType,
                    time, desc.m_MotionEventList[i].m_Args);
            builder.Remove(0, builder.Length);
        }
        // Replaces the current motion; nothing here clears the earlier motion's timers or effects.
        m_CurMotion = motion;
    }
    public void Play(MotionInfo motionInfo)
    {
        Play(motionInfo, 1.0f);
    }
    public void Play(MotionInfo motionInfo, float scale)
    {
        if (motionInfo == null)
        {
            return;
        }
        if (motionInfo.EventList == null)
        {
            return;
        }
        Motion motion = new Motion();
        motion.motionName = motionInfo.Name;
        StringBuilder builder = new StringBuilder();

        float time;
        for (int i = 0; i < motionInfo.EventList.Count; i++)
        {
            builder.Append(Prefix);
            // Here the hash comes from the new motion, so each run of the same MotionInfo gets
            // its own keys.
            builder.Append(motion.GetHashCode());
            motion.uid = builder.ToString();
            builder.Append(i);
            if (motionInfo.EventList[i].EventType == MotionEventType.PlayAnimation)
            {
                // Event args arrive as a string array and are joined by XmlHelper into the
                // single-string form the handlers parse.
                ScaleAnimation(XmlHelper.StrArray2Str(motionInfo.EventList[i].Args), scale);
            }

            time = motionInfo.EventList[i].StartFrame / SAMPLE_FPS;
            Play(motion, builder.ToString(), scale,
                motionInfo.EventList[i].EventType,
                    time, XmlHelper.StrArray2Str(motionInfo.EventList[i].Args));
            builder.Remove(0, builder.Length);
        }
        m_CurMotion = motion;
    }

    /// <summary>
    /// 执行动作
    /// </summary>
    /// <param name="motion">动作</param>
    /// <param name="timeKey">事件的计时器键</param>
    /// <param name="scale">播放速度</param>
    /// <param name="eventType">事件类型</param>
    /// <param name="time">事件开始时间</param>
    /// <param name="args">事件所带参数</param>
    private void Play(Motion motion, string timeKey, float scale, MotionEventType eventType, float time, string args)
    {
        TimerManager.Timer tmpTimer = null;

        // Each handler reads the motion from args[0] and the event's argument string from args[1];
        // an event type not listed here gets no timer.
        if (eventType == MotionEventType.PlayAnimation)
        {
            tmpTimer = TimerManager.Instance.AddTimer(timeKey, time, OnPlayAnimationEvent, motion, args);
        }
        else if (eventType == MotionEventType.CreateEffect)
        {
            tmpTimer = TimerManager.Instance.AddTimer(timeKey, time, OnCreateEffectEvent, motion, args);
        }
        else if (eventType == MotionEventType.DestroyEffect)
        {
            tmpTimer = TimerManager.Instance.AddTimer(timeKey, time, OnDestroyEffectEvent, motion, args);
        }
        else if (eventType == MotionEventType.PlayAudio)
        {
            tmpTimer = TimerManager.Instance.AddTimer(timeKey, time, OnPlayAuidoEvent, motion, args);
        }
        else if (eventType == MotionEventType.CameraShake)
        {
            tmpTimer = TimerManager.Instance.AddTimer(timeKey, time, OnShakeCameraEvent, motion, args);
        }
        else if (eventType == MotionEventType.FunctionPoint)
        {
            tmpTimer = TimerManager.Instance.AddTimer(timeKey, time, OnFunctionPointEvent, motion, args);
        }
        else if (eventType == MotionEventType.CloseMotion)
        {
            tmpTimer = TimerManager.Instance.AddTimer(timeKey, time, OnCloseMotionEvent, motion, args);
        }


        if (tmpTimer != null)
        {
            // The timer's scale is set to the same value the animations received.
            tmpTimer.SetScale(scale);
        }
    }

    #region 播放动画事件

    private void OnPlayAnimationEvent(params object[] args)
    {
        if (args != null)
        {
            if (args.Length > 0)
            {
                // Field 0 of the argument string is the clip name and field 1 the wrap mode as an
                // integer.
                string objStr = args[1].ToString();
                PlayAnimation(XmlHelper.GetStrValue(objStr, 0), (WrapMode)XmlHelper.GetIntValue(objStr, 1));
            }
        }
    }

    public void PlayAnimation(string animName, WrapMode mode)
    {
        if (m_Animation == null)
        {
            return;
        }
        AnimationClip clip = m_Animation.GetClip(animName);
        if (null != clip)
        {
            // Remembered only when the clip exists, so SetControlObj can replay it on another
            // model.
            m_curAnimation = animName;
            m_Animation[animName].wrapMode = mode;
            // Cross-fades over 0.1 s starting immediately, rather than after the current clip
            // ends.
            m_Animation.CrossFadeQueued(animName, 0.1f, QueueMode.PlayNow);
        }
    }

    public void StopAnimation(string animName)
    {
        if (m_Animation == null)
        {
            return;
        }
        m_Animation.Stop(animName);
    }


    #endregion

    #region 创建特效事件

    private void OnCreateEffectEvent(params object[] args)
    {
        if (args != null)
        {
            if (args.Length > 1)
            {
                Motion motion = args[0] as Motion;
                string objStr = args[1].ToString();
                // Field 0 names the effect and field 1 the attach point.
                CreateEffect(motion, XmlHelper.GetStrValue(objStr, 0), XmlHelper.GetStrValue(objStr, 1));
            }
        }
    }

    public void CreateEffect(Motion motion, string effectName, string effectDot)
    {
        GameObject effect = GetEffect(effectName);

        if (effect != null)
        {
            if (!motion.effectList.Contains(effect))
            {
                motion.effectList.Add(effect);
            }

            // No attach point: copies the controlled object's world position and rotation without
            // parenting, so the effect stays where it spawned.
            if (string.IsNullOrEmpty(effectDot))
            {
                effect.transform.position = m_Transform.position;
                effect.transform.rotation = m_Transform.rotation;
            }
            else
            {
                // With an attach point: parents the effect to that transform and resets its local
                // position, rotation and scale, so it follows that point.
                Transform trans = EffectDot.GetDotTrans(m_Transform.gameObject, effectDot);
                effect.transform.parent = trans;
                effect.transform.localPosition = Vector3.zero;

                effect.transform.localRotation = Quaternion.identity;
                effect.transform.localScale = Vector3.one;
            }

            NsEffectManager.RunReplayEffect(effect, true);
        }
    }


    #endregion

    #region 销毁特效事件
    private void OnDestroyEffectEvent(params object[] args)
    {
        if (args != null)
        {
            if (args.Length > 1)
            {
                Motion motion = args[0] as Motion;
                string objStr = args[1].ToString();
                DestroyEffect(motion, XmlHelper.GetStrValue(objStr, 0));
            }
        }
    }

    public void DestroyEffect(Motion motion, string effectName)
    {
        // Walks backwards so RemoveAt does not skip entries. It hides every tracked effect with
        // this name, whichever motion spawned it; names match because GetEffect renames each
        // effect.
        for (int i = m_UsedEffectList.Count - 1; i >= 0; i--)
        {
            if (m_UsedEffectList[i] != null)
            {
                if (m_UsedEffectList[i].name == effectName)
                {
                    GameObject effect = m_UsedEffectList[i];
                    m_UsedEffectList.RemoveAt(i);

                    if (motion.effectList.Contains(effect))
                    {
                        motion.effectList.Remove(effect);
                    }
                    EffectManager.Instance.HideEffect(effect.transform);
                }
            }
        }
    }

    /**
        \brief 加载一个effect
        \param effectName effect名称
    */
    private GameObject GetEffect(string effectName)
    {
		GameObject go = null;
        Transform tsf = EffectManager.Instance.GetEffect(effectName);
		if (null != tsf)
			go = tsf.gameObject;
        if (go != null)
        {
            // Renamed to the requested name so DestroyEffect can find it by name later.
            go.name = effectName;

            m_UsedEffectList.Add(go);
        }

        return go;
    }

    #endregion

    #region 音效播放事件

    private void OnPlayAuidoEvent(params object[] args)
    {
        if (args != null)
        {
            if (args.Length > 1)
            {
                string objStr = args[1].ToString();
                PlayAudio(XmlHelper.GetStrValue(objStr, 0));
            }
        }
    }


    public void PlayAudio(string audioName)
    {
        AudioManager.Instance.Play3DSound(audioName, this.m_Transform);
    }

    #endregion

    #region 震屏事件
    private void OnShakeCameraEvent(params object[] args)
    {
        if (args != null)
        {
            if (args.Length > 1)
            {
                string objStr = args[1].ToString();
                ShakeCamera(
                    (CameraShakeType)XmlHelper.GetIntValue(objStr, 0),
                    XmlHelper.GetFloatValue(objStr, 1),
                    XmlHelper.GetFloatValue(objStr, 2));
            }
        }
    }

    public void ShakeCamera(CameraShakeType shakeType, float time, float power)
    {
        Vector3 shakePower = Vector3.zero;

        // Free shakes both axes, Horizontal only x and Vertical only y; e.g. Free with power 2
        // gives (0.4, 1.0, 0). Any other type passes a zero vector.
        if (shakeType == CameraShakeType.Free)
        {
            shakePower = new Vector3(0.2f, 0.5f, 0.0f) * power;
        }
        else if (shakeType == CameraShakeType.Horizontal)
        {
            shakePower = new Vector3(0.2f, 0.0f, 0.0f) * power;
        }
        else if (shakeType == CameraShakeType.Vertical)
        {
            shakePower = new Vector3(0.0f, 0.5f, 0.0f) * power;
        }

        if (FightData.Instance().kBattleCamera != null)
        {
            FightData.Instance().kBattleCamera.Shake(shakePower, time);
        }
    }
    #endregion

    #region 功能触点事件
    private void OnFunctionPointEvent(params object[] args)
    {
        if (args != null)
        {
            if (args.Length > 1)
            {
                string objStr = args[1].ToString();
                // Passes field 0 as a string and field 1 as a float to MotionFunction; nothing
                // happens if no handler is set.
                FuncitonPoint(XmlHelper.GetStrValue(objStr, 0), XmlHelper.GetFloatValue(objStr, 1));
            }
        }
    }

    private void FuncitonPoint(string arg, float factor)
    {
        if (MotionFunction != null)
        {
            MotionFunction(arg, factor);
        }
    }

    #endregion

    #region 结束动作事件

    private void OnCloseMotionEvent(params object[] args)
    {
        if (args != null)
        {
            if (args.Length > 1)
            {
                Motion motion = args[0] as Motion;
                string objStr = args[1].ToString();
                CloseMotion(motion, XmlHelper.GetBoolValue(objStr, 0));
            }
        }
    }

    private void CloseMotion(Motion motion, bool isDestroy)
    {
        // MotionFinish fires on every close event; timers and effects are cleared only when field
        // 0 of the args is true.
        if (MotionFinish != null)
        {
            MotionFinish();
        }
        if (motion != null & isDestroy)
        {
            TimerManager.Instance.ClearTimerWithPrefix(motion.uid);
            CloseEffect(motion);
        }
    }

    #endregion

    #region 清理特效

    private void CloseEffect(Motion motion)
    {
        if (motion == null)
        {
            return;
        }

        for (int i = 0; i < motion.effectList.Count; i++)
        {
            // Goes through DestroyEffect(GameObject), which hides an effect only while it is still
            // in m_UsedEffectList, so effects already hidden by name are not hidden twice.
            DestroyEffect(motion.effectList[i]);
        }

        motion.effectList.Clear();
    }


    private void DestroyEffect(GameObject effect)
    {
        if (effect == null)
        {
            return;
        }

        for (int i = m_UsedEffectList.Count - 1; i >= 0; i--)
        {
            if (m_UsedEffectList[i] == effect)
            {
                m_UsedEffectList.RemoveAt(i);

                EffectManager.Instance.HideEffect(effect.transform);
                break;
            }
        }
    }
    #endregion

    /// <summary>
    /// 缩放动画
    /// </summary>
    /// <param name="arg">动画名称</param>
    /// <param name="scale">缩放比例</param>
    private void ScaleAnimation(string arg, float scale)
    {
        if (!string.IsNullOrEmpty(arg))
        {
            // Field 0 of an event's argument string is the clip name; unknown clip names leave all
            // speeds unchanged.
            SetAnimSpeed(XmlHelper.GetStrValue(arg, 0), scale);
        }
    }
    private void SetAnimSpeed(string animName, float speed)
    {
        if (m_Animation == null)
        {
            return;
        }
        AnimationState state = m_Animation[animName];
        if (state != null)
        {
            state.speed = speed;
        }
    }

    #region 清理一切
    /// <summary>
    /// 清理掉所有的effect
    /// </summary>
    public void CloseAllEffect()
    {
        // Hides every effect spawned here and removes each from the current motion's list; lists
        // of earlier motions keep their entries.
        for (int i = m_UsedEffectList.Count - 1; i >= 0; i--)
        {
            GameObject effect = m_UsedEffectList[i];
            m_UsedEffectList.RemoveAt(i);

            if (m_CurMotion != null && m_CurMotion.effectList.Contains(effect))
            {
                m_CurMotion.effectList.Remove(effect);
            }
            EffectManager.Instance.HideEffect(effect.transform);
        }
    }
    #endregion

    #region 销毁
    private void OnDestroy()
    {
        m_CurMotion = null;
        MotionFunction = null;
        MotionFinish = null;

        // Drops the timers TimerManager holds for this component, then hides every effect still
        // tracked.
        TimerManager.Instance.DestroyByTarget(this);

        for (int i = 0; i < m_UsedEffectList.Count; i++)
        {
            if (m_UsedEffectList[i] != null)
            {
                EffectManager.Instance.HideEffect(m_UsedEffectList[i].transform);
            }
        }
    }
    #endregion


    #region 子类
    /// <summary>
    /// One run of a motion: uid is the prefix of all its timer keys, and effectList holds the
    /// effects its events spawned.
    /// </summary>
    public class Motion
    {
        public string uid;
        public string motionName;
        public List<GameObject> effectList = new List<GameObject>();
    }

    #endregion
}
