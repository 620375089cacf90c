/*
 * Counts frames over windows of just over half a second of real time and draws the rate near the
 * top-right corner in font size 30. The text is green above 20 FPS and red otherwise.
 */
using UnityEngine;


public class ShowFps : MonoBehaviour
{
	private GUIText FPSText;
	private float updateInterval = 0.5f;
	private double lastInterval;
	private int frames = 0;
	private float currFPS;
	private GUIStyle m_Style;  

	void Start ()
	{
		lastInterval = Time.realtimeSinceStartup;
	    frames = 0;
       


        m_Style = new GUIStyle();
        m_Style.fontSize = 30;
    }

	void Update()
	{
		frames++;
		float timeNow = Time.realtimeSinceStartup;
		if (timeNow > lastInterval + updateInterval)
		{
			// For example, 31 frames over 0.52 s gives about 59.6 FPS; the shown value holds until
			// the next window closes.
			currFPS = (float)(frames / (timeNow - lastInterval));
			frames = 0;
			lastInterval = timeNow;
		}

        if (currFPS > 20)
        {
            m_Style.normal.textColor = Color.green;
        }
        else 
        {
            m_Style.normal.textColor = Color.red;
        }
    }

    void OnGUI()
    {
        GUI.Label(new Rect(Screen.width - 300,0,100,50), "FPS:" + currFPS.ToString("f2"), m_Style);
    }
}
