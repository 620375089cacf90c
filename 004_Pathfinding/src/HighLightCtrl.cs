/*
 * Exposes red, yellow and close calls whose bodies are empty, so calling them changes nothing.
 */
using UnityEngine;

public class HighLightCtrl : MonoBehaviour {

    Material mat;
    Shader normalShader;
    Shader lightShader;
    void Awake() {
	}
    public void ToRed() {
    }
    public void ToYellow() {
    }
    public void Close() {
    }
}
