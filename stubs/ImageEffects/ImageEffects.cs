// Stands in for the camera image effects MotionBlur and MobileBloom: components that hold their settings; nothing is rendered.
using UnityEngine;

public class MotionBlur : MonoBehaviour
{
    public Shader shader;
    public float blurAmount = 0.8f;
}

public class MobileBloom : MonoBehaviour { }
