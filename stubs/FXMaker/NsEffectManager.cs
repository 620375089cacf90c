// Stands in for FXMaker's NsEffectManager: replaying an effect shows its object again; particles are not simulated.
using UnityEngine;

public class NsEffectManager
{
    // Effects here have nothing to rewind, so preparing one for replay changes nothing.
    public static void SetReplayEffect(GameObject instanceObj) { }

    public static void RunReplayEffect(GameObject instanceObj, bool bClearOldParticle)
    {
        instanceObj.SetActive(true);
    }
}
