/*
 * Gives the flag renderer its own material copy with randomized wind settings. Callers can then
 * pick a side colour by shifting the main texture offset, or load a name texture from the flag
 * folder.
 */
using UnityEngine;

public class InstanceQiziMaterial : MonoBehaviour {

	Material mat;
	Material insMat;

	void Awake() {
		mat = renderer.material;
		insMat = Instantiate(mat) as Material;
		renderer.material = insMat;
		insMat.SetVector("_Wind", new Vector4(Random.Range(0, 0.3f), Random.Range(-0.5f, -0.1f), Random.Range(0, 0.1f), Random.Range(2.5f, 3f)));
		insMat.SetFloat("_WindEdgeFlutter", Random.Range(1.8f, 2.5f));
		insMat.SetFloat("_WindEdgeFlutterFreqScale", Random.Range(0.7f, 1.05f));
	}
	
	/// <summary>
	/// The x offset steps in quarters: 0 for self, 0.25 for enemy, 0.5 for neutral or NPC, and 0.75
	/// for ally. Any other side leaves the offset unchanged.
	/// </summary>
	public void SetColor(ESide side) {
		
		if (side == ESide.SIDE_Self) {
			insMat.SetTextureOffset("_MainTex", new Vector2(0, 0));
		} else  if(side == ESide.SIDE_Ally) {
			insMat.SetTextureOffset("_MainTex", new Vector2(0.75f, 0));
		} else  if(side == ESide.SIDE_Enemy) {
			insMat.SetTextureOffset("_MainTex", new Vector2(0.25f, 0));
		} else  if(side == ESide.SIDE_Neutral || side == ESide.SIDE_NPC) {
			insMat.SetTextureOffset("_MainTex", new Vector2(0.5f, 0));
		}
	}
	public void SetName(string flag) {
		Texture2D tex = ResourcesManager.Instance.LoadTexture(flag, "Texture/Flag");
		if (tex != null) {
			insMat.SetTexture("_NameTex", tex);
		}
	}

}
