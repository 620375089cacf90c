/*
 * Drives the world boss model during battle, using the same five object groups and phase methods
 * as the city version but with no phase number, timer or periodic clips. Awake sets clip layers
 * and hides every group until the first phase call. BeHit plays the flight reaction.
 */
using System.Collections.Generic;
using UnityEngine;

// boss战场状态
public class WorldBossStateFight : MonoBehaviour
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

    private Animation Animation;

    private void Awake()
    {
        // Higher layers take precedence: attack on layer 3 overrides nuhou, baonu and death on
        // layer 2, which override flight on layer 1, and all of them sit above stand on layer 0.
        Animation = gameObject.animation;

        Animation["attack"].layer = 3;

        Animation["nuhou"].layer = 2;
        Animation["baonu"].layer = 2;
        Animation["death"].layer = 2;

        Animation["flight"].layer = 1;

        // 初始化
        for (int i = 0; i < Roots.Count; i++)
        {
            Roots[i].SetActive(false);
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

    // Update is called once per frame
    void Update()
    {
    }

    // 状态1
    public void InState1()
    {
        // Phase 1 shows the chest, hand and back stones.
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
		// nuhou is on layer 2, so the crossfade plays over stand while the back stones are hidden.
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
        // Phase 2 keeps the chest and hand stones visible.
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
        // Phase 3 keeps only the chest stones visible.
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
        // StopAll stops clips on every layer before death plays. Unlike the city version, every
        // group, including the chest stones, is hidden.
        Animation.Play("death", PlayMode.StopAll);
        for (int i = 0; i < Roots.Count; i++)
        {
            Roots[i].SetActive(false);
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
        Animation.Play("death");
        // Setting the time to positive infinity moves the death clip's playhead past its end
        // instead of playing it from the start.
        Animation["death"].time = float.PositiveInfinity;
        for (int i = 0; i < Roots.Count; i++)
        {
            Roots[i].SetActive(false);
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

    // 被攻击一下
    public void BeHit()
    {
        // Play in the default mode stops only other clips on layer 1, so clips on layers 2 and 3
        // keep priority over this reaction.
        Animation.Play("flight");
    }
}
