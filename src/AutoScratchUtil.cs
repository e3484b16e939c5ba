/*
 * Coroutine that clears a texture to transparent in vertical strips from left to right, one strip
 * per interval, then calls the callback.
 */
using UnityEngine;
using System.Collections;

public class AutoScratchUtil {
	
	public delegate void CallbackFunction ();
	
	public static IEnumerator AutoScratchRectFromLeftToRight(Texture2D renderTexture, int steps, float autoScratchInterval, CallbackFunction function){
		int step = 0;
		// steps must be above zero; width 100 with steps 4 gives 25-pixel strips.
		int dw = renderTexture.width/steps;
		while (step<=steps) {
			int x0 = step * dw;
			step++;
			int x1 = step * dw;
			for (int y=0;y<renderTexture.height;y++){
				for (int x=x0;x<x1;x++){
					if (x<0||y<0||x>renderTexture.width||y>renderTexture.height){
						continue;
					}
					renderTexture.SetPixel(x,y,Color.clear);
				}
			}
			renderTexture.Apply(false);
			yield return new WaitForSeconds(autoScratchInterval);
		}
		function.Invoke();
	}
	
	
}
