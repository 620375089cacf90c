/*
 * On enable, plays tweenAlpha forward and shows OnePs and TwoPs with Allps hidden. AlphaFinish
 * plays the tween backward and shows only Allps.
 */
using UnityEngine;

public class ZhanjiTwoToAll : MonoBehaviour
{
    public GameObject OnePs;
    public GameObject TwoPs;
    public GameObject Allps;
    public GameObject normal;
    public TweenAlpha tweenAlpha;

	// Use this for initialization
    void OnEnable()
    {
        tweenAlpha.Play(true);
        OnePs.SetActive(true);
        TwoPs.SetActive(true);
        Allps.SetActive(false);
    }
    public void AlphaFinish()
    {
        tweenAlpha.Play(false);
        OnePs.SetActive(false);
        TwoPs.SetActive(false);
        Allps.SetActive(true);
    }
}
