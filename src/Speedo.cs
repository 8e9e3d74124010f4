/*
 * Draws a speedometer dial near the bottom-left in OnGUI and rotates a needle about the dial
 * centre by an angle interpolated from speed / topSpeed. GUI.matrix is restored afterwards.
 */
using UnityEngine;

public class Speedo : MonoBehaviour {
		public Texture2D dialTex;
		public Texture2D needleTex;
		public Vector2 dialPos;
		public float topSpeed;
		public float stopAngle;
		public float topSpeedAngle;
		public static float speed;
		void OnGUI () 
		{
		dialPos = new Vector2 (5,Screen.height - 150);
		GUI.DrawTexture( new Rect (dialPos.x,dialPos.y,dialTex.width,dialTex.height),dialTex); 
		
		Vector2 dialCenter =  new Vector2(dialPos.x + dialTex.width/2, dialPos.y + dialTex.height/2);
		Matrix4x4 temp = GUI.matrix; 
		
		float speedRatio = speed/topSpeed; 

		// Lerp clamps the ratio to 0–1. Example: a topSpeed of 100, speed of 50 and angles 0 to
		// 270 give 135.
		float rotationAngle = Mathf.Lerp (stopAngle, topSpeedAngle, speedRatio); 

		GUIUtility.RotateAroundPivot(rotationAngle,dialCenter);
		
		GUI.DrawTexture( new Rect (dialCenter.x, dialCenter.y - needleTex.height/2,needleTex.width,needleTex.height),needleTex); 
		
		GUI.matrix = temp; 
	}
}
