/*
 * Runs a start countdown: it shows the rounded remaining time and a full-screen background, then
 * sets both go flags, shows "GO!" and hides the text a second later.
 */
using UnityEngine;
using System.Collections;

public class StartCounting : MonoBehaviour {
	float startingTime=3;
	public Texture background;
	int sTimeShow;
	public bool isGo;
	public GUIText timeMesh;

	void Start () 
	{
		// Holds both cars still until the countdown ends.
		gameManager.go=false;
		PlayerCar_Script.go=false;
		timeMesh = GetComponent<GUIText>();
	}
	void LateUpdate () 
	{
		// Go fires once less than 1 second remains, about 2 seconds after start; the text shows 3,
		// then 2, then 1.
		if(startingTime<1 && isGo==false)
		{
			isGo=true;
			gameManager.go =true;
			PlayerCar_Script.go=true;
			if(timeMesh.active)
			{
				timeMesh.text="GO!";
			}
			StartCoroutine("disableStartTime");
		}
		else if (isGo==false)
		{
			startingTime-=Time.deltaTime;
			sTimeShow=Mathf.RoundToInt(startingTime);
			timeMesh.text = sTimeShow.ToString();
		}
	
	}
	
	void OnGUI()
	{
		if(!isGo)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),background);
		}
	}
	IEnumerator disableStartTime()
	{
		yield return new WaitForSeconds(1f);
		timeMesh.active=false;
	}

}
