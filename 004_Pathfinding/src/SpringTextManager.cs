/*
 * Shows floating combat numbers and status icons above units with NGUI widgets. The manager builds
 * a view under the UI camera and fills a pool of 40 entries by cloning a template child. Each
 * SpringText request goes to the first entry whose m_IsUsed is false, and one more entry is added
 * when every entry is busy. An entry follows a target transform, takes its colours, depth and icon
 * from the damage type, then plays position, scale and alpha tweens; when the alpha tween
 * finishes, its callback resets the entry and frees the slot. Positions refresh on each
 * Camera_Move event, and m_nLimitCaster, set by HideView and cleared by ShowView, limits which
 * caster's requests are shown.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reached through Instance: the first access builds the view and the pool, and Dispose clears the
/// instance so a later access builds them again.
/// </summary>
public class SpringTextManager
{
    /// <summary>
    /// One pooled text widget, reused through SpriteText and ResetSpecSpringText.
    /// </summary>
    public class SpringTextInfo
    {
        /// <summary>
        /// Local position the label is parked at on reset, so a freed label sits off-screen until
        /// the next SpriteText call moves it back to zero.
        /// </summary>
        private Vector3 _OriginPos = new Vector3(10000f, 10000f, 0f);

        /// <summary>
        /// Root of this entry's clone; its world position is set on each update, and it is
        /// deactivated while the entry is free.
        /// </summary>
        private Transform m_specSpringTextTransform;

        /// <summary>
        /// Unit the text follows; null while free, and a null found here during an update makes the
        /// entry reset itself.
        /// </summary>
        private Transform m_specArmyTrans;

        private GameObject m_specSpringText;

        //容器静态节点
        private GameObject m_obj;

        //位置偏移量
        private Vector3 m_ArmyUI_ScreenPos;

        /// <summary>
        /// UI-camera world position derived from m_ArmyUI_ScreenPos and assigned to the root.
        /// </summary>
        private Vector3 m_ArmyUI_UIPos;

        //数字文本
        private UILabel m_LabelText;

        //是否使用
        public bool m_IsUsed;

        //缩放
        private TweenScale m_TweenScale;

        //透明度
        private TweenAlpha m_TweenAlpha;

        //背刺
        private GameObject m_objbeici;

        //吸血
        private GameObject m_objxixue;

        //反弹
        private GameObject m_objfantan;

        //暴击
        private GameObject m_objbaoji;

        //免疫
        private GameObject m_objmianyi;

        //闪避
        private GameObject m_objshanbi;

        //吸收
        private GameObject m_objxishou;

        //圆射
        private GameObject m_objYuanshe;

        //群伤
        private GameObject m_objQunShang;

        //凸击
        private GameObject m_objTuJi;

        //dunshou
        private GameObject m_objDunShou;

        //buff
        private UISprite m_objBuff;

        //横向移动曲线
        private TweenPosition m_TweenPosition;
        //竖直移动曲线
        private TweenPosition m_TweenPosition_Ver;

        //buff
        private TweenPosition m_TweenPosition_Buff;

        //竖直
        private AnimationCurve _CurveVer;

        //横向
        private AnimationCurve _CurveHon;

        //显示层级
        private int m_layerText;

        /// <summary>
        /// Side is stored so HideCrit can choose the drift after the scale tween ends.
        /// </summary>
        private ESide m_CurESide;

        /// <summary>
        /// Screen-space jitter chosen once per show, so numbers on the same unit spread apart;
        /// Random.Range with ints gives each axis a value from -30 to 29.
        /// </summary>
        private Vector3 _randomOffset;

        /// <summary>
        /// Looks up every child widget by a fixed path under the clone, so the template must
        /// contain each named child and its tween components. The alpha tween is fixed to fade from
        /// 1 to 0, and its finish is wired to ResetSpecSpringText. The entry starts inactive.
        /// </summary>
        public SpringTextInfo(Transform springTextTrans)
        {
            m_specSpringTextTransform = springTextTrans;
            m_specSpringText = springTextTrans.gameObject;
            m_obj = UIHelper.GetChild(m_specSpringText, "GameObject");
            m_LabelText = UIHelper.GetChild<UILabel>(m_specSpringText, "GameObject/Lbl_SpringText");
            m_TweenScale = m_LabelText.GetComponent<TweenScale>();
            // The label's template depth is the base depth; the special hit types draw at base
            // plus one, and reset restores the base.
            m_layerText = m_LabelText.depth;

            m_objbaoji = UIHelper.GetChild(m_specSpringText, "GameObject/Lbl_SpringText/baoji");
            m_objbeici = UIHelper.GetChild(m_specSpringText, "GameObject/Lbl_SpringText/beici");
            m_objshanbi = UIHelper.GetChild(m_specSpringText, "GameObject/Lbl_SpringText/shanbi");
            m_objmianyi = UIHelper.GetChild(m_specSpringText, "GameObject/Lbl_SpringText/mianyi");
            m_objxixue = UIHelper.GetChild(m_specSpringText, "GameObject/Lbl_SpringText/xixue");
            m_objfantan = UIHelper.GetChild(m_specSpringText, "GameObject/Lbl_SpringText/fantan");
            m_objxishou = UIHelper.GetChild(m_specSpringText, "GameObject/Lbl_SpringText/xishou");
            m_objBuff = UIHelper.GetChild<UISprite>(m_specSpringText, "GameObject/Lbl_SpringText/Buff");

            m_objYuanshe = UIHelper.GetChild(m_specSpringText, "GameObject/Lbl_SpringText/yuanshe");
            m_objQunShang = UIHelper.GetChild(m_specSpringText, "GameObject/Lbl_SpringText/qunshang");

            m_objDunShou = UIHelper.GetChild(m_specSpringText, "GameObject/Lbl_SpringText/dunshou");
            m_objTuJi = UIHelper.GetChild(m_specSpringText, "GameObject/Lbl_SpringText/tuji");
            m_TweenAlpha = m_LabelText.gameObject.GetComponent<TweenAlpha>();
            m_TweenAlpha.from = 1f;
            m_TweenAlpha.to = 0f;
            // Playing this tween to its end is how a shown entry normally returns to the pool.
            m_TweenAlpha.SetOnFinished(ResetSpecSpringText);

            m_TweenPosition = m_obj.GetComponent<TweenPosition>();
            m_TweenPosition.from = Vector3.zero;

            m_TweenPosition_Ver = m_LabelText.gameObject.GetComponent<TweenPosition>();
            m_TweenPosition_Ver.from = Vector3.zero;

            m_TweenPosition_Buff = m_objBuff.GetComponent<TweenPosition>();

            m_specSpringTextTransform.gameObject.SetActive(false);
            InitCurve();
        }

        /// <summary>
        /// Keeps the template curves so the Hide methods can assign them explicitly on every call
        /// instead of inheriting the previous call's swap.
        /// </summary>
        private void InitCurve()
        {
            _CurveHon = m_TweenPosition.animationCurve;
            _CurveVer = m_TweenPosition_Ver.animationCurve;
        }

        //减血
        public void SpriteText(Transform kInfo, float hpChange, EDamageText eDamageText, ESide eside, bool ifShowAni, string buffIcon, MiliBase kCaster)
        {
            // A request from another caster while the filter is set returns here before m_IsUsed
            // is set, so the slot stays free; the manager still stops searching once it has passed
            // the request to this entry.
            if (SpringTextManager.Instance.m_nLimitCaster != null && kCaster != SpringTextManager.Instance.m_nLimitCaster)
            {
                return;
            }
            // Marking the entry used and storing the target must come before Update, which only
            // positions entries that are in use and reads the target.
            m_IsUsed = true;
            m_specArmyTrans = kInfo;
            m_CurESide = eside;
            // Scale and both tween offsets go back to their start because a previous show may have
            // left them at their end values.
            m_LabelText.transform.localScale = Vector3.one;
            m_obj.transform.localPosition = Vector3.zero;
            m_LabelText.transform.localPosition = Vector3.zero;
            _randomOffset = new Vector3(Random.Range(-30, 30), Random.Range(-30, 30), 0);
            // Positions the root before it is activated, so the first rendered frame is already
            // above the target.
            Update();
            m_specSpringTextTransform.gameObject.SetActive(true);
            // Numeric types show the ceiling of hpChange: 12.1 shows "13" and -12.9 shows "-12".
            // Dodge shows localized text, Invincible and Absorb show only their icon, and Buff
            // shows only the sprite named by buffIcon. Every text case uses size 24.
            if (eDamageText == EDamageText.DT_None)
            {
                string contentNone = Mathf.CeilToInt(hpChange).ToString();
                InitSpringTextInfo(ColorDef._ColorTopNormalAttack, ColorDef._ColorBottomNormalAttack, 24, ColorDef._ColorOutlineNormalAttack, contentNone, m_layerText, EDamageText.DT_None);
                HideText(ifShowAni, false, eside);
            }
            else if (eDamageText == EDamageText.DT_Recover || eDamageText == EDamageText.DT_Vampiric)//治疗
            {
                string contentRecover = Mathf.CeilToInt(hpChange).ToString();
                InitSpringTextInfo(ColorDef._ColorTopCure, ColorDef._ColorBottomCure, 24, ColorDef._ColorOutlineCure, contentRecover, m_layerText, EDamageText.DT_Recover);
                HideText(ifShowAni, true, eside);
            }
            else if (eDamageText == EDamageText.DT_Dodge)//闪避
            {
                string contentText = DataManager.Instance.LanguageContainer.GetText("dodge");

                InitSpringTextInfo(ColorDef._ColorTopDodge, ColorDef._ColorBottomDodge, 24, ColorDef._ColorOutlineDodge, contentText, m_layerText, EDamageText.DT_Dodge);
                HideText(ifShowAni, true, eside);
            }
            else if (eDamageText == EDamageText.DT_Critical)//暴击
            {
                string content = Mathf.CeilToInt(hpChange).ToString();
                // Crit and the other special hits, but not None or Backlash, draw one depth above
                // the base so they sort over ordinary numbers.
                InitSpringTextInfo(ColorDef._ColorTopCrit, ColorDef._ColorBottomCrit, 24, ColorDef._ColorOutlineCrit, content, m_layerText + 1, EDamageText.DT_Critical);
                HideText(ifShowAni, false, eside);
            }
            else if (eDamageText == EDamageText.DT_Backlash)//反弹
            {
                string content = Mathf.CeilToInt(hpChange).ToString();
                InitSpringTextInfo(ColorDef._ColorTopNormalAttack, ColorDef._ColorBottomNormalAttack, 24, ColorDef._ColorOutlineNormalAttack, content, m_layerText, EDamageText.DT_Backlash);
                HideText(ifShowAni, false, eside);
            }
            else if (eDamageText == EDamageText.DT_BackAttack)//背刺
            {
                string content = Mathf.CeilToInt(hpChange).ToString();
                InitSpringTextInfo(ColorDef._ColorTopNormalAttack, ColorDef._ColorBottomNormalAttack, 24, ColorDef._ColorOutlineNormalAttack, content, m_layerText + 1, EDamageText.DT_BackAttack);
                HideText(ifShowAni, false, eside);
            }
            else if (eDamageText == EDamageText.DT_QunGong)//群攻
            {
                string content = Mathf.CeilToInt(hpChange).ToString();
                InitSpringTextInfo(ColorDef._ColorTopNormalAttack, ColorDef._ColorBottomNormalAttack, 24, ColorDef._ColorOutlineNormalAttack, content, m_layerText + 1, EDamageText.DT_QunGong);
                HideText(ifShowAni, false, eside);
            }
            else if (eDamageText == EDamageText.DT_YuanShe)//元射
            {
                string content = Mathf.CeilToInt(hpChange).ToString();
                InitSpringTextInfo(ColorDef._ColorTopNormalAttack, ColorDef._ColorBottomNormalAttack, 24, ColorDef._ColorOutlineNormalAttack, content, m_layerText + 1, EDamageText.DT_YuanShe);
                HideText(ifShowAni, false, eside);
            }
            else if (eDamageText == EDamageText.DT_Tuji)//凸击
            {
                string content = Mathf.CeilToInt(hpChange).ToString();
                InitSpringTextInfo(ColorDef._ColorTopNormalAttack, ColorDef._ColorBottomNormalAttack, 24, ColorDef._ColorOutlineNormalAttack, content, m_layerText + 1, EDamageText.DT_Tuji);
                HideText(ifShowAni, false, eside);
            }
            else if (eDamageText == EDamageText.DT_DUNSHOU)//抵挡
            {
                string content = Mathf.CeilToInt(hpChange).ToString();
                InitSpringTextInfo(ColorDef._ColorTopNormalAttack, ColorDef._ColorBottomNormalAttack, 24, ColorDef._ColorOutlineNormalAttack, content, m_layerText + 1, EDamageText.DT_DUNSHOU);
                HideText(ifShowAni, false, eside);
            }
            else if (eDamageText == EDamageText.DT_Invincible)//免疫
            {
                InitSpringTextInfo(ColorDef._ColorTopInvincible, ColorDef._ColorBottomInvincible, 24, ColorDef._ColorOutlineInvincible, string.Empty, m_layerText, EDamageText.DT_Invincible);
                HideText(ifShowAni, true, eside);
            }
            else if (eDamageText == EDamageText.DT_Absorb)//吸收
            {
                InitSpringTextInfo(ColorDef._ColorTopImmune, ColorDef._ColorBottomImmune, 24, ColorDef._ColorOutlineImmune, string.Empty, m_layerText, EDamageText.DT_Absorb);
                HideText(ifShowAni, true, eside);
            }
            else if (eDamageText == EDamageText.DT_Buff)//添加buff
            {
                //子节点需要置于父节点的上层，防止父节点遮挡子节点显示
                SetLblDepth(m_layerText + 1);
                // Buff skips InitSpringTextInfo, so the label's colours stay as the last use left
                // them; HideBuff clears its text.
                ShowSprite(eDamageText, buffIcon);
            }
        }

        /// <summary>
        /// Finish callback of the scale tween. It starts the side-based drift and fade with isGain
        /// false, using the side stored by SpriteText.
        /// </summary>
        private void HideCrit()
        {
            HideText(false, false, m_CurESide);
        }

        //动画演示
        private void HideText(bool ifShowAni, bool isGain, ESide eSide)
        {
            // With ifShowAni the scale pop plays first and the drift starts only in HideCrit, so
            // the entry stays up until both tweens end; without it, drift and fade start at once.
            if (ifShowAni)
            {
                // Reset before replay so a reused entry restarts the pop from its first frame.
                m_TweenScale.ResetToBeginning();
                m_TweenScale.SetOnFinished(HideCrit);
                m_TweenScale.PlayForward();
            }
            else
            {
                // Gain takes priority over side. Self and ally damage drift one way, and enemy and
                // neutral damage drift the other.
                if (isGain)
                {
                    HideGainEffect();
                }
                else if (eSide == ESide.SIDE_Self || eSide == ESide.SIDE_Ally)
                {
                    HideMineHarm();
                }
                else if (eSide == ESide.SIDE_Enemy || eSide == ESide.SIDE_Neutral)
                {
                    HideEnemyHarm();
                }
            }
        }

        //初始化
        private void InitSpringTextInfo(Color topColor, Color bottomColor, int fontSize, Color effectColor, string content, int labelDepth, EDamageText damageText)
        {
            // Alpha returns to 1 because reset leaves it at 0. Passing through ShowSprite means
            // every non-buff show also clears the icon from the previous use.
            m_LabelText.alpha = 1f;
            m_LabelText.gradientTop = topColor;
            m_LabelText.gradientBottom = bottomColor;
            m_LabelText.fontSize = fontSize;
            m_LabelText.effectColor = effectColor;
            m_LabelText.text = content;
            SetLblDepth(labelDepth);
            ShowSprite(damageText, null);
        }

        //改变Lable 层级
        private void SetLblDepth(int layer)
        {
            m_LabelText.depth = layer;
        }

        //显示图片
        private void ShowSprite(EDamageText damageText, string buffname)
        {
            // Hides every icon first so at most one is visible. Each case then shows its icon and
            // refreshes its anchors against the label that was just filled.
            HideSprite();
            if (damageText == EDamageText.DT_Dodge)//闪避
            {
                m_objshanbi.SetActive(true);
                m_objshanbi.GetComponent<UISprite>().UpdateAnchors();
            }
            else if (damageText == EDamageText.DT_Critical)//暴击
            {
                m_objbaoji.SetActive(true);
                m_objbaoji.GetComponent<UISprite>().UpdateAnchors();
            }
            else if (damageText == EDamageText.DT_Backlash)//反弹
            {
                m_objfantan.SetActive(true);
                m_objfantan.GetComponent<UISprite>().UpdateAnchors();
            }
            else if (damageText == EDamageText.DT_BackAttack)//背刺
            {
                m_objbeici.SetActive(true);
                m_objbeici.GetComponent<UISprite>().UpdateAnchors();
            }
            else if (damageText == EDamageText.DT_QunGong)//群攻
            {
                m_objQunShang.SetActive(true);
                m_objQunShang.GetComponent<UISprite>().UpdateAnchors();
            }
            else if (damageText == EDamageText.DT_DUNSHOU)//抵挡
            {
                m_objDunShou.SetActive(true);
                m_objDunShou.GetComponent<UISprite>().UpdateAnchors();
            }
            else if (damageText == EDamageText.DT_Tuji)//凸击
            {
                m_objTuJi.SetActive(true);
                m_objTuJi.GetComponent<UISprite>().UpdateAnchors();
            }
            else if (damageText == EDamageText.DT_YuanShe)//元射
            {
                m_objYuanshe.SetActive(true);
                m_objYuanshe.GetComponent<UISprite>().UpdateAnchors();
            }
            else if (damageText == EDamageText.DT_Vampiric)//吸血
            {
                m_objxixue.SetActive(true);
                m_objxixue.GetComponent<UISprite>().UpdateAnchors();
            }
            else if (damageText == EDamageText.DT_Invincible)//免疫
            {
                m_objmianyi.SetActive(true);
                m_objmianyi.GetComponent<UISprite>().UpdateAnchors();
            }
            else if (damageText == EDamageText.DT_Absorb)//吸收
            {
                m_objxishou.SetActive(true);
                m_objxishou.GetComponent<UISprite>().UpdateAnchors();
            }
            else if (damageText == EDamageText.DT_Buff)//添加buff
            {
                // Buff shows the sprite named by buffname and starts its own rise at once, apart
                // from HideText.
                m_objBuff.gameObject.SetActive(true);
                m_objBuff.spriteName = buffname;
                HideBuff();
            }
        }

        /// <summary>
        /// Also run from reset, so a freed entry carries no icon into its next use.
        /// </summary>
        private void HideSprite()
        {
            m_objbaoji.SetActive(false);
            m_objbeici.SetActive(false);
            m_objshanbi.SetActive(false);
            m_objmianyi.SetActive(false);
            m_objxixue.SetActive(false);
            m_objfantan.SetActive(false);
            m_objxishou.SetActive(false);
            m_objQunShang.SetActive(false);
            m_objDunShou.SetActive(false);
            m_objTuJi.SetActive(false);
            m_objYuanshe.SetActive(false);
            m_objBuff.gameObject.SetActive(false);
        }

        /// <summary>
        /// Called by SpriteText and by the manager on Camera_Move; entries not in use are skipped.
        /// </summary>
        public void Update()
        {
            if (m_IsUsed)
            {
                UpdateSpringTextPos();
            }
        }

        //更新头顶窜字UI位置
        private void UpdateSpringTextPos()
        {
            // A destroyed Unity object compares equal to null, so when the target goes away the
            // entry frees itself instead of throwing.
            if (m_specArmyTrans == null)
            {
                ResetSpecSpringText();
                return;
            }
            // Camera.main maps the target to screen space, then the UI camera maps it back. For
            // example, a target at screen (400,300) with offset (10,-5) becomes (410,345,0) after
            // the 50-pixel lift; z is zeroed before the conversion.
            m_ArmyUI_ScreenPos = Camera.main.WorldToScreenPoint(m_specArmyTrans.position);
            m_ArmyUI_ScreenPos.y += 50;
            m_ArmyUI_ScreenPos.z = 0;
            m_ArmyUI_ScreenPos += _randomOffset;
            m_ArmyUI_UIPos = UICamera.currentCamera.ScreenToWorldPoint(m_ArmyUI_ScreenPos);
            m_specSpringTextTransform.position = m_ArmyUI_UIPos;
        }

        //我方伤害
        public void HideMineHarm()
        {
            // All three tweens are reset before new targets are set, so each show restarts from
            // the zero origins set in the constructor.
            m_TweenPosition.ResetToBeginning();
            m_TweenPosition_Ver.ResetToBeginning();
            m_TweenAlpha.ResetToBeginning();

            // Own-side damage uses the curves as stored. The label drifts left by 35 to 60 and
            // down by 100 to 140, relative to its start.
            m_TweenPosition.animationCurve = _CurveHon;
            m_TweenPosition_Ver.animationCurve = _CurveVer;

            m_TweenPosition.to = new Vector3(Random.Range(-60f, -35f), 0, 0);
            m_TweenPosition_Ver.to = new Vector3(0, Random.Range(-140f, -100f), 0);
            m_TweenAlpha.PlayForward();
            m_TweenPosition.PlayForward();
            m_TweenPosition_Ver.PlayForward();
        }

        //我方增益
        public void HideGainEffect()
        {
            m_TweenPosition.ResetToBeginning();
            m_TweenPosition_Ver.ResetToBeginning();
            m_TweenAlpha.ResetToBeginning();

            // The curves are swapped, so each axis eases with the other axis's curve; the label
            // drifts left and up by 100 to 140.
            m_TweenPosition.animationCurve = _CurveVer;
            m_TweenPosition_Ver.animationCurve = _CurveHon;

            m_TweenPosition.to = new Vector3(Random.Range(-60f, -35f), 0, 0);
            m_TweenPosition_Ver.to = new Vector3(0, Random.Range(100f, 140f), 0);
            m_TweenAlpha.PlayForward();
            m_TweenPosition.PlayForward();
            m_TweenPosition_Ver.PlayForward();
        }

        //敌方方伤害 
        public void HideEnemyHarm()
        {
            m_TweenPosition.ResetToBeginning();
            m_TweenPosition_Ver.ResetToBeginning();
            m_TweenAlpha.ResetToBeginning();

            // Mirrors the gain drift but moves right by 35 to 60.
            m_TweenPosition.animationCurve = _CurveVer;
            m_TweenPosition_Ver.animationCurve = _CurveHon;

            m_TweenPosition.to = new Vector3(Random.Range(35f, 60f), 0, 0);
            m_TweenPosition_Ver.to = new Vector3(0, Random.Range(100f, 140f), 0);
            m_TweenAlpha.PlayForward();
            m_TweenPosition.PlayForward();
            m_TweenPosition_Ver.PlayForward();
        }

        private void HideBuff()
        {
            // Text is cleared so only the icon shows. The sprite rises from a random x between -30
            // and 29 at y 0 straight up to y 120, while the alpha tween fades and its finish
            // resets the entry.
            m_LabelText.text = string.Empty;
            m_TweenPosition_Buff.ResetToBeginning();
            m_TweenAlpha.ResetToBeginning();

            var from = new Vector3(Random.Range(-30, 30), 0, 0);
            m_TweenPosition_Buff.from = from;
            m_TweenPosition_Buff.to = new Vector3(from.x, 120, 0);

            m_TweenPosition_Buff.PlayForward();
            m_TweenAlpha.PlayForward();
        }

        /// <summary>
        /// Returns the entry to the pool; run when the alpha tween finishes, when the target is
        /// null, and from HideView. It restores the base depth, parks the label at _OriginPos,
        /// re-centres the buff sprite and zeroes alpha.
        /// </summary>
        public void ResetSpecSpringText()
        {
            m_LabelText.depth = m_layerText;
            HideSprite();
            m_LabelText.gameObject.transform.localPosition = _OriginPos;
            m_objBuff.gameObject.transform.localPosition = Vector3.zero;
            m_specSpringTextTransform.gameObject.SetActive(false);
            m_specArmyTrans = null;
            m_IsUsed = false;
            m_LabelText.text = string.Empty;
            m_LabelText.alpha = 0f;
        }

        /// <summary>
        /// Destroys the cloned object; the entry must not be shown again afterwards.
        /// </summary>
        public void Dispose()
        {
            m_IsUsed = false;
            m_specArmyTrans = null;
            var gameObject = m_specSpringTextTransform.gameObject;
            Object.Destroy(gameObject);
        }
    }

    /// <summary>
    /// Pool size built in the constructor; SpringText grows the pool past it on demand, and nothing
    /// shown removes entries.
    /// </summary>
    private const int MAX_COUNT = 40;

    /// <summary>
    /// Container created from the "SpringTextView" prefab and parented to the UI camera; every
    /// entry is its child.
    /// </summary>
    private GameObject m_SpringTextView;

    /// <summary>
    /// When non-null, only this caster's requests are shown; HideView sets it and ShowView clears
    /// it.
    /// </summary>
    public MiliBase m_nLimitCaster;

    /// <summary>
    /// Pool in creation order; each entry's index matches its clone's name.
    /// </summary>
    private List<SpringTextInfo> springTextGroup = new List<SpringTextInfo>();

    /// <summary>
    /// Template child "SpecSpringText" cloned for every entry.
    /// </summary>
    private GameObject SpringTextLabel;

    /// <summary>
    /// Needs UICamera.currentCamera and the prefab to be available at the first Instance access.
    /// The order matters: view, then template lookup, then pool, then the event listener.
    /// </summary>
    public SpringTextManager()
    {
        if (m_SpringTextView == null)
        {
            m_SpringTextView = Object.Instantiate(ResourcesManager.Instance.GetUIPrefab("SpringTextView")) as GameObject;
        }

        if (m_SpringTextView != null)
        {
            m_SpringTextView.transform.parent = UICamera.currentCamera.transform;
            m_SpringTextView.transform.localPosition = Vector3.zero;
            m_SpringTextView.transform.localScale = Vector3.one;
        }
        SpringTextLabel = m_SpringTextView.transform.Find("SpecSpringText").gameObject;
        LoadSpringTextPool();
        // Entries reposition only when this event fires, plus once when shown, not every frame.
        LogicEventDispatcher.Instance.AddListener(LogicEventType.Camera_Move, UpdateSpringTextPos);
    }

    private static SpringTextManager m_Instance = null;
    public static SpringTextManager Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new SpringTextManager();
            }
            return m_Instance;
        }
    }

    private void LoadSpringTextPool()
    {
        for (int i = 0; i < MAX_COUNT; i++)
        {
            CreateNewSprintText();
        }
    }

    /// <summary>
    /// Passes camera movement on to every entry; entries not in use ignore it.
    /// </summary>
    private void UpdateSpringTextPos(EventPackage package)
    {
        if (springTextGroup == null)
        {
            return;
        }
        for (int i = 0; i < springTextGroup.Count; i++)
        {
            if (springTextGroup[i] != null)
            {
                springTextGroup[i].Update();
            }
        }
    }

    /// <summary>
    /// Resets every entry at once, including those still animating, then limits later requests to
    /// caster.
    /// </summary>
    public void HideView(MiliBase caster)
    {
        for (int i = 0; i < springTextGroup.Count; i++)
        {
            springTextGroup[i].ResetSpecSpringText();
        }
        m_nLimitCaster = caster;
    }

    /// <summary>
    /// Deactivates the whole container; entries keep their state.
    /// </summary>
    public void Hide()
    {
        m_SpringTextView.SetActive(false);
    }

    /// <summary>
    /// Removes the caster filter; entries cleared by HideView are not brought back.
    /// </summary>
    public void ShowView()
    {
        m_nLimitCaster = null;
    }

    //hpChange:变化值，DamageType 伤害类型
    public void SpringText(Transform kInfo, float hpChange, EDamageText eDamageText, ESide eside, bool ifShowAnimation, string BuffIcon, MiliBase caster)
    {
        // The first free entry takes the request. The count is saved before growing so the new
        // entry, added at index count, can be addressed directly; with all 40 busy, it becomes
        // index 40, named "40".
        int count = springTextGroup.Count;
        for (int i = 0; i < count; i++)
        {
            if (!springTextGroup[i].m_IsUsed)
            {
                springTextGroup[i].SpriteText(kInfo, hpChange, eDamageText, eside, ifShowAnimation, BuffIcon, caster);
                return;
            }
        }
        CreateNewSprintText();
        if (springTextGroup.Count > count)
        {
            springTextGroup[count].SpriteText(kInfo, hpChange, eDamageText, eside, ifShowAnimation, BuffIcon, caster);
        }
        else
        {
            Debuger.LogWarning("The springTextGroup is not Enough  ");
        }
    }

    private void CreateNewSprintText()
    {
        // The clone is activated before SpringTextInfo is built, and that constructor deactivates
        // it, so a new entry starts hidden.
        GameObject spring_Text = Object.Instantiate(SpringTextLabel) as GameObject;
        spring_Text.transform.parent = m_SpringTextView.transform;
        spring_Text.transform.localScale = Vector3.one;
        spring_Text.transform.localPosition = Vector3.zero;
        spring_Text.SetActive(true);
        spring_Text.name = springTextGroup.Count.ToString();
        SpringTextInfo springTextInfo = new SpringTextInfo(spring_Text.transform);
        springTextGroup.Add(springTextInfo);
    }

    public void Dispose()
    {
        // The listener is removed first so no event reaches destroyed entries. Each entry and then
        // the container are destroyed, and the singleton is cleared so the next Instance access
        // builds a fresh one.
        LogicEventDispatcher.Instance.RemoveListener(LogicEventType.Camera_Move, UpdateSpringTextPos);

        for (int i = 0; i < springTextGroup.Count; i++)
        {
            springTextGroup[i].Dispose();
            springTextGroup[i] = null;
        }

        springTextGroup.Clear();

        if (m_SpringTextView != null)
        {
            GameObject.Destroy(m_SpringTextView);
        }

        m_Instance = null;
    }
}
