/*
 * Serializable data for named motions, each holding a list of timed events. A MotionEvent keeps a
 * start frame, an event type, a drawing position and string arguments. Its property setters keep
 * these in step: DrawPos follows the frame, and Name and Args are reset to the defaults for the
 * type. Writing the private fields directly, as Unity's serializer does, leaves the derived values
 * as they were saved.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class MotionInfo
{
    public string Name;
    public string Note = string.Empty;
    public bool IsShow = true;
    public List<MotionEvent> EventList;
    public MotionInfo()
    {
        Name = "0New";
        EventList = new List<MotionEvent>();
    }
}

[Serializable]
public class MotionEvent
{
    public string Name = null;
    [SerializeField]
    private int m_StartFrame;
    [SerializeField]
    private MotionEventType m_EventType = MotionEventType.PlayAnimation;
    public Vector2 DrawPos;
    public string[] Args = null;

    public MotionEvent()
    {
        Name = GetEventName(m_EventType);
        // m_StartFrame is already 0, so this setter changes nothing; DrawPos is set on the next
        // line instead.
        StartFrame = 0;
        DrawPos = GetDrawStartPos(StartFrame);
        InitParams();
    }

    public int StartFrame
    {
        get {return m_StartFrame; }
        set
        {
            if(m_StartFrame != value)
            {
                m_StartFrame = value;
                DrawPos = GetDrawStartPos(m_StartFrame);
            }
        }
    }

    public MotionEventType EventType
    {
        get { return m_EventType; }
        set
        {
            // Only a real change of type resets Name and Args, so arguments edited for the old
            // type are discarded when the type changes.
            if(m_EventType != value)
            {
                m_EventType = value;
                Name = GetEventName(m_EventType);
                InitParams();
            }
        }
    }

    private Vector2 GetDrawStartPos(int frame)
    {
        Vector2 pos = Vector2.zero;

        // Each frame moves the position 15 units further right, starting at 38; frame 4 gives (98,
        // 17).
        pos.x = 38 + frame*15;
        pos.y = 17;

        return pos;
    }

    private string GetEventName(MotionEventType eventType)
    {
        // Any type not listed below keeps the name Event.
        string result = "Event";

        switch(eventType)
        {
            case MotionEventType.PlayAnimation:
                result = "播放动画";
                break;
            case MotionEventType.CreateEffect:
                result = "创建特效";
                break;
            case MotionEventType.DestroyEffect:
                result = "删除特效";
                break;
            case MotionEventType.PlayAudio:
                result = "播放音效";
                break;
            case MotionEventType.CameraShake:
                result = "震屏";
                break;
            case MotionEventType.FunctionPoint:
                result = "作用时间点";
                break;
            case MotionEventType.CloseMotion:
                result = "关闭动作";
                break;
        }

        return result;
    }

    private void InitParams()
    {
        // Any type not listed below leaves Args as it was.
        switch(m_EventType)
        {
            case MotionEventType.PlayAnimation:
                Args = new string[] { "stand", "1" };
                break;
            case MotionEventType.CreateEffect:
                Args = new string[] { "0", string.Empty };
                break;
            case MotionEventType.DestroyEffect:
                Args = new string[] { "0"};
                break;
            case MotionEventType.PlayAudio:
                Args = new string[] { string.Empty};
                break;
            case MotionEventType.CameraShake:
                Args = new string[] { "1", "0.2", "1"};
                break;
            case MotionEventType.FunctionPoint:
                Args = new string[] { "none", "1"};
                break;
            case MotionEventType.CloseMotion:
                Args = new string[] { "0"};
                break;
        }
    }
}
