/*
 * Shows the static content text in a Layer3 tip label, then hides itself through a real-time timer
 * 3.6 seconds later.
 */
using UnityEngine;

public class WorldBossTipsView : IView
{
   UILabel _text;
   public static string content;

   protected override void Init()
   {
       m_Layer = UILayer.Layer3;
       m_IsStack = false;

       _text = GetChild<UILabel>("Text");
   }

    protected override void OnShow()
    {
        _text.text = content;
        TimerManager.Instance.AddRealTimer("WorldBossTipsShow", 3.6f, this.Hide);
    }
	}
