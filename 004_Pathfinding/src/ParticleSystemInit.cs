/*
 * Restarts the sibling ParticleSystem from empty on each enable and clears it on disable.
 */
using UnityEngine;

public class ParticleSystemInit : MonoBehaviour {
    public bool IgnoreTimeScale = false;
    private ParticleSystem ps;

    void Awake()
    {
        ps = gameObject.GetComponent<ParticleSystem>();
    }

	// Update is called once per frame
	void Update () {
        if(IgnoreTimeScale)
        {
            // While the game is paused with timeScale 0, advances the particles by real frame time
            // so they keep moving.
            if(Time.timeScale==0)
            {
                ps.Simulate(Time.unscaledDeltaTime,false,false);
                ps.Play();
            } 
        }
    }

    void OnEnable()
    {
        ps.Clear();
        ps.Play();
    }

    void OnDisable()
    {
        ps.Clear();
    }
}
