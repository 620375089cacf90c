/*
 * Fades a renderer's material alpha to zero over time, then deactivates the object; Start caches
 * the material and starting color that Update writes back.
 */
using UnityEngine;

public class AutoFadeOut : MonoBehaviour {

		
		public float FadeOutSpeed;
		public string ShaderColorName="_Color";
		
		private Material mat;
		
		private Color Color;
		
		private float oldAlpha;
		
		bool FadeOutComplete;
		
		
		void  Start (){
			mat=renderer.material;
			Color=mat.GetColor(ShaderColorName);
			oldAlpha=Color.a;
			FadeOutComplete=false;
		}
		
		void  Update (){
			
		
			
			if(!FadeOutComplete)
			{
				// FadeOutSpeed acts as a duration in seconds: with alpha 1 and a value of 2, the
				// alpha reaches zero in two seconds.
				oldAlpha-=Time.deltaTime/FadeOutSpeed;
				if(oldAlpha<=0)
				{
					oldAlpha=0;
					FadeOutComplete=true;
					this.gameObject.SetActive(false);
				}
				Color.a=oldAlpha;			
				mat.SetColor(ShaderColorName,Color);
		
			}
		
			
	
	}
}
