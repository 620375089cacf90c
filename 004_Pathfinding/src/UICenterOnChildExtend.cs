using UnityEngine;

/// <summary>
/// UICenterOnChild that can also centre while hidden: a spring needs frames to run, so when the
/// view is not active the content is moved to the target at once.
/// </summary>
public class UICenterOnChildExtend : UICenterOnChild
{
    public override void CenterOn(Transform target)
    {
        if (target == null)
        {
            return;
        }
        if (gameObject.activeInHierarchy)
        {
            base.CenterOn(target);
            return;
        }

        UIScrollView sv = GetComponentInParent<UIScrollView>();
        if (sv == null || sv.panel == null)
        {
            return;
        }
        UIPanel panel = sv.panel;
        Vector4 clip = panel.finalClipRegion;
        Vector3 targetPos = panel.transform.InverseTransformPoint(target.position);
        Vector3 offset = new Vector3(clip.x - targetPos.x, clip.y - targetPos.y, 0f);
        if (!sv.canMoveHorizontally)
        {
            offset.x = 0f;
        }
        if (!sv.canMoveVertically)
        {
            offset.y = 0f;
        }
        SpringPanel spring = panel.GetComponent<SpringPanel>();
        if (spring != null)
        {
            spring.enabled = false;
        }
        sv.currentMomentum = Vector3.zero;
        sv.MoveRelative(offset);
        if (onCenter != null)
        {
            onCenter(target.gameObject);
        }
    }
}
