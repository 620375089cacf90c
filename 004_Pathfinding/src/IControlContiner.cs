/*
 * Base for UI containers: it holds the root GameObject, its cached Transform and an enabled flag,
 * and leaves setup, showing and hiding to subclasses. Destroy clears timers and logic-event
 * listeners registered for this object before the OnDestroy hook runs. Helpers look up children
 * under the root and clone template objects in place, wrapping each clone in a new IGroup.
 */
using System;
using UnityEngine;

/// <summary>
/// UI主要控制容器基类
/// </summary>
public abstract class IControlContiner
{
	protected GameObject m_UIGameObj;           //当前UI容器
	protected Transform m_CachedTrans;
	protected bool m_Enabled = false;           //是否活跃

	#region public properties
	public bool Enabled
	{
		get { return m_Enabled; }
	}
	#endregion

	#region public methods
	public abstract void InitContainer(GameObject prefab);
	#endregion

	#region protected methods
	/// <summary>
	/// 初始化
	/// </summary>
	protected abstract void Init();
	public abstract void Show();
	public abstract void Hide();

	protected static UnityEngine.Object Instantiate(UnityEngine.Object original)
	{
		return UnityEngine.Object.Instantiate(original);
	}

	public virtual void Destroy()
	{
		// Disables first, then removes timers and listeners registered against this instance, and
		// only then calls OnDestroy.
		m_Enabled = false;
		TimerManager.Instance.DestroyByTarget(this);
		LogicEventDispatcher.Instance.RemoveListener(this);
		OnDestroy();
	}

	protected virtual void OnShow()
	{
	}
	protected virtual void OnHide()
	{
	}
	protected virtual void OnDestroy()
	{
	}

    protected void AddLogicEventListener(LogicEventType eventType)
    {
        // Registers OnReceiveLogicEvent, which subclasses override to handle the event.
        LogicEventDispatcher.Instance.AddListener(eventType, OnReceiveLogicEvent);
    }

    protected void RemoveLogicEventListener(LogicEventType eventType)
    {
        LogicEventDispatcher.Instance.RemoveListener(eventType, OnReceiveLogicEvent);
    }

    #region 事件分发相关
    public virtual void OnReceiveLogicEvent(EventPackage package)
	{
	}
	#endregion

	#region //子节点
	/// <summary>
	/// The typed lookup starts from the cached Transform, and the untyped ones start from the root
	/// object.
	/// </summary>
	protected T GetChild<T>(string childPath) where T : MonoBehaviour
	{
		return UIHelper.GetChild<T>(m_CachedTrans, childPath);
	}

	protected GameObject GetChild(string childPath)
	{
		return UIHelper.GetChild(m_UIGameObj, childPath);
	}

	public GameObject GetChildByPath(string childPath)
	{
		return UIHelper.GetChild(m_UIGameObj, childPath);
	}

    #endregion
	
	#endregion

	#region 查重表赋值
	/// <summary>
	/// clone物体
	/// </summary>
	/// <param name="template">模板物体</param>
	/// <returns></returns>
	protected GameObject CloneTemplate(GameObject template)
	{
		if (template == null)
		{
			return null;
		}

		GameObject clone = GameObject.Instantiate(template) as GameObject;
		// The clone sits under the template's parent with the template's local position and scale,
		// so it appears where the template is.
		clone.transform.parent = template.transform.parent;
		clone.transform.localPosition = template.transform.localPosition;
		clone.transform.localScale = template.transform.localScale;

		return clone;
	}

	/// <summary>
	/// 克隆模板
	/// </summary>
	/// <typeparam name="T"></typeparam>
	/// <param name="template">模板物体</param>
	/// <returns></returns>
	protected T CloneGroup<T>(GameObject template) where T : IGroup
	{
		GameObject clone = CloneTemplate(template);
		if (clone == null)
		{
			return null;
		}

		// The group type needs a public parameterless constructor; InitContainer leads to Init().
		T group = Activator.CreateInstance(typeof(T)) as T;
		group.InitContainer(clone);

		return group;
	}

	protected T CloneGroup<T>(IControlContiner ownerContainer, GameObject template) where T : IGroup
	{
		GameObject clone = CloneTemplate(template);
		if (clone == null)
		{
			return null;
		}

		T group = Activator.CreateInstance(typeof(T)) as T;
		// InitGroup leads to Init(ownerContainer) instead of Init(), so the group receives its
		// owner.
		group.InitGroup(ownerContainer, clone);

		return group;
	}
	#endregion
}
