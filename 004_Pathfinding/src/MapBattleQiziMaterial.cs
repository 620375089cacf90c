/*
 * Clones the renderer's material with randomized wind settings, then lets callers pick a side
 * colour by shifting the main texture offset.
 */
using UnityEngine;

public class MapBattleQiziMaterial : MonoBehaviour {
    Material mat;
    Material insMat;
    void Awake() {
        mat = renderer.material;
        insMat = Instantiate(mat) as Material;
        renderer.material = insMat;
        insMat.SetVector("_Wind", new Vector4(Random.Range(0.8f, 1.2f), Random.Range(-0.8f, -1.2f), Random.Range(-1.8f, -2.2f), Random.Range(0.9f, 1.1f)));
        insMat.SetFloat("_WindEdgeFlutter", Random.Range(15f, 25f));
        insMat.SetFloat("_WindEdgeFlutterFreqScale", Random.Range(0.4f, 0.6f));
    }

    /// <summary>
    /// The offset pairs are self (0,0), ally (0.5,0), enemy (0,0.5), and neutral or NPC (0.5,0.5).
    /// Any other side keeps the current offset.
    /// </summary>
    public void SetColor(ESide side) {

        if (side == ESide.SIDE_Self) {
			insMat.SetTextureOffset("_MainTex", new Vector2(0f, 0));
        } else if (side == ESide.SIDE_Ally) {
			insMat.SetTextureOffset("_MainTex", new Vector2(0.5f, 0));
        } else if (side == ESide.SIDE_Enemy) {
			insMat.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
        } else if (side == ESide.SIDE_Neutral || side == ESide.SIDE_NPC) {
			insMat.SetTextureOffset("_MainTex", new Vector2(0.5f, 0.5f));
        }
    }
}
