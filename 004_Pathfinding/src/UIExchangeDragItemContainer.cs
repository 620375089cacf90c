using UnityEngine;

/// <summary>
/// Holds UIExchangeDragItems (e.g. the heads of a lineup). When one is dropped, the container
/// reports it with the item it was dropped on (null when none is near), and the owner swaps the
/// data and redraws.
/// </summary>
public class UIExchangeDragItemContainer : MonoBehaviour
{
    public delegate void ExchangeDelegate(GameObject source, GameObject target);

    // An item is dropped on another when it is let go within this distance of it.
    public float exchangeDistance = 60f;

    private ExchangeDelegate mOnExchange;

    public void SetDelegate(ExchangeDelegate onExchange)
    {
        mOnExchange = onExchange;
    }

    public void OnItemDrop(UIExchangeDragItem source)
    {
        GameObject target = null;
        float bestDistance = exchangeDistance;
        UIExchangeDragItem[] items = GetComponentsInChildren<UIExchangeDragItem>();
        Vector3 dropPos = transform.InverseTransformPoint(source.transform.position);
        for (int i = 0; i < items.Length; i++)
        {
            if (items[i] == source)
            {
                continue;
            }
            float distance = Vector3.Distance(dropPos, transform.InverseTransformPoint(items[i].HomePosition));
            if (distance <= bestDistance)
            {
                bestDistance = distance;
                target = items[i].gameObject;
            }
        }
        if (mOnExchange != null)
        {
            mOnExchange(source.gameObject, target);
        }
    }
}
