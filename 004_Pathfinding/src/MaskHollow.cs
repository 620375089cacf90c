/*
 * Sends a hollow centre and radius, given in screen pixels, to the UITexture's material as values
 * from 0 to 1 whenever the public fields change, checking every frame. Example on a 1920x1080
 * screen: centre (960, 270) with radius 108 gives X 0.5, Y 0.75 because Y is flipped, and radius
 * 0.1 because the radius is divided by the height.
 */
using UnityEngine;

public class MaskHollow : MonoBehaviour 
{
    UITexture m_Texture;
    public float m_HollowX;
    public float m_HollowY;
    public float m_Radius;

    float hollowX;
    float hollowY;
    float radius;
    // Use this for initialization
	void Start () 
    {
        m_Texture = GetComponent<UITexture>();
	}
	
	// Update is called once per frame
	void Update () 
    {
        MakeAsChange();
	}

    public void MakeAsChange()
    {
        // The cached copies start at 0, so public values that are all zero never cause a write.
        if (m_HollowX != hollowX || m_HollowY != hollowY || m_Radius != radius)
        {
            hollowX = m_HollowX;
            hollowY = m_HollowY;
            radius = m_Radius;
            Vector2 hPoint = new Vector2(hollowX, hollowY);
            m_Texture.material.SetFloat("_HollowPointX", Mathf.Clamp(hPoint.x / Screen.width, 0, 1));
            m_Texture.material.SetFloat("_HollowPointY", Mathf.Clamp(1 - hPoint.y / Screen.height, 0, 1));
            m_Texture.material.SetFloat("_HollowRadius", Mathf.Clamp(radius / Screen.height, 0, 1));
            m_Texture.enabled = false;
            m_Texture.enabled = true;
        }

    }
}
