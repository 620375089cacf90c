/*
 * Container for a cloned sub-part of a view: it toggles the root object's active state together
 * with the enabled flag, activating before OnShow and deactivating after OnHide.
 */
using UnityEngine;

public class IGroup : IControlContiner
{
	public IGroup()
		: base()
	{

	}

	public override void InitContainer(GameObject prefab)
	{
		m_UIGameObj = prefab;
		m_CachedTrans = m_UIGameObj.transform;

		Init();
	}

	protected override void Init()
	{
	}

	public override void Show()
	{
		m_Enabled = true;
		m_UIGameObj.SetActive(true);

		OnShow();
	}

	public override void Hide()
	{
		m_Enabled = false;

		OnHide();

		m_UIGameObj.SetActive(false);
	}

	public void InitGroup(IControlContiner ownerContainer, GameObject prefab)
	{
		m_UIGameObj = prefab;
		m_CachedTrans = m_UIGameObj.transform;

		Init(ownerContainer);
	}

	protected virtual void Init(IControlContiner ownerContainer)
	{
	}
}
