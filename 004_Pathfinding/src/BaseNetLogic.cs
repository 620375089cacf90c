/*
 * Base for network logic: Load calls OnLoad once per load cycle, and Unload resets that guard and
 * removes this object's handlers from the dispatcher.
 */
using System.Net.Sockets; 
using ProtoBuf; 

/// <summary>
/// 协议逻辑基础类
/// </summary>
public class BaseNetLogic
{
    protected bool m_IsInit = false;

    public void Load()
    {
        if (!m_IsInit)
        {
            Debuger.Log("NetLogic: load net logic@ " + this);
            m_IsInit = true;
            OnLoad();
        }
    }

    public void Unload()
    {
        m_IsInit = false;
        NetMessageDispatcher.Instance.UnRegisterMsgHandler(this);
    }

    protected virtual void OnLoad()
    {

    }

    /// <summary>
    /// 更新
    /// </summary>
    public virtual void Update()
    {
    }

    /// <summary>
    /// Resets the guard only, leaving dispatcher handlers registered.
    /// </summary>
    public virtual void OnUnload()
    {
        this.m_IsInit = false;
    }
}
