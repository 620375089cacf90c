/*
 * Wraps one army model's GameObject for the breakthrough screens. It caches the model's sprite,
 * its FadeAlphaInOut and UIWidget, five rank-numbered pairs of back and "behand" effect objects,
 * and one common breakthrough effect. Callers switch the effect pair by rank, fade the model
 * through FadeAlphaInOut, and fade its widget with a TweenAlpha that replaces any earlier one.
 */
using UnityEngine;
using System.Collections.Generic;

public class BingFaTuPoArmyObj
{
    public GameObject m_GameObject;
    public UISprite m_SpArmy;
    public FadeAlphaInOut m_FadeInOut;

    GameObject m_UpEffect;

    public UIWidget m_Widget;

    /// <summary>
    /// Both dictionaries are filled with keys 1 to 5 in the constructor. ShowEffectRank and
    /// HideEffects index each one with the other's keys, so the two must keep the same key set.
    /// </summary>
    public Dictionary<int, GameObject> m_BackEffectDic = new Dictionary<int, GameObject>();
    public Dictionary<int, GameObject> m_BehandEffectDic = new Dictionary<int, GameObject>();

    public BingFaTuPoArmyObj(GameObject go)
    {
        m_GameObject = go;
        m_FadeInOut = go.GetComponent<FadeAlphaInOut>();
        m_SpArmy = UIHelper.GetChild<UISprite>(go, "armyPic");


        // Effect children are numbered from 1, so i + 1 matches the name suffixes _1 to _5 and
        // gives the dictionary keys.
        for (int i = 0; i < 5; i++)
        {
            m_BackEffectDic.Add(i + 1, UIHelper.GetChild(go, "effect_bingfa_back_" + (i + 1)));
            m_BehandEffectDic.Add(i + 1, UIHelper.GetChild(go, "effect_bingfa_behand_" + (i + 1)));
                 
        }
        m_UpEffect = UIHelper.GetChild(go, "effect_bingfa_tupo_common");

        m_Widget = m_GameObject.GetComponent<UIWidget>();
    }

    public void ShowEffectRank(int rank)
    {
        // Turns on only the pair whose key equals rank and turns off every other pair. For
        // example, rank 3 turns on pair 3 and turns off 1, 2, 4 and 5. A rank outside 1 to 5
        // matches no key, so all pairs end up hidden.
        List<int> keyList = new List<int>(m_BackEffectDic.Keys);
        for (int i = 0; i < keyList.Count; i++)
        {
            int temp = keyList[i];
            if (keyList[i] == rank)
            {
                m_BehandEffectDic[temp].SetActive(true);
                m_BackEffectDic[temp].SetActive(true);
                

                continue;
            }

            m_BehandEffectDic[temp].SetActive(false);
            m_BackEffectDic[temp].SetActive(false);
            


        }

        
    }

    public void HideEffects()
    {
        foreach (var item in m_BehandEffectDic.Keys)
        {

            m_BehandEffectDic[item].SetActive(false);
            m_BackEffectDic[item].SetActive(false);
        }
        
    }

    public void FadeOut(float time)
    {
        m_FadeInOut.OnlyFadeOut(time);
    }

    public void FadeIn(float time)
    {
        m_FadeInOut.OnlyFadeIn(time);
    }

    public void PlayUpEffect()
    {
        // UnityEngine.Object converts to false when the child was not found, so a model without
        // the common effect is skipped here and in HideUpEffect.
        if (m_UpEffect)
        {
            m_UpEffect.SetActive(true);
        }

        
    }

    public void SetUIWidgetAlpha(float alpha)
    {
        if (m_Widget)
        {
            m_Widget.alpha = alpha;
        }
    }

    public void HideUpEffect()
    {
        if (m_UpEffect)
            m_UpEffect.SetActive(false);
    }


    public void FadeUIWidgetOut(float time)
    {
        // Removes a leftover TweenAlpha so only one fade drives the widget.
        if (m_GameObject.GetComponent<TweenAlpha>())
        {
            GameObject.DestroyImmediate(m_GameObject.GetComponent<TweenAlpha>());
        }

        // The new tween goes from 1 to 0.01 over a fixed 1 second, whatever value time has.
        var alpha = m_GameObject.AddComponent<TweenAlpha>();
        alpha.from = 1f;
        alpha.to = 0.01f;
        alpha.duration = 1f;
    }
    
}
