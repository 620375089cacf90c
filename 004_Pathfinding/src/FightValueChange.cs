/*
 * Plays a temporary overlay that replaces a fight-value label while the value counts from an old
 * number to a new one. ShowValueChange copies the label's pivot, font and colours onto its own
 * labels, moves the overlay onto the label and hides the label. It then shows the difference,
 * green with an up arrow or red with a down arrow, and starts an animation plus a TweenDecimal
 * count of equal length. When a tween finishes, ChangeValueFinish hides the overlay, restores the
 * label, clears m_bIsUsed and tells the parent ValueChangeView.
 */
using UnityEngine;

public class FightValueChange
{
    private ValueChangeView m_parent;

    private GameObject m_objAnchor;

    private UILabel m_lblFightValue;

    private UILabel m_lblTargetValue;

    private GameObject m_objChangeValue;
    private UILabel m_lblChangeValue;

    private TweenAlpha m_trTarget;

    private Animation m_aniChange;

    private GameObject m_objUpArrow;

    private GameObject m_objDownArrow;

    private GameObject m_objTip;

    private TweenDecimal m_TweenDecimal;

    private float m_curValue;

    private float m_oriValue;
    private bool m_bShowPlus;

    /// <summary>
    /// True from ShowValueChange until ChangeValueFinish, marking the instance as busy with a
    /// label.
    /// </summary>
    public bool m_bIsUsed = false;

    public FightValueChange(GameObject obj, ValueChangeView parent)
    {
        m_parent = parent;
        m_objAnchor = obj;

        m_lblTargetValue = UIHelper.GetChild<UILabel>(m_objAnchor, "Lbl_TargetValue");

        m_objChangeValue = UIHelper.GetChild(m_objAnchor, "ChangeValue");
        m_lblChangeValue = UIHelper.GetChild<UILabel>(m_objAnchor, "ChangeValue/Lbl_ChangeValue");

        m_aniChange = m_lblChangeValue.GetComponent<Animation>();

        m_trTarget = m_lblTargetValue.GetComponent<TweenAlpha>();

        m_TweenDecimal = m_lblTargetValue.GetComponent<TweenDecimal>();

        m_objTip = UIHelper.GetChild(obj, "Lbl_TargetValue/Tip");
        m_objUpArrow = UIHelper.GetChild(obj, "Lbl_TargetValue/Tip/Up");
        m_objDownArrow = UIHelper.GetChild(obj, "Lbl_TargetValue/Tip/Down");
    }

    /// <summary>
    /// The target label starts at originValue and the change label shows curValue - originValue;
    /// with bShowPlus both get a leading plus sign. Example: originValue 1200 and curValue 1350
    /// show 1200 and a green 150.
    /// </summary>
    public void ShowValueChange(UILabel lblFightValue, float originValue, float curValue, bool bShowPlus)
    {
        m_lblFightValue = lblFightValue;
        m_bShowPlus = bShowPlus;

        m_lblTargetValue.pivot = lblFightValue.pivot;

        m_lblChangeValue.pivot = lblFightValue.pivot;

        m_objAnchor.transform.position = lblFightValue.gameObject.transform.position;

        m_lblTargetValue.fontSize = lblFightValue.fontSize;
        m_lblTargetValue.fontStyle = lblFightValue.fontStyle;
        m_lblTargetValue.color = lblFightValue.color;
        m_lblTargetValue.applyGradient = lblFightValue.applyGradient;
        m_lblTargetValue.gradientTop = lblFightValue.gradientTop;
        m_lblTargetValue.gradientBottom = lblFightValue.gradientBottom;

        m_lblChangeValue.fontSize = lblFightValue.fontSize;
        m_lblChangeValue.fontStyle = lblFightValue.fontStyle;

        m_curValue = curValue;
        m_oriValue = originValue;

        lblFightValue.gameObject.SetActive(false);

        if (!bShowPlus)
        {
            m_lblTargetValue.text = originValue.ToString();
            m_lblChangeValue.text = (curValue - originValue).ToString();
        }
        else
        {
            m_lblTargetValue.text = string.Format("+{0}", originValue);
            m_lblChangeValue.text = string.Format("+{0}", (curValue - originValue));
        }

        // For a left pivot, the change label's right edge is lined up with the target's right edge
        // and the tip arrows sit just past it. Example: a target 80 wide at local x 10 and a
        // change label 30 wide give a change x of 60 and a tip x of 90. Other pivots put the
        // change label at the target's x and the tip at 0. The change label's y is fixed at 295.
        if (m_lblFightValue.pivot == UIWidget.Pivot.Left)
        {
            m_objChangeValue.transform.localPosition = new Vector3(m_lblTargetValue.localSize.x + m_lblTargetValue.transform.localPosition.x - m_lblChangeValue.localSize.x, 295, 0);

            m_objTip.transform.localPosition = new Vector3(m_lblTargetValue.localSize.x + m_lblTargetValue.transform.localPosition.x, 0, 0);

        }
        else
        {
            m_objChangeValue.transform.localPosition = new Vector3(m_lblTargetValue.transform.localPosition.x, 295, 0);
            m_objTip.transform.localPosition = new Vector3(0, 0, 0); 
        }
        // A zero difference counts as a gain.
        if ((curValue - originValue) >= 0)
        {
            m_lblChangeValue.color = ColorDef.Green;
            m_objUpArrow.SetActive(true);
            m_objDownArrow.SetActive(false);
        }
        else
        {
            m_lblChangeValue.color = Color.red;
            m_objUpArrow.SetActive(false);
            m_objDownArrow.SetActive(true);
        }

        m_objAnchor.SetActive(true);

        // The animation is rewound and the alpha tween disabled and reset, so a reused overlay
        // starts from the beginning.
        m_aniChange.Rewind();

        m_trTarget.enabled = false;
        m_trTarget.ResetToBeginning();
        m_aniChange.Play();

        // Both the alpha tween and the decimal tween finish into ChangeValueFinish.
        m_trTarget.SetOnFinished(ChangeValueFinish);
        m_TweenDecimal.SetOnFinished(ChangeValueFinish);

        m_bIsUsed = true;

        // The count runs for the length of the ChangeFightVlueAni_HeroInfo clip, so it ends
        // together with the animation.
        TweenDecimal.Begin(m_lblTargetValue.gameObject, m_aniChange["ChangeFightVlueAni_HeroInfo"].length, 2, originValue, curValue, 0, false, bShowPlus);
    }

    /// <summary>
    /// Also destroys the timer named FightValueChangeDisplay. The parent is notified last, after
    /// m_bIsUsed is already false.
    /// </summary>
    public void ChangeValueFinish()
    {
        m_objAnchor.SetActive(false);
        m_lblFightValue.gameObject.SetActive(true);
        m_objUpArrow.SetActive(false);
        m_objDownArrow.SetActive(false);
        TimerManager.Instance.Destroy("FightValueChangeDisplay");
        m_bIsUsed = false;
        m_parent.OnChildFinish();
    }

    private void ChangeTargetValue()
    {
        if (!m_aniChange.isPlaying)
        {
            float speed = 0;
            float difValue = (m_curValue - m_oriValue) * 0.1f;
            if (m_curValue > m_oriValue)
            {
                speed = difValue > 1 ? difValue : 1;
                m_oriValue = m_oriValue + speed > m_curValue ? m_curValue : m_oriValue + speed;
            }
            else if (m_curValue < m_oriValue)
            {
                speed = -difValue > 1 ? -difValue : 1;
                m_oriValue = m_oriValue - speed < m_curValue ? m_curValue : m_oriValue - speed;
            }

            if (!m_bShowPlus)
            {
                m_lblTargetValue.text = Mathf.Floor(m_oriValue).ToString();
            }
            else
            {
                m_lblTargetValue.text = string.Format("+{0}", Mathf.Floor(m_oriValue));
            }
            if (m_curValue == m_oriValue)
            {
                ChangeValueFinish();
            }
        }
    }

    public void HideOp()
    {
        m_objAnchor.SetActive(false);
    }

    public void ShowOp()
    {
        m_objAnchor.SetActive(true);
    }
}
