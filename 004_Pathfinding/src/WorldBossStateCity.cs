/*
 * Drives the world boss model shown in the city through numbered phases. Each InState method sets
 * the phase number, plays stand and chooses which of five object groups are visible. Each
 * PlayState method plays the transition clip and sets visibility for that step, without changing
 * the phase number. Update replays the phase's expression clip every 10 seconds, so callers should
 * call the methods in phase order.
 */
using System.Collections.Generic;
using UnityEngine;

// boss城市状态
public class WorldBossStateCity : MonoBehaviour
{
    //胸口石
    public List<GameObject> Roots;

    //手部石
    //auraThird   auraSecond
    public List<GameObject> Hands;

    //背部石
    //wingThird   wingSecond
    public List<GameObject> Backs;

    //发怒表情
    //expressionSecond
    public List<GameObject> Nuhous;

    //狂暴表情
    //expressionRage
    public List<GameObject> BaoNus;

    /// <summary>
    /// Cached in Awake; every method relies on it and on the clips named there existing.
    /// </summary>
    private Animation Animation;
    /// <summary>
    /// Stays 0 until an InState method runs, so no periodic clip plays before then; phases 1 and 2
    /// choose a repeating clip, while phases 3 and 4 repeat nothing.
    /// </summary>
    private int state;
    /// <summary>
    /// Seconds until the next periodic clip; every public method resets it to 10.
    /// </summary>
    private float m_time = 10;

    private void Awake()

    {
        Animation = gameObject.animation;

        // Putting these three clips on layer 1 lets them play over the layer-0 stand clip instead
        // of replacing it.
        Animation["nuhou"].layer = 1;
        Animation["baonu"].layer = 1;
        Animation["death"].layer = 1;
    }

    private void Update()
    {
        // The countdown passes zero once about 10 seconds of deltaTime have gone by, and it is
        // then reset to exactly 10, so any overshoot is dropped.
        m_time -= Time.deltaTime;

        if (m_time < 0)
        {
            // Phase 1 repeats nuhou and phase 2 repeats baonu; the crossfade stays on layer 1
            // above stand.
            if (state == 1)
            {
                Animation.CrossFade("nuhou");
            }
            if (state == 2)
            {
                Animation.CrossFade("baonu");
            }
            m_time = 10;
        }
    }

    // 状态1
    public void InState1()
    {
        m_time = 10;
        state = 1;
        Animation.Play("stand");

        // Phase 1 shows the chest, hand and back stones and hides both expression groups.
        for (int i = 0; i < Roots.Count; i++)
        {
            Roots[i].SetActive(true);
        }
        for (int i = 0; i < Hands.Count; i++)
        {
            Hands[i].SetActive(true);
        }
        for (int i = 0; i < Backs.Count; i++)
        {
            Backs[i].SetActive(true);
        }
        for (int i = 0; i < Nuhous.Count; i++)
        {
            Nuhous[i].SetActive(false);
        }
        for (int i = 0; i < BaoNus.Count; i++)
        {
            BaoNus[i].SetActive(false);
        }
    }

    public void PlayState1To2()
    {
        m_time = 10;
        // During the roar the back stones are hidden and the nuhou expression objects are shown.
        Animation.CrossFade("nuhou");

        for (int i = 0; i < Nuhous.Count; i++)
        {
            Nuhous[i].SetActive(true);
        }
        for (int i = 0; i < BaoNus.Count; i++)
        {
            BaoNus[i].SetActive(false);
        }
        for (int i = 0; i < Roots.Count; i++)
        {
            Roots[i].SetActive(true);
        }
        for (int i = 0; i < Hands.Count; i++)
        {
            Hands[i].SetActive(true);
        }
        for (int i = 0; i < Backs.Count; i++)
        {
            Backs[i].SetActive(false);
        }
    } 

    // 状态2
    public void InState2()
    {
        // Phase 2 keeps the chest and hand stones visible and hides the back stones and both
        // expression groups.
        m_time = 10;
        state = 2;
        Animation.Play("stand");

        for (int i = 0; i < Roots.Count; i++)
        {
            Roots[i].SetActive(true);
        }
        for (int i = 0; i < Hands.Count; i++)
        {
            Hands[i].SetActive(true);
        }
        for (int i = 0; i < Backs.Count; i++)
        {
            Backs[i].SetActive(false);
        }
        for (int i = 0; i < Nuhous.Count; i++)
        {
            Nuhous[i].SetActive(false);
        }
        for (int i = 0; i < BaoNus.Count; i++)
        {
            BaoNus[i].SetActive(false);
        }
    }

    public void PlayState2To3()
    {
        m_time = 10;
        // The hand stones are hidden and the baonu expression objects are shown.
        Animation.CrossFade("baonu");

        for (int i = 0; i < BaoNus.Count; i++)
        {
            BaoNus[i].SetActive(true);
        }
        for (int i = 0; i < Roots.Count; i++)
        {
            Roots[i].SetActive(true);
        }

        for (int i = 0; i < Nuhous.Count; i++)
        {
            Nuhous[i].SetActive(false);
        }
        for (int i = 0; i < Hands.Count; i++)
        {
            Hands[i].SetActive(false);
        }
        for (int i = 0; i < Backs.Count; i++)
        {
            Backs[i].SetActive(false);
        }
    } 

    // 状态3
    public void InState3()
    {
        // Phase 3 shows only the chest stones.
        m_time = 10;
        state = 3;
        Animation.Play("stand");

        for (int i = 0; i < Roots.Count; i++)
        {
            Roots[i].SetActive(true);
        }
        for (int i = 0; i < Hands.Count; i++)
        {
            Hands[i].SetActive(false);
        }
        for (int i = 0; i < Backs.Count; i++)
        {
            Backs[i].SetActive(false);
        }
        for (int i = 0; i < Nuhous.Count; i++)
        {
            Nuhous[i].SetActive(false);
        }
        for (int i = 0; i < BaoNus.Count; i++)
        {
            BaoNus[i].SetActive(false);
        }
    }

    public void PlayState3To4()
    {
        m_time = 10;
        // In this city version the chest stones stay visible through death.
        Animation.Play("death");

        for (int i = 0; i < Roots.Count; i++)
        {
            Roots[i].SetActive(true);
        }
        for (int i = 0; i < Hands.Count; i++)
        {
            Hands[i].SetActive(false);
        }
        for (int i = 0; i < Backs.Count; i++)
        {
            Backs[i].SetActive(false);
        }
        for (int i = 0; i < Nuhous.Count; i++)
        {
            Nuhous[i].SetActive(false);
        }
        for (int i = 0; i < BaoNus.Count; i++)
        {
            BaoNus[i].SetActive(false);
        }
    }

    // 状态4
    public void InState4()
    {
        m_time = 10;
        state = 4;
        // StopAll halts clips on every layer, and then the death clip's time is set to 5 seconds
        // so that it starts partway in.
        Animation.Play("death", PlayMode.StopAll);
        Animation["death"].time = 5f;

        for (int i = 0; i < Roots.Count; i++)
        {
            Roots[i].SetActive(true);
        }
        for (int i = 0; i < Hands.Count; i++)
        {
            Hands[i].SetActive(false);
        }
        for (int i = 0; i < Backs.Count; i++)
        {
            Backs[i].SetActive(false);
        }
        for (int i = 0; i < Nuhous.Count; i++)
        {
            Nuhous[i].SetActive(false);
        }
        for (int i = 0; i < BaoNus.Count; i++)
        {
            BaoNus[i].SetActive(false);
        }
    }
}
