/*
 * Flies a hint sprite toward one of four target icons and hands over to that icon when it arrives.
 * SetHint picks the sprite and starts a one-second position tween, with the shared curve, toward
 * the chosen target's local position. OnFinish then activates the target, sets its auto-fade timer
 * and destroys this object. Awake caches the fade components, so all four targets must be assigned
 * before it runs.
 */
using UnityEngine;

public class HintFly : MonoBehaviour {
    public enum HintType
    {
        Mail,
        Social,
        ZhuZhan,
        Force
    }
    UISprite spr;
    /// <summary>
    /// Starts as Mail. OnFinish branches on this value, so SetHint must set it before the tween
    /// ends.
    /// </summary>
    HintType type = HintType.Mail;
    public GameObject social;
    AutoSprAlphaDisable socialDis;
    public GameObject zuZhan;
    AutoSprAlphaDisable zuZhanDis;
    public GameObject mail;
    AutoSprAlphaDisable mailDis;
    public GameObject force;
    AutoSprAlphaDisable forceDis;
    public AnimationCurve posCurve;
	void Awake () {
        spr = GetComponent<UISprite>();
        socialDis = social.GetComponent<AutoSprAlphaDisable>();
        zuZhanDis = zuZhan.GetComponent<AutoSprAlphaDisable>();
        mailDis = mail.GetComponent<AutoSprAlphaDisable>();
        forceDis = force.GetComponent<AutoSprAlphaDisable>();
	}

    public void SetHint(HintType eType) {
        type = eType;
        if (type == HintType.Mail) {
            spr.spriteName = "btn_xinyoujian";
            // The target's local position is used as is, so the hint and the targets must share a
            // parent space for the flight to land on the icon.
            TweenPosition tween = TweenPosition.Begin(gameObject, 1, mail.transform.localPosition);
            tween.animationCurve = posCurve;
            tween.SetOnFinished(OnFinish);
        } else if (type == HintType.Social) {
            spr.spriteName = "btn_jiahaoyou";
            TweenPosition tween = TweenPosition.Begin(gameObject, 1, social.transform.localPosition);
            tween.animationCurve = posCurve;
            tween.SetOnFinished(OnFinish);
        } else if (type == HintType.ZhuZhan) {
            spr.spriteName = "btn_zhuzhan";
            TweenPosition tween = TweenPosition.Begin(gameObject, 1, zuZhan.transform.localPosition);
            tween.animationCurve = posCurve;
            tween.SetOnFinished(OnFinish);
        }else if (type == HintType.Force) {
            spr.spriteName = "icon_shili_tongzhi";
            TweenPosition tween = TweenPosition.Begin(gameObject, 1, force.transform.localPosition);
            tween.animationCurve = posCurve;
            tween.SetOnFinished(OnFinish);
        }
    }

    void OnFinish() {
        if (type == HintType.Social) {
            social.SetActive(true);
            socialDis.fTime = 30;
        }
        if (type == HintType.Mail) {
            mail.SetActive(true);
            mailDis.fTime = 30;
            mail.GetComponent<TweenScale>().PlayForward();
        }
        // The assist target appears only while invites are pending and time remains, and its fade
        // time is the remaining invite time, not 30. The hint object is destroyed in every case.
        if (type == HintType.ZhuZhan && 
            GamePlayer.Instance.GetFuBenManager().m_nInvitedDic.Count > 0 && 
            GamePlayer.Instance.GetFuBenManager().m_nInviteRemainTime > 0) {
            zuZhan.SetActive(true);
            zuZhanDis.fTime = GamePlayer.Instance.GetFuBenManager().m_nInviteRemainTime;
        }
        if (type == HintType.Force) {
            force.SetActive(true);
            forceDis.fTime = 30;
            force.GetComponent<TweenScale>().PlayForward();
        }
        Destroy(gameObject);
    }
}
